using CommonControls.Configuration;

namespace CommonComponents.Configuration
{
    /// <summary>
    /// The main configuration class of the application, contains all the properties of the application
    /// </summary>
    public abstract class AppSettings : CommonAppSettings
    {
        /// <summary>
        /// The default constructor, it calls the initialization methods and should never be called manually.
        /// </summary>
        protected AppSettings() : base()
        {
        }
        /// <summary>
        /// Returns the default path of the settings file.
        /// </summary>
        /// <returns>The configuration file path</returns>
        public static string GetDefaultConfPath()
        {
            // The settings file path is the one Confeditor uses, resolved inside this
            // application's working folder, so both read and write the same file.
            return Data.DataHelper.GetPathInRelationToWorkingFolder(Confeditor.ConfeditorAppSettings.GetDefaultConfPath());
        }
        /// <summary>
        /// Returns the default path of the settings file.
        /// </summary>
        /// <returns>The configuration file path</returns>
        public override string GetConfPath()
        {
            // Instances always use the static default, so every subclass shares one settings path.
            return GetDefaultConfPath();
        }
    }
}
