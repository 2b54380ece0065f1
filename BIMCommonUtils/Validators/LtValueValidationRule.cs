using System.Globalization;
using System.Windows.Controls;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Texts;

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Valid when the value is smaller than TopValue; the message shows TopValue in Unit.
    /// </summary>
    public class LtValueValidationRule : BIMCommonValidationRule
    {
        public double TopValue { get; set; } = double.MaxValue;

        public string Message { get; set; }

        public XElement Unit { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Text is read in the Unit set on this rule, not in the display unit from Settings.
            // That keeps reading and the message in the same unit.
            double number = value is string
                ? UnitsHelper.GetValue((string)value, Unit, cultureInfo ?? CultureInfo.CurrentCulture)
                : GetValueFromObject(value, cultureInfo);
            if (double.IsNaN(number))
            {
                return new ValidationResult(false, ValidationMessages.ValueNotNumber);
            }
            // The limit is strict even within tolerance. With TopValue 10, the value 9.9999999
            // counts as equal to 10 and is rejected.
            return ValueConversionUtils.ComplexLt(number, TopValue)
                ? ValidationResult.ValidResult
                : Invalid(Message, ValidationMessages.ValueSmaller, UnitsHelper.GetDisplayWithUnit(TopValue, Unit));
        }
    }
}
