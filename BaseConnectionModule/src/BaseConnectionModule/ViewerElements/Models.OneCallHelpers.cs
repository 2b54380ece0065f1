/*
 * Thin static wrappers that take WPF, string and ViewerSettings values typed as object, cast them
 * to their concrete types and forward one property read or method call, so callers can hold them
 * untyped.
 */
namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {
        #region Load VisualObject

        /// <summary>
        /// Casting both sides to string makes == compare text rather than references; two nulls
        /// compare equal, and a non-string argument throws InvalidCastException.
        /// </summary>
        internal static bool StringEquals(object first, object second) {
            return (string)first == (string)second;
        }

        internal static int GetLength(object text) {
            return ((string)text).Length;
        }

        
        internal static double Tan(double angle) {
            return System.Math.Tan(angle);
        }

        internal static object GetChildren(object visual) {
            return ((System.Windows.Media.ContainerVisual)visual).Children;
        }

        internal static object GetWhiteBrush() {
            return System.Windows.Media.Brushes.White;
        }

        /// <summary>
        /// Freezable.Clone returns a modifiable copy, so calls like SetPenBrush on the result leave
        /// the original pen unchanged even when it is frozen.
        /// </summary>
        internal static object ClonePen(object pen) {
            return ((System.Windows.Media.Pen)pen).Clone();
        }

        internal static void SetIsClosed(object figure, bool isClosed) {
            ((System.Windows.Media.PathFigure)figure).IsClosed = isClosed;
        }

        internal static System.Windows.Media.Color GetBlueColor() {
            return System.Windows.Media.Colors.Blue;
        }

        /// <summary>
        /// Empty entries are kept: splitting "a,,b" on ',' gives "a", "", "b"; separators must be a
        /// char array or the cast throws.
        /// </summary>
        internal static object Split(object text, object separators) {
            return ((string)text).Split((char[])separators);
        }

        internal static object GetFigures(object geometry) {
            return ((System.Windows.Media.PathGeometry)geometry).Figures;
        }

        internal static object TextIndexFormatted(object settings, object text) {
            return ((ViewerSettings)settings).TextIndexFormatted((string)text);
        }

        internal static double GetLoadArrowWidth(object settings) {
            return ((ViewerSettings)settings).LoadArrowWidth;
        }

        /// <summary>
        /// Returns a new string, e.g. Remove("abc", 1, 1) gives "ac"; a range past the end throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static object Remove(object text, int startIndex, int count) {
            return ((string)text).Remove(startIndex, count);
        }

        internal static void SetPenBrush(object pen, object brush) {
            ((System.Windows.Media.Pen)pen).Brush = (System.Windows.Media.Brush)brush;
        }

        internal static object GetPenBoldForceLine(object settings) {
            return ((ViewerSettings)settings).PenBoldForceLine;
        }

        internal static double GetLoadArrowHeight(object settings) {
            return ((ViewerSettings)settings).LoadArrowHeight;
        }

        internal static object GetPenNormalPiotrekLine(object settings) {
            return ((ViewerSettings)settings).PenNormalNorrivioLine;
        }

        #endregion

        #region Visual Object

        /// <summary>
        /// Applies the full affine matrix including its offset, so (1,2) with a translation of
        /// (10,0) becomes (11,2).
        /// </summary>
        internal static System.Windows.Point MultiplyPoint(System.Windows.Point point, System.Windows.Media.Matrix matrix) {
            return System.Windows.Point.Multiply(point, matrix);
        }

        /// <summary>
        /// Value flattens any Transform, including groups, into one Matrix that can be passed to
        /// MultiplyPoint.
        /// </summary>
        internal static System.Windows.Media.Matrix GetTransformValue(object transform) {
            return ((System.Windows.Media.Transform)transform).Value;
        }

        internal static void AddSegment(object segments, object segment) {
            ((System.Windows.Media.PathSegmentCollection)segments).Add((System.Windows.Media.PathSegment)segment);
        }

        public enum IndicationLine
        {
            LeftLine, 
            RightLine, 
            None,
            AutomaticDetection
        }

        #endregion

    }
}
