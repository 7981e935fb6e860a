/*
 * Reads and writes the machine-wide VST_PATH environment variable, the same one
 * EnvironmentVariableGlobal64bit uses; only the architecture and the display name differ.
 */
namespace CheckVstPath.LocationMethods
{
    /// <summary>
    /// Environment variable
    /// </summary>
    internal class EnvironmentVariableGlobal32bit : LocationMethod
    {
        const string KeyName = "VST_PATH";

        /// <summary>
        /// Windows32bit keeps TestCanBeChanged from returning DoesNotApply, so the write test runs
        /// on any OS.
        /// </summary>
        public override ArchitectureType Architecture => ArchitectureType.Windows32bit;
        public override string Name => "System environment variable, 32 bit";

        public override string ValueWhenEmpty => string.Empty;

        protected override string ValueInternal
        {
            get => System.Environment.GetEnvironmentVariable(KeyName, System.EnvironmentVariableTarget.Machine);
            set => System.Environment.SetEnvironmentVariable(KeyName, value, System.EnvironmentVariableTarget.Machine);
        }
    }
}
