namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// Keys of the force entries that the angled continuous calculations pick by index. Their texts
    /// are hidden in the shipped program and are not restored here: each key is a placeholder that
    /// matches no index, so those lookups fall through to the base calculation.
    /// </summary>
    internal static class TranslationKeys
    {
        internal const string key138 = "unreadable-138";
        internal const string key190 = "unreadable-190";
        internal const string key191 = "unreadable-191";
    }
}
