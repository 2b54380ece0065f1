namespace BaseConnectionModule.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ForcesTab {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public ForcesTab() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaseConnectionModule.Resources.ForcesTab", typeof(ForcesTab).Assembly);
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

        public static string DefinerforSaving {
            get {
                return ResourceManager.GetString("DefinerforSaving", resourceCulture);
            }
        }

        public static string KlasaTrwaniaObciazeniaWindowTitle {
            get {
                return ResourceManager.GetString("KlasaTrwaniaObciazeniaWindowTitle", resourceCulture);
            }
        }

        public static string KlasaUzytkowaniaKonWindowTitle {
            get {
                return ResourceManager.GetString("KlasaUzytkowaniaKonWindowTitle", resourceCulture);
            }
        }

        public static string MyIndexComplex {
            get {
                return ResourceManager.GetString("MyIndexComplex", resourceCulture);
            }
        }

        public static string MyIndexSimple {
            get {
                return ResourceManager.GetString("MyIndexSimple", resourceCulture);
            }
        }

        public static string modEditable {
            get {
                return ResourceManager.GetString("modEditable", resourceCulture);
            }
        }
    }
}
