using System;
using System.Globalization;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;

namespace BIMCommonUtils
{
    /// <summary>
    /// Double comparisons with tolerance. The Complex variants use a tolerance relative to the
    /// larger magnitude (absolute below 1); Eq, Lt and Gt use an absolute tolerance.
    /// </summary>
    public static class ValueConversionUtils
    {
        public static bool ComplexEq(double a, double b)
        {
            double scale = Math.Max(1d, Math.Max(Math.Abs(a), Math.Abs(b)));
            return Math.Abs(a - b) <= Constants.DoublePrecissionDeltaInDoubleComparsion * scale;
        }

        public static bool ComplexLt(double a, double b)
        {
            return a < b && !ComplexEq(a, b);
        }

        public static bool ComplexGt(double a, double b)
        {
            return a > b && !ComplexEq(a, b);
        }

        public static bool Eq(double a, double b)
        {
            return Math.Abs(a - b) <= Constants.DoublePrecissionDeltaInDoubleComparsion;
        }

        public static bool Lt(double a, double b)
        {
            return a < b - Constants.DoublePrecissionDeltaInDoubleComparsion;
        }

        public static bool Gt(double a, double b)
        {
            return a > b + Constants.DoublePrecissionDeltaInDoubleComparsion;
        }

        /// <summary>
        /// A number, or text read in the culture; NaN when it is no number.
        /// </summary>
        public static double ParseValue(object value, CultureInfo culture)
        {
            if (value == null)
            {
                return double.NaN;
            }
            if (value is IConvertible && !(value is string))
            {
                return System.Convert.ToDouble(value, culture);
            }
            double result;
            return double.TryParse(value.ToString().Trim(), NumberStyles.Float | NumberStyles.AllowThousands, culture, out result)
                ? result
                : double.NaN;
        }
    }

    /// <summary>
    /// Extension forms of the comparisons and of the unit display.
    /// </summary>
    public static class ValueExtensions
    {
        public static bool ComplexEq(this double a, double b)
        {
            return ValueConversionUtils.ComplexEq(a, b);
        }

        public static string GetDisplay(this double value, XElement unit)
        {
            return UnitsHelper.GetDisplay(value, unit);
        }

        public static string GetDisplay(this int value, XElement unit)
        {
            return UnitsHelper.GetDisplay(value, unit);
        }
    }

    public static class Constants
    {
        public const double DoublePrecissionDeltaInDoubleComparsion = 1e-6;

        /// <summary>
        /// Report keys of the bending capacity result (followed by the result index and "_").
        /// </summary>
        public static class Parameters
        {
            public const string bendingCapacityMcRd = "bendingCapacityMcRd";
            public const string bendingCapacityWpl = "bendingCapacityWpl";
            public const string bendingCapacityWbend = "bendingCapacityWbend";
            public const string bendingCapacityWBending = "bendingCapacityWBending";
            public const string bendingCapacityClass = "bendingCapacityClass";
        }
    }
}
