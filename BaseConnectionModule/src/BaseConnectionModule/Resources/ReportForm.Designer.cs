namespace BaseConnectionModule.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ReportForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public ReportForm() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaseConnectionModule.Resources.ReportForm", typeof(ReportForm).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string DescriptionPrintHeaderPage {
            get {
                return ResourceManager.GetString("DescriptionPrintHeaderPage", resourceCulture);
            }
        }

        public static string ExportErrorCaption {
            get {
                return ResourceManager.GetString("ExportErrorCaption", resourceCulture);
            }
        }

        public static string ExportErrorText {
            get {
                return ResourceManager.GetString("ExportErrorText", resourceCulture);
            }
        }

        public static string MissingSoftware {
            get {
                return ResourceManager.GetString("MissingSoftware", resourceCulture);
            }
        }

        public static string SaveErrorCaption {
            get {
                return ResourceManager.GetString("SaveErrorCaption", resourceCulture);
            }
        }

        public static string SaveErrorText {
            get {
                return ResourceManager.GetString("SaveErrorText", resourceCulture);
            }
        }
    }
}
