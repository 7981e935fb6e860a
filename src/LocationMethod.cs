using System;
using System.Security;

namespace CheckVstPath.LocationMethods
{
    public enum ArchitectureType
    {
        Windows32bit,
        Windows64bit
    }

    /// <summary>
    /// Untested is first, so it is the default value.
    /// </summary>
    public enum CanBeChanged
    {
        Untested,
        DoesNotApply,
        No,
        Yes
    }

    public abstract class LocationMethod
    {
        const string TestValue = @"C:\CheckVstPath test value";

        public abstract ArchitectureType Architecture { get; }
        public abstract string Name { get; }
        public abstract string ValueWhenEmpty { get; }

        /// <summary>
        /// Null means the entry is missing; setting null removes it.
        /// </summary>
        protected abstract string ValueInternal { get; set; }

        public CanBeChanged CanBeChanged { get; private set; }

        /// <summary>
        /// ValueWhenEmpty when the entry is missing; setting ValueWhenEmpty removes the entry.
        /// </summary>
        public string Value
        {
            get => ValueInternal ?? ValueWhenEmpty;
            set => ValueInternal = value == ValueWhenEmpty ? null : value;
        }

        /// <summary>
        /// The registry path without its hive root, as OpenSubKey on an opened hive expects.
        /// </summary>
        protected static string SkipRegistryPathRoot(string path) => path.Substring(path.IndexOf('\\') + 1);

        /// <summary>
        /// Writes a test value and reads it back, then puts the original value back, a missing one
        /// included.
        /// </summary>
        public CanBeChanged TestCanBeChanged()
        {
            if (Architecture == ArchitectureType.Windows64bit && !Environment.Is64BitOperatingSystem)
            {
                return CanBeChanged = CanBeChanged.DoesNotApply;
            }
            var original = ValueInternal;
            try
            {
                ValueInternal = TestValue;
                return CanBeChanged = ValueInternal == TestValue ? CanBeChanged.Yes : CanBeChanged.No;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is SecurityException)
            {
                return CanBeChanged = CanBeChanged.No;
            }
            finally
            {
                // A refused write left nothing to put back.
                if (ValueInternal != original)
                {
                    ValueInternal = original;
                }
            }
        }
    }
}
