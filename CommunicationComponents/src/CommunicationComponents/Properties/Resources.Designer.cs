namespace CommunicationComponents.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CommunicationComponents.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ContactFormTitle {
            get {
                return ResourceManager.GetString("ContactFormTitle", resourceCulture);
            }
        }

        internal static string ContactFormNavigateErrorMessage {
            get {
                return ResourceManager.GetString("ContactFormNavigateErrorMessage", resourceCulture);
            }
        }

        internal static string ContactFormNavigateErrorMessageTitle {
            get {
                return ResourceManager.GetString("ContactFormNavigateErrorMessageTitle", resourceCulture);
            }
        }

        internal static string UpdatesFormTitle {
            get {
                return ResourceManager.GetString("UpdatesFormTitle", resourceCulture);
            }
        }

        internal static string VersionInfoResource {
            get {
                return ResourceManager.GetString("VersionInfoResource", resourceCulture);
            }
        }

        internal static string LicenseMode_Title {
            get {
                return ResourceManager.GetString("LicenseMode_Title", resourceCulture);
            }
        }

        internal static string LicenseMode_RestartMessage {
            get {
                return ResourceManager.GetString("LicenseMode_RestartMessage", resourceCulture);
            }
        }

        internal static string LicenseMode_RegisterTrial {
            get {
                return ResourceManager.GetString("LicenseMode_RegisterTrial", resourceCulture);
            }
        }

        internal static string LicenseMode_ActivateTrialTitle {
            get {
                return ResourceManager.GetString("LicenseMode_ActivateTrialTitle", resourceCulture);
            }
        }

        internal static string LicenseMode_ActivateNodelockedTitle {
            get {
                return ResourceManager.GetString("LicenseMode_ActivateNodelockedTitle", resourceCulture);
            }
        }

        internal static string LicenseMode_HostidButton {
            get {
                return ResourceManager.GetString("LicenseMode_HostidButton", resourceCulture);
            }
        }
    }
}
