using System.Globalization;
using System.Windows.Controls;
using BIMCommonUtils.Texts;

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Valid when the value (in the internal unit) lies in [MinimumValue, MaximumValue]. The
    /// message shows the limits in the display unit, or DisplayMinimumValue / DisplayMaximumValue
    /// when those are set.
    /// </summary>
    public class RangeValidationRule : BIMCommonValidationRule
    {
        /// <summary>
        /// Binding source for column headers that show a unit ("{0}" is the header text).
        /// </summary>
        public static string UnitString { get; set; } = "{0}";

        public double MinimumValue { get; set; } = double.MinValue;

        public double MaximumValue { get; set; } = double.MaxValue;

        public double DisplayMinimumValue { get; set; } = double.NaN;

        public double DisplayMaximumValue { get; set; } = double.NaN;

        public string ErrorMessage { get; set; }

        public bool Enabled { get; set; } = true;

        public string ValidationTargetParameterName { get; set; }

        public void SetUpValidation(string unitGroup, double min, double max)
        {
            UnitDefinitionGroupName = unitGroup;
            MinimumValue = min;
            MaximumValue = max;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (!Enabled)
            {
                return ValidationResult.ValidResult;
            }
            double number = GetValueFromObject(value, cultureInfo);
            if (double.IsNaN(number))
            {
                return new ValidationResult(false, ValidationMessages.ValueNotNumber);
            }
            if (ValueConversionUtils.ComplexLt(number, MinimumValue) || ValueConversionUtils.ComplexGt(number, MaximumValue))
            {
                return Invalid(ErrorMessage, ValidationMessages.ValueOutOfRange,
                    Display(double.IsNaN(DisplayMinimumValue) ? MinimumValue : DisplayMinimumValue),
                    Display(double.IsNaN(DisplayMaximumValue) ? MaximumValue : DisplayMaximumValue));
            }
            return ValidationResult.ValidResult;
        }
    }
}
