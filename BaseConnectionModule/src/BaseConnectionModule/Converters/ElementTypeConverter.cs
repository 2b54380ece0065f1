using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using System;
using System.Windows.Data;

namespace BaseConnectionModule.Converters
{
    /// <summary>
    /// Konwerter typu elementu połączenia
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class ElementTypeConverter : IValueConverter
    {
        /// <summary>
        /// Konwerter
        /// </summary>
        /// <param name="value">Wartość w interfejsie</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca łańcuch zależnie od ciągly albo nie</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ElementTypeEnum eType;
            String result;

            // There is no null or type check, so null or a non-enum value throws before the
            // switch.
            eType = (ElementTypeEnum)value;
            switch (eType)
            {
                case ElementTypeEnum.CIAGLY:
                    result = CommonStrings.ElementTypeCIAGLY;
                    break;
                case ElementTypeEnum.NIECIAGLY:
                    result = CommonStrings.ElementTypeNIECIAGLY;
                    break;

                default:
                    result = String.Empty;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Konwerter z opisu na typ elementu
        /// </summary>
        /// <param name="value">Wartość w interfejsie</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca enuma zależnie od wyniku sprawdzenia</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any text not matching the two compared strings leaves NIECIAGLY as the result.
            ElementTypeEnum result = ElementTypeEnum.NIECIAGLY;

            // A null value throws here because ToString is called unguarded.
            if (value.ToString() == CommonStrings.ElementTypeNIECIAGLY)
            {
                result = ElementTypeEnum.NIECIAGLY;
            }
            else
            {
                // CIAGLY is returned only when the text equals ElementTypeCIAGLY, so the text
                // produced by Convert for CIAGLY round-trips to CIAGLY.
                if (value.ToString() == CommonStrings.ElementTypeCIAGLY)
                {
                    result = ElementTypeEnum.CIAGLY;
                }
            }

            return result;
        }
    }
}
