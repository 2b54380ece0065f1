namespace NorvaRo.Licensing.Interface {
    
    
    /// <summary>
    /// Texts of the licence dialogs and messages (ProtMessages.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ProtMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NorvaRo.Licensing.Interface.ProtMessages", typeof(ProtMessages).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string TXT_ERR_Header {
            get {
                return ResourceManager.GetString("TXT_ERR_Header", resourceCulture);
            }
        }

        public static string TXT_ERR_UndefinedError {
            get {
                return ResourceManager.GetString("TXT_ERR_UndefinedError", resourceCulture);
            }
        }

        public static string TXT_ERR_ActivationCodeNoEmpty {
            get {
                return ResourceManager.GetString("TXT_ERR_ActivationCodeNoEmpty", resourceCulture);
            }
        }

        public static string TXT_ERR_MultipleUserCodeFind {
            get {
                return ResourceManager.GetString("TXT_ERR_MultipleUserCodeFind", resourceCulture);
            }
        }

        public static string TXT_ERR_NoActiVationCodeFind {
            get {
                return ResourceManager.GetString("TXT_ERR_NoActiVationCodeFind", resourceCulture);
            }
        }

        public static string TXT_ERR_NoProductCodeFind {
            get {
                return ResourceManager.GetString("TXT_ERR_NoProductCodeFind", resourceCulture);
            }
        }

        public static string TXT_ERR_NoUserCodeFind {
            get {
                return ResourceManager.GetString("TXT_ERR_NoUserCodeFind", resourceCulture);
            }
        }

        public static string TXT_ERR_WrongLicenseType {
            get {
                return ResourceManager.GetString("TXT_ERR_WrongLicenseType", resourceCulture);
            }
        }

        public static string TXT_ERR_NotAutorized {
            get {
                return ResourceManager.GetString("TXT_ERR_NotAutorized", resourceCulture);
            }
        }

        public static string TXT_ERR_NoNetworkLic {
            get {
                return ResourceManager.GetString("TXT_ERR_NoNetworkLic", resourceCulture);
            }
        }

        public static string TXT_ERR_UnknownError {
            get {
                return ResourceManager.GetString("TXT_ERR_UnknownError", resourceCulture);
            }
        }

        public static string TXT_ERR_NoInternet {
            get {
                return ResourceManager.GetString("TXT_ERR_NoInternet", resourceCulture);
            }
        }

        public static string TXT_ERR_NoDongle {
            get {
                return ResourceManager.GetString("TXT_ERR_NoDongle", resourceCulture);
            }
        }

        public static string TXT_ERR_BadMail {
            get {
                return ResourceManager.GetString("TXT_ERR_BadMail", resourceCulture);
            }
        }

        public static string TXT_ERR_TrialAlreadyExist {
            get {
                return ResourceManager.GetString("TXT_ERR_TrialAlreadyExist", resourceCulture);
            }
        }

        public static string TXT_ProtF_Title {
            get {
                return ResourceManager.GetString("TXT_ProtF_Title", resourceCulture);
            }
        }

        public static string TXT_ProtF_UserCode {
            get {
                return ResourceManager.GetString("TXT_ProtF_UserCode", resourceCulture);
            }
        }

        public static string TXT_ProtF_Email {
            get {
                return ResourceManager.GetString("TXT_ProtF_Email", resourceCulture);
            }
        }

        public static string TXT_BTN_Activate {
            get {
                return ResourceManager.GetString("TXT_BTN_Activate", resourceCulture);
            }
        }

        public static string TXT_BTN_Trial {
            get {
                return ResourceManager.GetString("TXT_BTN_Trial", resourceCulture);
            }
        }

        public static string TXT_BTN_Borrow {
            get {
                return ResourceManager.GetString("TXT_BTN_Borrow", resourceCulture);
            }
        }

        public static string TXT_BTN_Return {
            get {
                return ResourceManager.GetString("TXT_BTN_Return", resourceCulture);
            }
        }

        public static string TXT_BTN_Deactivate {
            get {
                return ResourceManager.GetString("TXT_BTN_Deactivate", resourceCulture);
            }
        }

        public static string TXT_BTN_Close {
            get {
                return ResourceManager.GetString("TXT_BTN_Close", resourceCulture);
            }
        }
    }
}
