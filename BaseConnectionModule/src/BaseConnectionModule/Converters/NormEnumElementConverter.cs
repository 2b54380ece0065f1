/*
 * Translates between Norm enum values and their localized CommonStrings labels for WPF bindings.
 * Convert turns a Norm into its display label, and ConvertBack matches the label text to pick the
 * Norm again, so the two labels are the only strings that round-trip exactly.
 */
using System;
using System.Globalization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using System.Windows.Data;

namespace BaseConnectionModule.Converters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class NormEnumElementConverter : IValueConverter
    {
        public object Convert(object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The bound value must be a boxed Norm; any other type makes this unboxing cast throw.
            var val = (Norm)value;
            string returnStr = null;

            switch (val)
            {
                case Norm.PNEN199511:
                    returnStr = CommonStrings.NormPNEN199511;
                    break;
                case Norm.PNB031502000:
                    returnStr = CommonStrings.NormPNB031502000;
                    break;

                // Any Norm value without a label here displays as an empty string.
                default:
                    returnStr = string.Empty;
                    break;
            }
            return returnStr;
        }

        public object ConvertBack(object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            Norm returnValue;

            // Matching compares the exact text against the current localized labels, so it depends
            // on the same culture resources used by Convert.
            if (value.ToString() == CommonStrings.NormPNEN199511)
            {
                returnValue = Norm.PNEN199511;
            }
            else if (value.ToString() == CommonStrings.NormPNB031502000)
            {
                returnValue = Norm.PNB031502000;
            }
            else
            {
                returnValue = Norm.PNB031502000;
            }
            return returnValue;
        }
    }
}
