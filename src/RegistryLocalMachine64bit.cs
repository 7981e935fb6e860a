using Microsoft.Win32;

namespace CheckVstPath.LocationMethods
{
    internal class RegistryLocalMachine64bit : LocationMethod
    {
        const string KeyName = @"HKEY_LOCAL_MACHINE\Software\VST";
        const string ValueName = "VSTPluginsPath";
        public override ArchitectureType Architecture => ArchitectureType.Windows64bit;
        public override string Name => "Registry for all users, 64 bit (unconfirmed)";
        public override string ValueWhenEmpty => string.Empty;
        protected override string ValueInternal
        {
            get
            {
                // The 64-bit view is asked for explicitly so a 32-bit process still reads the
                // native key, not the redirected one.
                var registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                // OpenSubKey returns null when the key is missing, so a missing key or value reads
                // as null rather than throwing.
                var value = registryKey.OpenSubKey(SkipRegistryPathRoot(KeyName), false)?.GetValue(ValueName)?.ToString();
                registryKey.Close();
                return value;
            }
            set
            {
                if (value != null)
                {
                    // Registry.SetValue creates the key if it is missing, but writes through the
                    // process's default view.
                    Registry.SetValue(KeyName, ValueName, value, RegistryValueKind.String);
                }
                else
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(SkipRegistryPathRoot(KeyName), writable: true))
                    {
                        // When the key is missing there is nothing to delete; a missing value
                        // under an existing key makes DeleteValue throw.
                        key?.DeleteValue(ValueName);
                    }
                }
            }
        }
    }
}
