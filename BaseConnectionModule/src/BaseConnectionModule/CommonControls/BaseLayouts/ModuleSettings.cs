namespace BaseConnectionModule.Utilities
{
    /// <summary>
    /// Layout choices of the connection modules.
    /// </summary>
    public static class ModuleSettings
    {
        /// <summary>
        /// The verification page shows the connection and each element on tabs of their own, as
        /// the steel-timber verification page always does.
        /// </summary>
        public static bool UseResultTabs()
        {
            return true;
        }
    }
}
