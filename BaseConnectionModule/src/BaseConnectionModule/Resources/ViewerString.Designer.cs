namespace BaseConnectionModule.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ViewerString {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public ViewerString() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaseConnectionModule.Resources.ViewerString", typeof(ViewerString).Assembly);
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

        public static string Opis_A {
            get {
                return ResourceManager.GetString("Opis_A", resourceCulture);
            }
        }

        public static string Opis_AA {
            get {
                return ResourceManager.GetString("Opis_AA", resourceCulture);
            }
        }

        public static string Opis_E1 {
            get {
                return ResourceManager.GetString("Opis_E1", resourceCulture);
            }
        }

        public static string Opis_E1_drewno {
            get {
                return ResourceManager.GetString("Opis_E1_drewno", resourceCulture);
            }
        }

        public static string Opis_E1_plyta {
            get {
                return ResourceManager.GetString("Opis_E1_plyta", resourceCulture);
            }
        }

        public static string Opis_E1_stal {
            get {
                return ResourceManager.GetString("Opis_E1_stal", resourceCulture);
            }
        }

        public static string Opis_E2 {
            get {
                return ResourceManager.GetString("Opis_E2", resourceCulture);
            }
        }

        public static string Opis_E2_drewno {
            get {
                return ResourceManager.GetString("Opis_E2_drewno", resourceCulture);
            }
        }

        public static string Opis_My {
            get {
                return ResourceManager.GetString("Opis_My", resourceCulture);
            }
        }

        public static string Opis_N {
            get {
                return ResourceManager.GetString("Opis_N", resourceCulture);
            }
        }

        public static string Opis_Vz {
            get {
                return ResourceManager.GetString("Opis_Vz", resourceCulture);
            }
        }

        public static string Symbol_DiameterR {
            get {
                return ResourceManager.GetString("Symbol_DiameterR", resourceCulture);
            }
        }

        public static string Symbol_Lz {
            get {
                return ResourceManager.GetString("Symbol_Lz", resourceCulture);
            }
        }

        public static string Symbol_a11 {
            get {
                return ResourceManager.GetString("Symbol_a11", resourceCulture);
            }
        }

        public static string Symbol_a12 {
            get {
                return ResourceManager.GetString("Symbol_a12", resourceCulture);
            }
        }

        public static string Symbol_a13 {
            get {
                return ResourceManager.GetString("Symbol_a13", resourceCulture);
            }
        }

        public static string Symbol_a21 {
            get {
                return ResourceManager.GetString("Symbol_a21", resourceCulture);
            }
        }

        public static string Symbol_a22 {
            get {
                return ResourceManager.GetString("Symbol_a22", resourceCulture);
            }
        }

        public static string Symbol_a23 {
            get {
                return ResourceManager.GetString("Symbol_a23", resourceCulture);
            }
        }

        public static string Symbol_a31 {
            get {
                return ResourceManager.GetString("Symbol_a31", resourceCulture);
            }
        }

        public static string Symbol_a32 {
            get {
                return ResourceManager.GetString("Symbol_a32", resourceCulture);
            }
        }

        public static string Symbol_a33 {
            get {
                return ResourceManager.GetString("Symbol_a33", resourceCulture);
            }
        }

        public static string Symbol_a41 {
            get {
                return ResourceManager.GetString("Symbol_a41", resourceCulture);
            }
        }

        public static string Symbol_a42 {
            get {
                return ResourceManager.GetString("Symbol_a42", resourceCulture);
            }
        }

        public static string Symbol_a43 {
            get {
                return ResourceManager.GetString("Symbol_a43", resourceCulture);
            }
        }

        public static string Symbol_b1 {
            get {
                return ResourceManager.GetString("Symbol_b1", resourceCulture);
            }
        }

        public static string Symbol_b2 {
            get {
                return ResourceManager.GetString("Symbol_b2", resourceCulture);
            }
        }

        public static string Symbol_expression_01 {
            get {
                return ResourceManager.GetString("Symbol_expression_01", resourceCulture);
            }
        }

        public static string Symbol_expression_02 {
            get {
                return ResourceManager.GetString("Symbol_expression_02", resourceCulture);
            }
        }

        public static string Symbol_expression_na11 {
            get {
                return ResourceManager.GetString("Symbol_expression_na11", resourceCulture);
            }
        }

        public static string Symbol_expression_na12 {
            get {
                return ResourceManager.GetString("Symbol_expression_na12", resourceCulture);
            }
        }

        public static string Symbol_expression_na21 {
            get {
                return ResourceManager.GetString("Symbol_expression_na21", resourceCulture);
            }
        }

        public static string Symbol_expression_na22 {
            get {
                return ResourceManager.GetString("Symbol_expression_na22", resourceCulture);
            }
        }

        public static string Symbol_h1 {
            get {
                return ResourceManager.GetString("Symbol_h1", resourceCulture);
            }
        }

        public static string Symbol_h2 {
            get {
                return ResourceManager.GetString("Symbol_h2", resourceCulture);
            }
        }

        public static string Symbol_ld {
            get {
                return ResourceManager.GetString("Symbol_ld", resourceCulture);
            }
        }

        public static string Symbol_lp {
            get {
                return ResourceManager.GetString("Symbol_lp", resourceCulture);
            }
        }

        public static string horizontalDimention {
            get {
                return ResourceManager.GetString("horizontalDimention", resourceCulture);
            }
        }

        public static string verticalDimention {
            get {
                return ResourceManager.GetString("verticalDimention", resourceCulture);
            }
        }
    }
}
