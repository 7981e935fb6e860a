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
}
