using CommonControls.Configuration;

namespace CommunicationComponents.Configuration.CommonCommunicationSettings
{
    /// <summary>
    /// Settings of the contact form and of the updates check.
    /// </summary>
    public interface ICommonCommunicationSettings : ICommonAppSettings
    {
        /// <summary>
        /// Format string of the updates page: {0} takes the parsed version, {1} the UI culture name.
        /// </summary>
        string UpdatesAddress { get; }

        string ContactAddress { get; }

        /// <summary>
        /// Page shown when the contact address cannot be reached, relative to the assembly folder.
        /// </summary>
        string OfflineContactFile { get; }
    }
}
