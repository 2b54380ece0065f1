using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using System;
using System.Windows.Data;

namespace BaseConnectionModule.Converters
{
    /// <summary>
    /// Konwerter rodzaju pracy łącznika
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class ConnectorWorkTypeConverter : IValueConverter
    {
        /// <summary>
        /// Konwerter
        /// </summary>
        /// <param name="value">Wartość w interfejsie</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca opis rodzaju pracy łącznika</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ConnectorWorkTypeEnum enumType;
            String result;

            // Null is passed through unchanged rather than turned into an empty string, unlike the
            // shape converter.
            if(value != null)
            {
                // This direct cast throws InvalidCastException if the binding delivers anything
                // other than a boxed ConnectorWorkTypeEnum.
                enumType = (ConnectorWorkTypeEnum)value;
                switch (enumType)
                {
                    case ConnectorWorkTypeEnum.DWUCIETE:
                        result = CommonStrings.ConnectorWorkTypeDwuciete;
                        break;
                    case ConnectorWorkTypeEnum.JEDNOCIETE:
                        result = CommonStrings.ConnectorWorkTypeJednociete;
                        break;

                    // A member without a case yields an empty string, which ConvertBack cannot map
                    // back.
                    default:
                        result = String.Empty;
                        break;
                }
            }
            else
            {
                return value;
            }


            return result;
        }

        /// <summary>
        /// Konwerter z opisu na rodzaj pracy łącznika
        /// </summary>
        /// <param name="value">Wartość w interfejsie</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca rodzaj pracy łącznika</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unrecognised text, including an empty string, becomes JEDNOCIETE.
            ConnectorWorkTypeEnum enumType = ConnectorWorkTypeEnum.JEDNOCIETE;

            // A null value throws NullReferenceException here because ToString is called without a
            // check.
            if (value.ToString() == CommonStrings.ConnectorWorkTypeDwuciete)
            {
                enumType = ConnectorWorkTypeEnum.DWUCIETE;
            }
            else if (value.ToString() == CommonStrings.ConnectorWorkTypeJednociete)
            {
                enumType = ConnectorWorkTypeEnum.JEDNOCIETE;
            }


            return enumType;
        }
    }
}
