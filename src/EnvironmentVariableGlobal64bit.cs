/*
 * Reads and writes the VST_PATH environment variable at machine scope; through
 * LocationMethod.Value, a missing variable reads as an empty string and assigning an empty string
 * deletes it.
 */
namespace CheckVstPath.LocationMethods
{
    /// <summary>
    /// Environment variable
    /// </summary>
    internal class EnvironmentVariableGlobal64bit : LocationMethod
    {
        const string KeyName = "VST_PATH";

        /// <summary>
        /// On a 32-bit OS, TestCanBeChanged returns DoesNotApply without touching the variable.
        /// </summary>
        public override ArchitectureType Architecture => ArchitectureType.Windows64bit;
        public override string Name => "System wide VST_PATH environment variable";

        public override string ValueWhenEmpty => string.Empty;

        protected override string ValueInternal
        {
            get => System.Environment.GetEnvironmentVariable(KeyName, System.EnvironmentVariableTarget.Machine);
            set => System.Environment.SetEnvironmentVariable(KeyName, value, System.EnvironmentVariableTarget.Machine);
        }
    }
}
