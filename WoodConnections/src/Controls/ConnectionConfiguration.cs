namespace CrossSectionsConnectedModule
{
    /// <summary>
    /// Switches of the report layout shared with the cross-section module.
    /// </summary>
    public static class ConnectionConfiguration
    {
        /// <summary>
        /// While set, the report layout builds no report.
        /// </summary>
        public static bool isGenerateXML;
    }
}
