using BaseConnectionModule.Enums;
using BoltedConnectionModule.Resources;
using System;
using System.Windows.Data;

namespace BoltedConnectionModule.BusinessObjects
{
    [ValueConversion(typeof(object), typeof(string))]
    public class BoltedConnectionShapeConverter : IValueConverter
    {
        public object Convert(object value,
            Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Any value that is not a ConnectionShapeEnum, including null, is shown as the
            // complex-shape text.
            if (!(value is ConnectionShapeEnum))
                return Strings.BoltedConnectionTypeEnumZAKLUKOSNE;
            switch ((ConnectionShapeEnum)value)
            {
                case ConnectionShapeEnum.ZAKL_PROSTE:
                    return Strings.BoltedConnectionTypeEnumZAKLPROSTE;
                case ConnectionShapeEnum.ZAKL_UKOSNE:
                    return Strings.BoltedConnectionTypeEnumZAKLUKOSNE;
                default:
                    // Enum values other than ZAKL_PROSTE fall back to the complex-shape text, so the
                    // display always gets a string.
                    return Strings.BoltedConnectionTypeEnumZAKLUKOSNE;
            }
        }

        public object ConvertBack(object value,
            Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Null or text matching neither resource string converts back to ZAKL_PROSTE, so Convert
            // and ConvertBack are not symmetric for unknown input.
            ConnectionShapeEnum result = ConnectionShapeEnum.ZAKL_PROSTE;
            if (value == null) return result;
            if (value.ToString() == Strings.BoltedConnectionTypeEnumZAKLPROSTE)
                result = ConnectionShapeEnum.ZAKL_PROSTE;
            else if (value.ToString() == Strings.BoltedConnectionTypeEnumZAKLUKOSNE)
                result = ConnectionShapeEnum.ZAKL_UKOSNE;
            return result;
        }
    }
}
