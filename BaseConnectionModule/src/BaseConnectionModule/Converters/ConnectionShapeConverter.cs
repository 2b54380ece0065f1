using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using System;
using System.Windows.Data;

namespace BaseConnectionModule.Converters
{
    /// <summary>
    /// Konwerter kształtu połączenia
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class ConnectionShapeConverter : IValueConverter
    {
        /// <summary>
        /// Zamienia kształt połączenia na opis
        /// </summary>
        /// <param name="value">Wartość zmiennej</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca opis kształtu albo pusty łańcuch</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String shapeResult = String.Empty;
            ConnectionShapeEnum shape;

            // Any value that is not a ConnectionShapeEnum, including null, skips the switch and
            // yields an empty string, so the bound field shows blank.
            if (value is ConnectionShapeEnum)
            {
                shape = (ConnectionShapeEnum)value;
                switch (shape)
                {
                    case ConnectionShapeEnum.ZAKL_PROSTE:
                        shapeResult = CommonStrings.ConnectionShapeEnumZAKLPROSTE;
                        break;
                    case ConnectionShapeEnum.ZAKL_UKOSNE:
                        shapeResult = CommonStrings.ConnectionShapeEnumZAKLUKOSNE;
                        break;

                    // An enum member without a case here also maps to an empty string; adding a
                    // shape needs a new resource and a case in both methods.
                    default:
                        shapeResult = String.Empty;
                        break;
                }
            }

            return shapeResult;
        }

        /// <summary>
        /// Zamienia opis na kształt połączenia
        /// </summary>
        /// <param name="value">Wartość zmiennej</param>
        /// <param name="targetType">Typ docelowy</param>
        /// <param name="parameter">Parametr</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Zwraca kształt połączenia</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Text matching neither resource string falls back to ZAKL_PROSTE, so unknown input is
            // silently stored as the first shape.
            ConnectionShapeEnum shapeNres = ConnectionShapeEnum.ZAKL_PROSTE;
            // Matching compares against the current localized resource text, so the displayed
            // strings must stay unique and unchanged between Convert and ConvertBack.
            if (value.ToString() == CommonStrings.ConnectionShapeEnumZAKLPROSTE)
            {
                shapeNres = ConnectionShapeEnum.ZAKL_PROSTE;
            }
            else if (value.ToString() == CommonStrings.ConnectionShapeEnumZAKLUKOSNE)
            {
                shapeNres = ConnectionShapeEnum.ZAKL_UKOSNE;
            }

            return shapeNres;
        }
    }
}
