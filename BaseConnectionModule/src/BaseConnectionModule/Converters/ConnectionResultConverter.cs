/*
 * Turns ConnectionResultEnum values into localized CommonStrings texts for WPF bindings and turns
 * those texts back into the enum. Convert casts its input straight to the enum, so it expects an
 * enum value rather than text. ConvertBack compares the bound text's ToString result against each
 * of the three strings in turn.
 */
using System;
using System.Windows.Data;
using System.Windows;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.Converters
{
    [ValueConversion(typeof(Object), typeof(String))]
    public class ConnectionResultConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            ConnectionResultEnum value_read = (ConnectionResultEnum)value;
            String message = String.Empty;
            // Any value other than the three listed cases falls to default, and an empty string is
            // returned.
            switch (value_read)
            {
                case ConnectionResultEnum.VERIFIED:
                    message = CommonStrings.ConnectionResultVERIFIED as String;
                    break;
                case ConnectionResultEnum.NOT_VERIFIED:
                    message = CommonStrings.ConnectionResultNOT_VERIFIED as String;
                    break;
                case ConnectionResultEnum.NA:
                    message = CommonStrings.ConnectionResultNA as String;
                    break;
                default:
                    break;

            }
            return message;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // NOT_VERIFIED is the result whenever the text matches none of the three strings.
            // Because the checks are separate ifs rather than else-ifs, a later match replaces an
            // earlier one; for example, if two resource strings were equal, VERIFIED would win
            // because it is tested last.
            ConnectionResultEnum result = ConnectionResultEnum.NOT_VERIFIED;

            if (value.ToString().Equals(CommonStrings.ConnectionResultNOT_VERIFIED as String))
            {
                result = ConnectionResultEnum.NOT_VERIFIED;
            }

            if (value.ToString().Equals(CommonStrings.ConnectionResultNA as String))
            {
                result = ConnectionResultEnum.NA;
            }

            if (value.ToString().Equals(CommonStrings.ConnectionResultVERIFIED as String))
            {
                result = ConnectionResultEnum.VERIFIED;
            }

            return result;
        }
    }
}
