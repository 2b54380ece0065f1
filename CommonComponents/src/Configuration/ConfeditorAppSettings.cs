namespace CommonComponents.Confeditor
{
    /// <summary>
    /// The settings file shared with the configuration editor.
    /// </summary>
    public static class ConfeditorAppSettings
    {
        /// <summary>
        /// The settings file name, relative to the application's working folder.
        /// </summary>
        public static string GetDefaultConfPath()
        {
            return "Settings.config";
        }
    }
}
