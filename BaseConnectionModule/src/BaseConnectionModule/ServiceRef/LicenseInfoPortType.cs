using BaseConnectionModule.BusinessObjects.Libraries;
using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;

namespace BaseConnectionModule.ServiceRef
{
    [ServiceContract(Namespace = "urn:http://norvaro.com/communication/libs/db/licenseinfo", ConfigurationName = "ServiceRef.LicenseInfoPortType")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface LicenseInfoPortType
    {
        [OperationContract(Action = "urn:http://norvaro.com/communication/libs/db/licenseinfo#getLicenseVersion", ReplyAction = "*")]
        [XmlSerializerFormat(Style = OperationFormatStyle.Rpc, Use = OperationFormatUse.Encoded)]
        [return: MessageParameter(Name = "GetLicenseVersionResult")]
        bool getLicenseVersion(out string LicVer, string login, string password, string order);

        [OperationContract(Action = "urn:http://norvaro.com/communication/libs/db/licenseinfo#getFeaturesVersion", ReplyAction = "*")]
        [XmlSerializerFormat(Style = OperationFormatStyle.Rpc, Use = OperationFormatUse.Encoded)]
        [return: MessageParameter(Name = "GetFeaturesVersionResult")]
        bool getFeaturesVersion(out string FeatureVer, string login, string password, string order);
    }
}
