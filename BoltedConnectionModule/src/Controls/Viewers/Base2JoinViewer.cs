/*
 * Holds the inputs of a viewer for a joint between two elements, E1 and E2, as WPF dependency
 * properties, plus a text description of the first element. Each property keeps its value in the
 * dependency property system through GetValue and SetValue. Every registration hands changes to
 * the same OnNotParameterChanged callback inherited from BaseViewer, so editing any dimension,
 * count, minimum-area setting or A value runs that one callback. The description is chosen
 * separately through the write-only SetDescriptionElement, which fills the protected
 * E1_description field that derived viewers can read.
 */
using System.Windows;
using BaseConnectionModule.Resources;

namespace BoltedConnectionModule.Controls.Viewers
{
    /// <summary>
    /// Adds element dimensions, element counts, an E12 length, a minimum-area group and eight A
    /// values to BaseViewer. Every size has a nonzero default, so an instance with nothing bound
    /// still has E1Height 160, E1Thickness 40 and E1Length 140, for example.
    /// </summary>
    public class Base2JoinViewer : BaseViewer
    {
        /// <summary>
        /// There is no getter, so the chosen value cannot be read back. This is a plain property,
        /// not a dependency property, so assigning it only rewrites E1_description and does not run
        /// OnNotParameterChanged. Code that needs the new text picked up must set it before the
        /// description is read, or change a dependency property afterwards.
        /// </summary>
        public DescriptionElementEnum SetDescriptionElement
        {
            set
            {
                switch (value)
                {
                    // None clears the text to an empty string rather than null, so code reading
                    // E1_description after this case still gets a usable string.
                    case DescriptionElementEnum.None:
                        {
                            E1_description = string.Empty;
                            break;
                        }

                    case DescriptionElementEnum.E1Timber:
                        {
                            // The texts come from the ViewerString resources, so the wording shown
                            // is set by those resources, not by this class.
                            E1_description = ViewerString.Opis_E1_drewno;
                            break;
                        }

                    case DescriptionElementEnum.E1Deck:
                        {
                            E1_description = ViewerString.Opis_E1_plyta;
                            break;
                        }

                    case DescriptionElementEnum.E1Steel:
                        {
                            E1_description = ViewerString.Opis_E1_stal;
                            break;
                        }

                    // Any value outside the three named members, such as an integer cast to the
                    // enum, gets the same text as E1Timber rather than being cleared.
                    default:
                        {
                            E1_description = ViewerString.Opis_E1_drewno;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Null until SetDescriptionElement is first assigned. After that it holds the ViewerString
        /// text for the chosen case, or string.Empty for None.
        /// </summary>
        protected string E1_description;

        #region E1Height

        public double E1Height
        {
            // The unboxing cast relies on the registration using typeof(double). If the registered
            // type changes without this cast changing, reading the property throws
            // InvalidCastException.
            get => (double)GetValue(E1HeightProperty);
            set => SetValue(E1HeightProperty, value);
        }

        /// <summary>
        /// The default is written as (double)160 because Register checks that the default value
        /// matches propertyType. A plain 160 would box as an int, and the type would fail to
        /// initialize when its static fields are set up.
        /// </summary>
        public static readonly DependencyProperty E1HeightProperty = DependencyProperty.Register(
            name: nameof(E1Height),
            propertyType: typeof(double),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: (double)160,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region E1Thickness

        public double E1Thickness
        {
            get => (double)GetValue(E1ThicknessProperty);
            set => SetValue(E1ThicknessProperty, value);
        }

        public static readonly DependencyProperty E1ThicknessProperty = DependencyProperty.Register(
            name: nameof(E1Thickness),
            propertyType: typeof(double),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: (double)40,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region E1Length

        public double E1Length
        {
            get => (double)GetValue(E1LengthProperty);
            set => SetValue(E1LengthProperty, value);
        }

        public static readonly DependencyProperty E1LengthProperty = DependencyProperty.Register(
            name: nameof(E1Length),
            propertyType: typeof(double),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: (double)140,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region E1Amount

        /// <summary>
        /// The counts are int properties, so their defaults are plain integer literals such as 1,
        /// unlike the double dimensions.
        /// </summary>
        public int E1Amount
        {
            get => (int)GetValue(E1AmountProperty);
            set => SetValue(E1AmountProperty, value);
        }

        /// <summary>
        /// Uses the same callback as the dimensions, so changing a count runs OnNotParameterChanged
        /// exactly as a size change does.
        /// </summary>
        public static readonly DependencyProperty E1AmountProperty = DependencyProperty.Register(
            name: nameof(E1Amount),
            propertyType: typeof(int),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: 1,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region E2Height

        /// <summary>
        /// E2 has a height, a thickness and an amount but no length of its own. Their defaults are
        /// 100, 40 and 1.
        /// </summary>
        public double E2Height
        {
            get => (double)GetValue(E2HeightProperty);
            set => SetValue(E2HeightProperty, value);
        }

        public static readonly DependencyProperty E2HeightProperty = DependencyProperty.Register(
            name: nameof(E2Height),
            propertyType: typeof(double),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: (double)100,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region E2Thickness

        public double E2Thickness
        {
            get => (double)GetValue(E2ThicknessProperty);
            set => SetValue(E2ThicknessProperty, value);
        }

        public static readonly DependencyProperty E2ThicknessProperty = DependencyProperty.Register(
            name: nameof(E2Thickness),
            propertyType: typeof(double),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: (double)40,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region E2Amount

        public int E2Amount
        {
            get => (int)GetValue(E2AmountProperty);
            set => SetValue(E2AmountProperty, value);
        }

        public static readonly DependencyProperty E2AmountProperty = DependencyProperty.Register(
            name: nameof(E2Amount),
            propertyType: typeof(int),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: 1,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region E12Length

        public double E12Length
        {
            get => (double)GetValue(E12LengthProperty);
            set => SetValue(E12LengthProperty, value);
        }

        /// <summary>
        /// The default of 120 uses the same double cast as the other dimensions, for the same type
        /// check at registration.
        /// </summary>
        public static readonly DependencyProperty E12LengthProperty = DependencyProperty.Register(
            name: nameof(E12Length),
            propertyType: typeof(double),
            ownerType: typeof(Base2JoinViewer),
            typeMetadata: new PropertyMetadata(
                defaultValue: (double)120,
                propertyChangedCallback: OnNotParameterChanged));

        #endregion

        #region VisibleMinimumArea

        /// <summary>
        /// Defaults to false. With MinimumAreaLocationX and MinimumAreaLocationZ, both defaulting
        /// to 0, it makes up the minimum-area group, and all three notify the same callback.
        /// </summary>
        public bool VisibleMinimumArea
        {
            get => (bool)GetValue(VisibleMinimumAreaProperty);
            set => SetValue(VisibleMinimumAreaProperty, value);
        }

        /// <summary>
        /// Registered with a string literal instead of nameof, so a rename of the CLR property does
        /// not update it. The property system knows the property by this registered name, so the
        /// name must be kept equal to the wrapper's name by hand.
        /// </summary>
        public static readonly DependencyProperty VisibleMinimumAreaProperty = DependencyProperty.Register(
            "VisibleMinimumArea",
            typeof(bool),
            typeof(Base2JoinViewer),
            new PropertyMetadata(false, OnNotParameterChanged));

        #endregion

        #region MinimumAreaLocationX

        public double MinimumAreaLocationX
        {
            get => (double)GetValue(MinimumAreaLocationXProperty);
            set => SetValue(MinimumAreaLocationXProperty, value);
        }

        /// <summary>
        /// The 0 default is cast to double for the same registration type check as the dimensions.
        /// </summary>
        public static readonly DependencyProperty MinimumAreaLocationXProperty = DependencyProperty.Register(
            nameof(MinimumAreaLocationX),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)0, OnNotParameterChanged));

        #endregion

        #region MinimumAreaLocationZ

        public double MinimumAreaLocationZ
        {
            get => (double)GetValue(MinimumAreaLocationZProperty);
            set => SetValue(MinimumAreaLocationZProperty, value);
        }

        public static readonly DependencyProperty MinimumAreaLocationZProperty = DependencyProperty.Register(
            nameof(MinimumAreaLocationZ),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)0, OnNotParameterChanged));

        #endregion

        #region A11

        /// <summary>
        /// A11 through A42 are eight double values. Each name has a first digit from 1 to 4 and a
        /// second digit of 1 or 2. Each defaults to 10 and notifies the same callback, so changing
        /// any one of them runs OnNotParameterChanged once.
        /// </summary>
        public double A11
        {
            get => (double)GetValue(A11Property);
            set => SetValue(A11Property, value);
        }

        public static readonly DependencyProperty A11Property = DependencyProperty.Register(
            nameof(A11),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10
            , OnNotParameterChanged));

        #endregion

        #region A21

        public double A21
        {
            get => (double)GetValue(A21Property);
            set => SetValue(A21Property, value);
        }

        public static readonly DependencyProperty A21Property = DependencyProperty.Register(
            nameof(A21),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10, OnNotParameterChanged));

        #endregion

        #region A31

        public double A31
        {
            get => (double)GetValue(A31Property);
            set => SetValue(A31Property, value);
        }

        public static readonly DependencyProperty A31Property = DependencyProperty.Register(
            nameof(A31),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10, OnNotParameterChanged));

        #endregion

        #region A41

        public double A41
        {
            get => (double)GetValue(A41Property);
            set => SetValue(A41Property, value);
        }

        public static readonly DependencyProperty A41Property = DependencyProperty.Register(
            nameof(A41),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10, OnNotParameterChanged));

        #endregion

        #region A12

        public double A12
        {
            get => (double)GetValue(A12Property);
            set => SetValue(A12Property, value);
        }

        public static readonly DependencyProperty A12Property = DependencyProperty.Register(
            nameof(A12),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10, OnNotParameterChanged));

        #endregion

        #region A22

        public double A22
        {
            get => (double)GetValue(A22Property);
            set => SetValue(A22Property, value);
        }

        public static readonly DependencyProperty A22Property = DependencyProperty.Register(
            nameof(A22),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10, OnNotParameterChanged));

        #endregion

        #region A32

        public double A32
        {
            get => (double)GetValue(A32Property);
            set => SetValue(A32Property, value);
        }

        public static readonly DependencyProperty A32Property = DependencyProperty.Register(
            nameof(A32),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10, OnNotParameterChanged));

        #endregion

        #region A42

        /// <summary>
        /// This is the last A value. Adding another follows the same pattern: a CLR wrapper plus a
        /// static readonly field with the Property suffix, registered with this class as owner, a
        /// double default and OnNotParameterChanged.
        /// </summary>
        public double A42
        {
            get => (double)GetValue(A42Property);
            set => SetValue(A42Property, value);
        }

        public static readonly DependencyProperty A42Property = DependencyProperty.Register(
            nameof(A42),
            typeof(double),
            typeof(Base2JoinViewer),
            new PropertyMetadata((double)10, OnNotParameterChanged));

        #endregion
    }
}
