namespace BaseConnectionModule.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UnitNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public UnitNames() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaseConnectionModule.Resources.UnitNames", typeof(UnitNames).Assembly);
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

        public static string AngleUnit {
            get {
                return ResourceManager.GetString("AngleUnit", resourceCulture);
            }
        }

        public static string BookmarkLengthUnit {
            get {
                return ResourceManager.GetString("BookmarkLengthUnit", resourceCulture);
            }
        }

        public static string ConnectorDimensionUnit {
            get {
                return ResourceManager.GetString("ConnectorDimensionUnit", resourceCulture);
            }
        }

        public static string DensityUnit {
            get {
                return ResourceManager.GetString("DensityUnit", resourceCulture);
            }
        }

        public static string ElementSectionAreaUnit {
            get {
                return ResourceManager.GetString("ElementSectionAreaUnit", resourceCulture);
            }
        }

        public static string ElementSectionUnit {
            get {
                return ResourceManager.GetString("ElementSectionUnit", resourceCulture);
            }
        }

        public static string ForceUnit {
            get {
                return ResourceManager.GetString("ForceUnit", resourceCulture);
            }
        }

        public static string NoUnit {
            get {
                return ResourceManager.GetString("NoUnit", resourceCulture);
            }
        }

        public static string NoUnitInt {
            get {
                return ResourceManager.GetString("NoUnitInt", resourceCulture);
            }
        }

        public static string StressUnit {
            get {
                return ResourceManager.GetString("StressUnit", resourceCulture);
            }
        }

        public static string TorqueUnit {
            get {
                return ResourceManager.GetString("TorqueUnit", resourceCulture);
            }
        }

        public static string WoodDensityUnit {
            get {
                return ResourceManager.GetString("WoodDensityUnit", resourceCulture);
            }
        }
    }
}
