/*
 * Passes every binding value through unchanged in both directions, so a binding can route through
 * it without altering what the source and target see.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Platform.Assets.Converters
{
    class DiagnosticConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
