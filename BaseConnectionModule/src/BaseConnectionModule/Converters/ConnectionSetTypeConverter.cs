/*
 * Maps ConnectionSetTypeEnum values to localized CommonStrings captions for WPF bindings and maps
 * captions back to the enum. Convert returns null for String.Empty, an empty string for enum
 * values other than the two listed, and the matching caption otherwise. ConvertBack falls back to
 * PROSTOKATNY.
 */
using System;
using System.Windows.Data;
using System.Windows;
using BaseConnectionModule.Resources;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.Converters
{
    [ValueConversion(typeof(Object), typeof(String))]
    public class ConnectionSetTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Both operands are typed as object, so this is a reference comparison that matches
            // only the String.Empty instance itself; any other non-enum input goes on to the cast
            // below.
            if (value == (object)String.Empty)
                return null;

            ConnectionSetTypeEnum value_read = (ConnectionSetTypeEnum)value;

            String message = String.Empty;

            switch(value_read)
            {
                case ConnectionSetTypeEnum.PROSTOKATNY:
                    message = CommonStrings.ConnectionSetTypeProstokaty as String;
                    break;
                case ConnectionSetTypeEnum.PRZESTAWIONY:
                    message = CommonStrings.ConnectionSetTypePrzestawiony as String;
                    break;
                default:
                    message = String.Empty;
                    break;
            }
            return message;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Text that matches neither caption, such as an empty string, leaves this default of
            // PROSTOKATNY in place.
            ConnectionSetTypeEnum result = ConnectionSetTypeEnum.PROSTOKATNY;

            if (value.ToString() == CommonStrings.ConnectionSetTypeProstokaty)
            {
                result = ConnectionSetTypeEnum.PROSTOKATNY;
            }
            else if (value.ToString() == CommonStrings.ConnectionSetTypePrzestawiony)
            {
                result = ConnectionSetTypeEnum.PRZESTAWIONY;
            }
            return result;
        }
    }
}
