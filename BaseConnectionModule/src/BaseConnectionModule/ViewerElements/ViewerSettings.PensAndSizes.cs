using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Sizes and pens the drawing pieces read besides the ones in ViewerSettings.cs. Like those,
    /// every size scales with the inverse of the units scale and every pen read builds a new Pen.
    /// </summary>
    public partial class ViewerSettings
    {
        /// <summary>
        /// Being static, this value is shared by every instance, and an assignment anywhere changes
        /// it for all of them.
        /// </summary>
        public static Color connectionColorBlue = Colors.Blue;

        /// <summary>
        /// The body is empty, so the ErrorINIT(this) call in the constructor reads no size and
        /// changes no state.
        /// </summary>
        internal static void ErrorINIT(object instance)
        {
        }

        public double TextLineOffsetValue { get { return 2 * _unitsScaleFactor; } }

        public double SerifSize { get { return 2 * _unitsScaleFactor; } }

        public double AutoDimIndent { get { return 10 * _unitsScaleFactor; } }

        public double ArrowLength { get { return 3 * _unitsScaleFactor; } }

        public double AnchorSize { get { return 1 * _unitsScaleFactor; } }

        public double TextOffset { get { return 2 * _unitsScaleFactor; } }

        public double HeadTextSize { get { return 12 * _unitsScaleFactor; } }

        public double ElementSize { get { return 12 * _unitsScaleFactor; } }

        public double polyLineLineLength { get { return 1 * _unitsScaleFactor; } }

        public double MomentTextOffset { get { return 4 * _unitsScaleFactor; } }

        public double LoadArrowEdgeLength { get { return 6 * _unitsScaleFactor; } }

        /// <summary>
        /// At factor 1 this is 2 wide, the same width as PenBoldForceLine but black instead of red.
        /// </summary>
        public Pen PenThickLine { get { return new Pen(new SolidColorBrush(Colors.Black), 4 * PenThinThickness); } }

        /// <summary>
        /// PenLine, penOutline and normalLine all lead to PenNormalLine, so each read still gives a
        /// new black pen 3x the thin thickness.
        /// </summary>
        public Pen PenLine { get { return PenNormalLine; } }

        public Pen penOutline { get { return PenLine; } }

        public Pen normalLine { get { return PenLine; } }

        public Pen AxisAndLineArrowPen { get { return new Pen(new SolidColorBrush(Colors.Red), 3 * PenThinThickness); } }

        public Pen PenHiddenLine { get { return PenDashLine; } }

        public Pen hiddenLine { get { return PenHiddenLine; } }

        /// <summary>
        /// This uses the built-in Dash pattern at 3x the thin width, unlike PenDashLine's 10-on
        /// 10-off array at 1x. PenRebar reads this same pen.
        /// </summary>
        public Pen PenNormalDashedLine { get { return DashedPen(3 * PenThinThickness, DashStyles.Dash); } }

        public Pen PenRebar { get { return PenNormalDashedLine; } }

        public Pen PenSymetryLine { get { return DashedPen(PenThinThickness, DashStyles.DashDot); } }

        public Pen centerLine { get { return PenSymetryLine; } }

        /// <summary>
        /// Both dashed pens draw in black, and only the thickness and dash style vary.
        /// </summary>
        private static Pen DashedPen(double thickness, DashStyle dashStyle)
        {
            Pen pen = new Pen(new SolidColorBrush(Colors.Black), thickness);
            pen.DashStyle = dashStyle;
            return pen;
        }
    }
}
