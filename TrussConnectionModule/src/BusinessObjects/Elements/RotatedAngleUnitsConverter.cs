/*
 * Shows an angle as its supplement. Convert maps a radian value x to π − x before the base unit
 * conversion, and ConvertBack undoes the base conversion and then takes π minus the result, so the
 * two reverse each other.
 */
using System;
using System.Globalization;
using BIMCommonUtils.Converters.Units;

namespace TrussConnectionModule.BusinessObjects.Elements
{
    public class RotatedAngleUnitsConverter : UnitsConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A stored π/3 is handed to the base converter as 2π/3.
            var angle = Math.PI - (double)value;
            return base.Convert(angle, targetType, parameter, culture);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double rotatedAngle = (double)base.ConvertBack(value, targetType, parameter, culture);
            return rotatedAngle = Math.PI - rotatedAngle;
        }
    }
}
