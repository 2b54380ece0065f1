using System;
using System.Globalization;
using System.Windows.Data;

namespace BIMCommonUtils.Converters
{
    /// <summary>
    /// Shows a number rounded to Precision decimals and reads text back as a number
    /// (null for empty text).
    /// </summary>
    public class UnitConverter : IValueConverter
    {
        public int Precision { get; set; } = 2;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null shows as empty text, the counterpart of ConvertBack turning empty text into
            // null.
            if (value == null)
            {
                return string.Empty;
            }
            double number = ValueConversionUtils.ParseValue(value, culture ?? CultureInfo.CurrentCulture);
            // Rounded before formatting, e.g. 3.14159 with Precision 2 shows "3.14" (separator by
            // culture).
            return Math.Round(number, Precision).ToString("F" + Precision, culture ?? CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Whitespace-only text counts as empty, so it gives null instead of being parsed.
            if (value == null || value.ToString().Trim().Length == 0)
            {
                return null;
            }
            return ValueConversionUtils.ParseValue(value, culture ?? CultureInfo.CurrentCulture);
        }
    }
}
