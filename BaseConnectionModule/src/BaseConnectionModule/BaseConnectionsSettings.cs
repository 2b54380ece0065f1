using System.Configuration;

namespace BaseConnectionModule
{
    /// <summary>
    /// Application settings of the connection module.
    /// </summary>
    public sealed class BaseConnectionsSettings : ApplicationSettingsBase
    {
        private static readonly BaseConnectionsSettings defaultInstance = (BaseConnectionsSettings)Synchronized(new BaseConnectionsSettings());

        public static BaseConnectionsSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Write the development details of the business objects (e.g. connector locations) as
        /// their text.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsDevelopmentLog
        {
            get { return (bool)this["IsDevelopmentLog"]; }
        }
    }
}
