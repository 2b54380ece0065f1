using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Platform.Assets.Converters
{
    internal class DoubleToDiskSpaceStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts size of disk space in bytes double value into a readable string value where its value changes 
        /// depending on it's value. For example if value is 1024 then it is formatted into a 1 KB string representaion.
        /// </summary>
        /// <param name="value">double value with disk space usag in bytes</param>
        /// <param name="targetType">Target type, usualy string</param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Readable form of disk space usage</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be a boxed double. A boxed int or long makes this unboxing cast throw.
            double diskUsage = (double)value;

            double mBytes = diskUsage / 1048576; // dzielnik 1 megabajta
            double kBytes = diskUsage / 1024; // dzielnik 1 kilobajta

            // Switches to MB from 0.01 MB (10,485.76 bytes) upward. For example, 5,000 bytes gives
            // "4.88 KB" and 2,097,152 gives "2.00 MB". Formatting uses the current thread culture,
            // not the culture argument.
            string result = (Math.Abs(mBytes) >= 0.01) ? string.Format("{0:0.00} MB", mBytes) : string.Format("{0:0.00} KB", kBytes);

            return result;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double doubleResult = 0;

            string stringValue = (string)value;

            // Drops the last three characters (" KB" or " MB") and parses the rest with the
            // current culture. A failed parse leaves 0. For example, "1.50 MB" becomes 1.5 × 1024
            // × 1024 = 1,572,864.
            Double.TryParse(stringValue.Substring(0, stringValue.Length - 3), out doubleResult);

            doubleResult *= 1024;

            if (stringValue.Contains('M'))
            {
                doubleResult *= 1024;
            }
            return doubleResult;
        }
    }
}
