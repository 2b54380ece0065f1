namespace BaseConnectionModule.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResultsVerificationForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public ResultsVerificationForm() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaseConnectionModule.Resources.ResultsVerificationForm", typeof(ResultsVerificationForm).Assembly);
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

        public static string Aindex {
            get {
                return ResourceManager.GetString("Aindex", resourceCulture);
            }
        }

        public static string AnettoDesc {
            get {
                return ResourceManager.GetString("AnettoDesc", resourceCulture);
            }
        }

        public static string AnettoDescLrg {
            get {
                return ResourceManager.GetString("AnettoDescLrg", resourceCulture);
            }
        }

        public static string FbsRdIndex {
            get {
                return ResourceManager.GetString("FbsRdIndex", resourceCulture);
            }
        }

        public static string FbsRdSymbol {
            get {
                return ResourceManager.GetString("FbsRdSymbol", resourceCulture);
            }
        }

        public static string NosnoscNaPekanieTitle {
            get {
                return ResourceManager.GetString("NosnoscNaPekanieTitle", resourceCulture);
            }
        }

        public static string NosnoscNaRozciaganie {
            get {
                return ResourceManager.GetString("NosnoscNaRozciaganie", resourceCulture);
            }
        }

        public static string NosnoscNaScinanie {
            get {
                return ResourceManager.GetString("NosnoscNaScinanie", resourceCulture);
            }
        }

        public static string NosnoscNaScinanieBlokoweTitle {
            get {
                return ResourceManager.GetString("NosnoscNaScinanieBlokoweTitle", resourceCulture);
            }
        }

        public static string NosnoscNaSciskanie {
            get {
                return ResourceManager.GetString("NosnoscNaSciskanie", resourceCulture);
            }
        }

        public static string NosnoscNaZginanie {
            get {
                return ResourceManager.GetString("NosnoscNaZginanie", resourceCulture);
            }
        }

        public static string maxNaprezenieScinajaceIndex {
            get {
                return ResourceManager.GetString("maxNaprezenieScinajaceIndex", resourceCulture);
            }
        }

        public static string nSymbol {
            get {
                return ResourceManager.GetString("nSymbol", resourceCulture);
            }
        }

        public static string poleNetto {
            get {
                return ResourceManager.GetString("poleNetto", resourceCulture);
            }
        }

        public static string poleNettoLrg {
            get {
                return ResourceManager.GetString("poleNettoLrg", resourceCulture);
            }
        }

        public static string t0d {
            get {
                return ResourceManager.GetString("t0d", resourceCulture);
            }
        }

        public static string wytrzymDrewnaNaScinanieIndex {
            get {
                return ResourceManager.GetString("wytrzymDrewnaNaScinanieIndex", resourceCulture);
            }
        }
    }
}
