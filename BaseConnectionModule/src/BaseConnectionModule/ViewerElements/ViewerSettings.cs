/*
 * Supplies WPF drawing metrics for a viewer: each length, text size and pen width is a fixed base
 * number multiplied by a per-instance scale factor, which is the reciprocal of the units scale
 * passed to the constructor. Every derived property is computed on each read, and the pens build
 * on PenThinThickness, so that one value sets the width of all pens. Static fields hold shared
 * text settings that the static constructor fills once, before any instance is created, and both
 * text-formatting methods read the static TextBrush.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    public partial class ViewerSettings
    {
        /// <summary>
        /// Holds 1 while the per-instance ErrorINIT(this) call runs, and is replaced with the
        /// reciprocal of the units scale only after that call returns.
        /// </summary>
        private double _unitsScaleFactor;

        /// <summary>
        /// Set to -1 by the static constructor and not changed anywhere else in this class.
        /// </summary>
        public static double convertRealToScreenDirection;
        public static CultureInfo DimCultureInfo;

        public static FlowDirection DimFlowDirection;
        public static Typeface DimTypeface;
        public static Brush TextBrush;

        public ViewerSettings(double unitsScale)
        {
            // ErrorValidate always returns false, so this branch runs and ErrorINIT is called for
            // every new instance.
            if (!ErrorValidate())
            {
                ErrorINIT();
            }

            _unitsScaleFactor = 1;
            ErrorINIT(this);
            // With unitsScale 2 the factor is 0.5. A unitsScale of 0 gives positive infinity
            // through double division rather than an exception.
            _unitsScaleFactor = 1 / unitsScale;
        }

        public double UnitsScaleFactor
        {
            get
            {
                return _unitsScaleFactor;
            }
        }

        public double TextSize
        {
            get
            {
                // At a factor of 0.5 this gives 5, and TextIndexSize gives 4.
                return 10 * _unitsScaleFactor;
            }
        }

        public double TextIndexSize
        {
            get
            {
                return 8 * _unitsScaleFactor;
            }
        }

        public double TextOffsetHeight
        {
            get
            {
                return 2 * _unitsScaleFactor;
            }
        }

        public FormattedText TextNormalFormatted(string text)
        {
            // The culture, direction and typeface are fixed here rather than read from
            // DimCultureInfo, DimFlowDirection or DimTypeface. Only the brush comes from the
            // static fields.
            FormattedText fText = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
            new Typeface("Arial"), TextSize, TextBrush);

            return fText;
        }

        public FormattedText TextIndexFormatted(string index)
        {
            FormattedText fText = new FormattedText(index, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
            new Typeface("Arial"), TextIndexSize, TextBrush);

            return fText;
        }

        public double DimOffsetSupportLine
        {
            get
            {
                return 4 * _unitsScaleFactor;
            }
        }

        public double DimOffsetShortLine
        {
            get
            {
                return 3 * _unitsScaleFactor;
            }
        }

        public double PenThinThickness
        {
            get
            {
                return 0.5 * _unitsScaleFactor;
            }
        }

        public Pen PenThinLine
        {
            get
            {
                // Each read builds a new pen and brush, so changing a returned pen does not affect
                // other callers.
                return new Pen(new SolidColorBrush(Colors.Black), PenThinThickness);
            }
        }

        public double DimArrowHeight
        {
            get
            {
                return 2 * _unitsScaleFactor;
            }
        }

        public double DimArrowWidth
        {
            get
            {
                return 6 * _unitsScaleFactor;
            }
        }

        public double LoadArrowHeight
        {
            get
            {
                return 5 * _unitsScaleFactor;
            }
        }

        public double LoadArrowWidth
        {
            get
            {
                return 10 * _unitsScaleFactor;
            }
        }

        public Pen PenNormalLine
        {
            get
            {
                // At a factor of 1 the widths are 1.5 here, 2.5 for PenBoldLine and 2.0 for
                // PenBoldForceLine.
                return new Pen(new SolidColorBrush(Colors.Black), 3 * PenThinThickness);
            }
        }

        public Pen PenBoldLine
        {
            get
            {
                return new Pen(new SolidColorBrush(Colors.Black), 5 * PenThinThickness);
            }
        }

        public Pen PenBoldForceLine
        {
            get
            {
                return new Pen(new SolidColorBrush(Colors.Red), 4 * PenThinThickness);
            }
        }

        public Pen PenNormalNorrivioLine
        {
            get
            {
                return new Pen(new SolidColorBrush(Colors.Black), PenThinThickness);
            }
        }

        public Pen PenDashLine
        {
            get
            {
                Pen pen = new Pen(new SolidColorBrush(Colors.Black), PenThinThickness);

                // WPF measures dash lengths in multiples of pen thickness, so dashes and gaps are
                // each 10 × PenThinThickness, which is 5 at a factor of 1.
                double[] dashArray = { 10, 10 };
                pen.DashStyle = new DashStyle(dashArray, 0);

                return pen;
            }
        }

        static ViewerSettings()
        {
            // PrecastRunOnStart always returns true, so ErrorINIT runs once here and both the
            // direction and the culture are always assigned.
            if (PrecastRunOnStart())
            {
                ErrorINIT();

                if (PrecastRunOnStart())
                {
                    convertRealToScreenDirection = -1;
                    // Captured once when the type is initialized. Later changes to CurrentCulture
                    // do not reach this field.
                    DimCultureInfo = CultureInfo.CurrentCulture;
                }
            }

            DimFlowDirection = FlowDirection.LeftToRight;

            DimTypeface = new Typeface(new FontFamily("Arial"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

            TextBrush = new SolidColorBrush(Colors.Black);
        }

        internal static void ErrorINIT()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }

        internal static bool PrecastRunOnStart()
        {
            return true;
        }

        internal static bool ErrorValidate()
        {
            return false;
        }
    }
}
