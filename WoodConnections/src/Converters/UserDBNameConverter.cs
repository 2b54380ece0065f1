/*
 * A display converter that replaces the exact database name "Omnidb" with a localized label; every
 * other value, and every ConvertBack call, passes through unchanged.
 */
using System;
using System.Windows.Data;

using WoodConnections.Resources;

namespace WoodConnections.Converters
{
    [ValueConversion(typeof(object), typeof(object))]
    public class UserDBNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast needs a string or null; null compares unequal and is returned as is.
            if ((string)value == "Omnidb")
            {
                return Strings.userDB;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
