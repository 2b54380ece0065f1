/*
 * A pass-through WPF value converter: both directions hand back the incoming value unchanged and
 * ignore target type, parameter and culture.
 */
using System;
using System.Windows.Data;

namespace WoodConnections.Converters
{
    /// <summary>
    /// Declaring object to object tells binding tools that no type change happens.
    /// </summary>
    [ValueConversion(typeof(object), typeof(object))]
    public class DummyConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
