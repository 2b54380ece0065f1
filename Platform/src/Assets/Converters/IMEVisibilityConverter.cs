/*
 * Maps a bound string to a WPF Visibility: Collapsed when the text contains "native", Visible
 * otherwise, null included. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Platform.Assets.Converters
{
    class IMEVisibilityConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A bound value that is not a string throws InvalidCastException here. A null value
            // passes through and gives Visible.
            var ret = (string)value;
            if (ret != null && ret.Contains("native"))
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
