/*
 * Converts values in the element-section unit with the analytical-resource flag off; both
 * directions pass their arguments unchanged to the base unit converter, so only the constructor
 * settings set it apart.
 */
using System;
using System.Text;
using BIMCommonUtils.Converters.Units;
using System.Globalization;
using BaseConnectionModule.Resources;

namespace BoltedConnectionModule.Controls.Angled
{
    public class TestConverter : UnitsConverter 
    {
        public TestConverter()
        {
            // These are set in the constructor, so they are in place before any Convert call.
            AnalyticalResource = false;
            UnitName = UnitNames.ElementSectionUnit;
        }

        public override object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return base.Convert(value, targetType, parameter, culture);
        }

        public override object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return base.ConvertBack(value, targetType, parameter, culture);
        }

    }
}
