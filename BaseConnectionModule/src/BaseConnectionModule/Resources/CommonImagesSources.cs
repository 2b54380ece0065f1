/*
 * Turns bitmap resources from CommonImages into WPF ImageSource values by passing each one to
 * BIMCommonUtils.ImagesConverter.BitmapSourceFromImage. Public static properties give the
 * component logos and their disabled forms, the toolbar buttons, the edit and parameter-display
 * icons and the application icon. Internal static methods give the remaining icons, which only
 * code in this assembly can call. No member stores a result, so every read runs a fresh
 * conversion, and members can be used in any order.
 */
using System.Windows.Media;

namespace BaseConnectionModule.Resources
{
    /// <summary>
    /// The class holds no fields and every member except the constructor is static, so it is a
    /// lookup of images and an instance adds nothing to static access.
    /// </summary>
    public class CommonImagesSources
    {
        /// <summary>
        /// Ikona logo komponentu The Timber Builder
        /// </summary>
        [DynamicObfuscation(Exclude=true)]
        public static ImageSource TimberTimberComponentLogo
        {
            get
            {
                // The resource is converted on every read, with no caching, so binding the same
                // logo in several places runs one conversion per read; a cached static field here
                // would instead give all callers one shared value.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.drewno_drewno);
            }
        }

        /// <summary>
        /// Ikona logo komponentu The Timber Builder
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource TimberTimberDisabledComponentLogo
        {
            get
            {
                // The disabled logo reads the resource whose name ends in an extra underscore;
                // each enabled/disabled pair below follows this pattern, so when either resource
                // of a pair changes, check both properties.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.drewno_drewno_);
            }
        }

        /// <summary>
        /// Ikona logo komponentu The Timber Builder
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource DeckTimberComponentLogo
        {
            get
            {
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.plyta_drewno);
            }
        }

        /// <summary>
        /// Ikona logo komponentu The Timber Builder
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource DeckTimberDisabledComponentLogo
        {
            get
            {
                // This disabled deck logo, like the timber one above, differs from its enabled
                // partner only by the trailing underscore on the resource name.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.plyta_drewno_);
            }
        }

        /// <summary>
        /// Ikona logo komponentu The Timber Builder
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource SteelTimberComponentLogo
        {
            get
            {
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.stal_drewno);
            }
        }

        /// <summary>
        /// Ikona logo komponentu The Timber Builder
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource SteelTimberDisabledComponentLogo
        {
            get
            {
                // This is the last logo pair; the steel variants keep the same underscore rule for
                // the disabled image.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.stal_drewno_);
            }
        }

        /// <summary>
        /// Ikona przycisku TOOLBAR_print
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource TOOLBAR_print
        {
            get
            {
                // Toolbar properties read the resource with the same TOOLBAR_ name, except
                // TOOLBAR_pageSettings below.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.TOOLBAR_print);
            }
        }

        /// <summary>
        /// Ikona przycisku TOOLBAR_save
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource TOOLBAR_save
        {
            get
            {
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.TOOLBAR_save);
            }
        }

        /// <summary>
        /// Ikona przycisku Preferences
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource TOOLBAR_pageSettings
        {
            get
            {
                // The page-settings button reads the Properties resource, not one named after the
                // property, so changing this image means editing that resource or this reference.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.Properties);
            }
        }

        /// <summary>
        /// Ikona przycisku TOOLBAR_word
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource TOOLBAR_word
        {
            get
            {
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.TOOLBAR_word);
            }
        }

        /// <summary>
        /// Ikona configuration connection
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource ConnectionTypesIcon()
        {
            // This icon is a method, not a property, and is internal, so only code in this
            // assembly can reach it, and XAML cannot refer to it as a static property; the methods
            // that follow work the same way.
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_typy_polaczenia);
        }

        /// <summary>
        /// Ikona componenty projektu
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource ProjectElementsIcon()
        {
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_elementy);
        }

        /// <summary>
        /// Ikona loads
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource LoadsIcon()
        {
            // Like the other internal icon methods, this one returns a new conversion on each call
            // and does not check whether the resource exists.
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_sily);
        }

        /// <summary>
        /// Ikona connectors
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource ConnectorsIcon()
        {
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_laczniki);
        }

        /// <summary>
        /// Ikona weryfikacji polaczen
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource ConnectionVerificationIcon()
        {
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_weryfikacja_polaczenia);
        }

        /// <summary>
        /// Ikona notka obliczeniowa
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource CalculationNoteIcon()
        {
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_notka_obliczeniowa);
        }

        /// <summary>
        /// Ikona bazy danych komponentu
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource DatabaseIcon()
        {
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_bazy_danych);
        }

        /// <summary>
        /// Ikona configuration
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        internal static ImageSource ConfigurationIcon()
        {
            // This is the last internal method; the members after it are public properties again.
            return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ico_konfiguracja);
        }

        /// <summary>
        /// Ikona EditIcons
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource EditIcon
        {
            get
            {
                // This property is named EditIcon while its resource is edit, so look up usages by
                // the resource name when tracing where the image comes from.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.edit);
            }
        }

        /// <summary>
        /// Ikona ShowParametersAsNumber
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource ShowParametersAsNumber
        {
            get
            {
                // This property and ShowParametersAsSymbol below each read the resource of the
                // same name, so the two images are kept separately.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ShowParametersAsNumber);
            }
        }

        /// <summary>
        /// Ikona ShowParametersAsSymbol
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource ShowParametersAsSymbol
        {
            get
            {
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.ShowParametersAsSymbol);
            }
        }

        /// <summary>
        /// Ikona aplikacji
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public static ImageSource ApplicationIcon
        {
            get
            {
                // The application icon reads EC5_ico_16; the property and resource names differ,
                // so swapping the application icon means changing this reference.
                return BIMCommonUtils.ImagesConverter.BitmapSourceFromImage(CommonImages.EC5_ico_16);
            }
        }

        /// <summary>
        /// The public parameterless constructor has an empty body; since the class has no instance
        /// data, creating an instance does nothing.
        /// </summary>
        [DynamicObfuscation(Exclude = true)]
        public CommonImagesSources()
        {
        }
    }
}
