using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Management;
using System.ServiceModel;
using System.Runtime.Serialization;
using Microsoft.Win32;

namespace WCFServiceWebRole1
{
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "LicenseInfo", Namespace = "http://schemas.datacontract.org/2004/07/WCFServiceWebRole1")]
    public class LicenseInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { [MethodImpl(MethodImplOptions.NoInlining)]
        get; [MethodImpl(MethodImplOptions.NoInlining)]
        set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseInfo()
        {
        }
       
        private ErrorsCodes _LicenseInfoErrorsCode = 0;
        [DataMember()]
        public ErrorsCodes LicenseInfoErrorsCode
        { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _LicenseInfoErrorsCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _LicenseInfoErrorsCode = value;
            }
        }
                  
        private string _license_type;
        [DataMember]
        public string license_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _license_type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _license_type = value;
            }
        }
        private string _time;
        [DataMember]
        public string time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _time; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _time = value;
            }
        }
        private string _user_name;
        [DataMember]
        public string user_name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _user_name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _user_name = value;
            }
        }
  
        private string _version;
        [DataMember]
        public string version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _version = value;
            }
        }
        private bool _virtual_machine;
        [DataMember]
        public bool virtual_machine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _virtual_machine; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _virtual_machine = value;
            }
        }
    }


    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Name = "LicenseTypInfo", Namespace = "http://schemas.datacontract.org/2004/07/WCFServiceWebRole1")]
    public class LicenseTypInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { [MethodImpl(MethodImplOptions.NoInlining)]
        get; [MethodImpl(MethodImplOptions.NoInlining)]
        set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseTypInfo()
        {
        }

        private ErrorsCodes _LicenseInfoErrorsCode = 0;
        [DataMember()]
        public ErrorsCodes LicenseInfoErrorsCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _LicenseInfoErrorsCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _LicenseInfoErrorsCode = value;
            }
        }

        private int _type;
        [DataMember]
        public int type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _type = value;
            }
        }
    }


    [DataContract(Name = "ModuleInfo", Namespace = "http://schemas.datacontract.org/2004/07/WCFServiceWebRole1")]
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    public class ModuleInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { [MethodImpl(MethodImplOptions.NoInlining)]
        get; [MethodImpl(MethodImplOptions.NoInlining)]
        set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInfo()
        {
        }
        private ErrorsCodes _ModuleInfoErrorsCode = 0;
        [DataMember()]
        public ErrorsCodes ModuleInfoErrorsCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
             get { return _ModuleInfoErrorsCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ModuleInfoErrorsCode = value;
            }
        }
        private string _status;
        [DataMember]
        public string status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _status; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _status = value;
            }
        }
    }
}
