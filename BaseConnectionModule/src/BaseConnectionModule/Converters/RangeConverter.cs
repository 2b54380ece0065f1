/*
 * Wraps UnitsConverter for bound numbers: values shown are rounded to two decimals after the base
 * unit conversion, and values entered are clamped into the MinimumValue to MaximumValue range
 * after the base converts them back.
 */
using System;
using System.Globalization;
using BIMCommonUtils.Converters.Units;

namespace BaseConnectionModule.Converters
{
    public class RangeConverter : UnitsConverter
    {
        public double MinimumValue { get; set; }
        public double MaximumValue { get; set; }

        public RangeConverter()
            : base()
        {
            // These defaults span the whole double range, so nothing is clamped until the bounds
            // are set.
            MinimumValue = double.MinValue;
            MaximumValue = double.MaxValue;
        }

        public override object Convert(object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The base result must be a boxed double for this cast to succeed.
            double returnVal = ((double)base.Convert(value, targetType, parameter, culture));

            // Rounding affects only what is shown, for example 3.14159 becomes 3.14.
            return Math.Round(returnVal, 2);
        }

        public override object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            double result = (double)base.ConvertBack(value, targetType, parameter, culture);

            // With MaximumValue 10, an entry converting to 12.5 is stored as 10. The minimum is
            // checked last, so it wins if MinimumValue exceeds MaximumValue.
            if (result > MaximumValue)
            {
                result = MaximumValue;
            }

            if (result < MinimumValue)
            {
                result = MinimumValue;
            }

            return result;
        }
    }
}
