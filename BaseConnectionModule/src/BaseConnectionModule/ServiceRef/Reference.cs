namespace BaseConnectionModule.ServiceRef {
    using System;
    
    
    public partial class licenseinfo {
        
    public licenseinfo() { }
        
    }
    
    public partial class all_features_licensetype {
        
    public all_features_licensetype() { }
        
    }
    
    public partial class Fabrications {
        
    public Fabrications() { }
        
    }
    
    public partial class Location_Licenses {
        
    public Location_Licenses() { }
        
    }
    
    public partial class Location_License {
        
    public Location_License() { }
        
    }
    
    public partial class FabricationsLocation {
        
    public FabricationsLocation() { }
        
    }
    
    public partial class Login_Licenses {
        
    public Login_Licenses() { }
        
    }
    
    public partial class Login_License {
        
    public Login_License() { }
        
    }
    
    public partial class FabricationsLogin {
        
    public FabricationsLogin() { }
        
    }
    
    public partial class Connection_Types {
        
    public Connection_Types() { }
        
    }
    
    public partial class Connection_TypesConnection {
        
    public Connection_TypesConnection() { }
        
    }
    
    public partial class Connection_TypesLogin {
        
    public Connection_TypesLogin() { }
        
    }
    
    public partial class LicenseExpired {
        private string statusField;
        private System.DateTime experationDateField;

        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public System.DateTime experationDate {
            get {
                return this.experationDateField;
            }
            set {
                this.experationDateField = value;
            }
        }
    }
    
    public partial class MVXNException {
        private string errorField;
        private string typeField;
        private string uuidField;

        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/webservices/licenseinfo", ConfigurationName="ServiceRef.LicenseInfoPortType")]
    public interface LicenseInfoPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/webservices/licenseinfo/getLicenseVersion", ReplyAction="http://www.vendor.example/webservices/licenseinfo/getLicenseVersionResponse")]
        bool getLicenseVersion(out string LicVer, string login, string password, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/webservices/licenseinfo/getFeaturesVersion", ReplyAction="http://www.vendor.example/webservices/licenseinfo/getFeaturesVersionResponse")]
        bool getFeaturesVersion(out string FeatureVer, string login, string password, string order);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface LicenseInfoPortTypeChannel : BaseConnectionModule.ServiceRef.LicenseInfoPortType, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicenseInfoPortTypeClient : System.ServiceModel.ClientBase<BaseConnectionModule.ServiceRef.LicenseInfoPortType>, BaseConnectionModule.ServiceRef.LicenseInfoPortType {
        
        public LicenseInfoPortTypeClient() {
        }
        
        public LicenseInfoPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicenseInfoPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseInfoPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseInfoPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool getLicenseVersion(out string LicVer, string login, string password, string order) {
            return base.Channel.getLicenseVersion(out LicVer, login, password, order);
        }
        
        public bool getFeaturesVersion(out string FeatureVer, string login, string password, string order) {
            return base.Channel.getFeaturesVersion(out FeatureVer, login, password, order);
        }
    }
}
