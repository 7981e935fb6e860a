/*
 * Reads and writes VST_PATH in the current user's environment rather than machine-wide; through
 * LocationMethod.Value, assigning an empty string deletes the variable.
 */
namespace CheckVstPath.LocationMethods
{
    /// <summary>
    /// Environment variable
    /// </summary>
    internal class EnvironmentVariableUser64bit : LocationMethod
    {
        const string KeyName = "VST_PATH";

        public override ArchitectureType Architecture => ArchitectureType.Windows64bit;
        public override string Name => "Current user VST_PATH environment variable";

        public override string ValueWhenEmpty => string.Empty;

        protected override string ValueInternal
        {
            get => System.Environment.GetEnvironmentVariable(KeyName, System.EnvironmentVariableTarget.User);
            // A null value deletes the variable from the user's environment, and Value passes null
            // whenever it is given an empty string.
            set => System.Environment.SetEnvironmentVariable(KeyName, value, System.EnvironmentVariableTarget.User);
        }
    }
}
