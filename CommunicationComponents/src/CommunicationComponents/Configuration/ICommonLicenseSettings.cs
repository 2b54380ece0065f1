using CommonControls.Configuration;

namespace CommunicationComponents.Configuration.CommonLicenseSettings
{
    /// <summary>
    /// The way the program is licensed, as chosen in the license mode dialog.
    /// </summary>
    public enum ProtectionMode
    {
        None,
        Undefined,
        StandAloneMode,
        DongleMode,
        NetworkMode,
        TrialMode,
        Online,
        OnlyXFormation
    }

    /// <summary>
    /// Settings of the license mode dialog.
    /// </summary>
    public interface ICommonLicenseSettings : ICommonAppSettings
    {
        ProtectionMode ProtMode { get; set; }

        /// <summary>
        /// Address of the network license server.
        /// </summary>
        string ServerAddress { get; set; }

        string RegisterTrialAddress { get; }

        string ActivateTrialAddress { get; }

        string ActivateNodelockedAddress { get; }

        string TrialLicenseOrderNumber { get; }
    }
}
