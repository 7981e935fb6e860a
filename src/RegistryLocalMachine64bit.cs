/*
 * Stores the VST plugin path as the VSTPluginsPath string under Software\VST in the 64-bit view of
 * HKEY_LOCAL_MACHINE. Reading yields null when the key or the value is missing; writing creates
 * the key as needed, and writing null deletes just the value.
 */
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
                // Registry64 selects the 64-bit view even from a 32-bit process, so the access is
                // not redirected to WOW6432Node.
                var registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                // This cuts up to the first backslash, so HKEY_LOCAL_MACHINE\Software\VST becomes
                // Software\VST.
                var key = registryKey.OpenSubKey(SkipRegistryPathRoot(KeyName), false);
                // ToString turns a non-string value kind into text; a missing key or value gives
                // null, which Value reports as an empty string.
                var value = key?.GetValue(ValueName)?.ToString();
                key?.Close();
                registryKey.Close();
                return value;
            }
            set
            {
                using (var registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    if (value != null)
                    {
                        // CreateSubKey opens the key, or creates it when it is missing.
                        using (var key = registryKey.CreateSubKey(SkipRegistryPathRoot(KeyName)))
                        {
                            key.SetValue(ValueName, value, RegistryValueKind.String);
                        }
                    }
                    else
                    {
                        using (var key = registryKey.OpenSubKey(SkipRegistryPathRoot(KeyName), writable: true))
                        {
                            // When the key or the value is missing there is nothing to delete.
                            key?.DeleteValue(ValueName, throwOnMissingValue: false);
                        }
                    }
                }
            }
        }
    }
}
