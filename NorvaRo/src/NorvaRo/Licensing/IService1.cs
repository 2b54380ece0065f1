using System.ServiceModel;
using WCFServiceWebRole1;

namespace NorvaRo.Licensing
{
    /// <summary>
    /// Contract of the licence web service that ProtTools calls through ChannelFactory. Every
    /// call carries the product code, the user code, the computer code and the two time keys
    /// built by ReadLicenseFields around the hardware id.
    /// </summary>
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        ErrorsCodes Activate(string prodCode, string userCode, string compCode, string key, string hardwareId, string check);

        [OperationContract]
        ErrorsCodes Deactivate(string prodCode, string userCode, string compCode, string key, string hardwareId, string check);

        [OperationContract]
        ErrorsCodes CleanLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check);

        [OperationContract]
        ErrorsCodes StartTrial(string prodCode, string compCode, string email, string key, string compCode2, string check);

        [OperationContract]
        LicenseInfo GetLicenseInfo(string prodCode, string userCode, string compCode, string key, string hardwareId, string check);

        [OperationContract]
        LicenseTypInfo GetLicenseType(string prodCode, string userCode, string key, string hardwareId, string check);

        [OperationContract]
        ModuleInfo GetModuleStatus(string prodCode, string userCode, string modCode, string compCode, string key, string hardwareId, string check);

        [OperationContract]
        ErrorsCodes GetNetworkLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check);

        [OperationContract]
        ErrorsCodes RetNetworkLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check);

        [OperationContract]
        ErrorsCodes UpdNetworkLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check);
    }
}
