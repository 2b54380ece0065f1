using System.Runtime.Serialization;

namespace WCFServiceWebRole1
{
    /// <summary>
    /// Result codes of the licence service. Zero is success: the callers compare with 0 and with
    /// default(ErrorsCodes).
    /// </summary>
    [DataContract(Name = "ErrorsCodes", Namespace = "http://schemas.datacontract.org/2004/07/WCFServiceWebRole1")]
    public enum ErrorsCodes
    {
        [EnumMember] NoError = 0,
        [EnumMember] UndefinedError,
        [EnumMember] NotAutorized,
        [EnumMember] NoProductCodeFind,
        [EnumMember] NoUserCodeFind,
        [EnumMember] MultipleUserCodeFind,
        [EnumMember] NoActiVationCodeFind,
        [EnumMember] ActivationCodeNoEmpty,
        [EnumMember] WrongActivationCode,
        [EnumMember] WrongLicenseType,
        [EnumMember] NoAvailableNetworkSites,
        [EnumMember] ActivationAfterStopped,
        [EnumMember] TrialAlreadyExist
    }
}
