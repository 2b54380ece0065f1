using System;
using System.Globalization;
using System.Windows.Data;
using System.Xml.Linq;

namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Converts an internal value to the unit chosen for UnitName and a display value back.
    /// The unit is taken from Settings (an IAbstractSettings) or, without settings, from the
    /// converter parameter when that is a unit definition; without a unit the value passes unchanged.
    /// </summary>
    public class UnitsConverter : IValueConverter
    {
        public string UnitName { get; set; }

        public bool AnalyticalResource { get; set; }

        public object Settings { get; set; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double internalValue = ValueConversionUtils.ParseValue(value, culture ?? CultureInfo.CurrentCulture);
            return internalValue * UnitsHelper.GetFactor(GetUnit(parameter));
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double displayValue = ValueConversionUtils.ParseValue(value, culture ?? CultureInfo.CurrentCulture);
            return displayValue / UnitsHelper.GetFactor(GetUnit(parameter));
        }

        XElement GetUnit(object parameter)
        {
            IAbstractSettings settings = Settings as IAbstractSettings;
            if (settings != null && UnitName != null && settings.ListOfProperties != null && settings.ListOfProperties.ContainsKey(UnitName))
            {
                return settings.ListOfProperties[UnitName];
            }
            return parameter as XElement;
        }
    }
}
