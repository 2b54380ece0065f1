using System.Globalization;
using System.Windows.Controls;
using BIMCommonUtils.Texts;

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Valid when the value differs from ValueToCompare (the count of the other member) by at
    /// most one, so the members of the connection can alternate.
    /// </summary>
    public class DifferenceValidationRule : BIMCommonValidationRule
    {
        public double ValueToCompare { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number = GetValueFromObject(value, cultureInfo);
            if (double.IsNaN(number))
            {
                return new ValidationResult(false, ValidationMessages.ValueNotNumber);
            }
            return ValueConversionUtils.ComplexGt(System.Math.Abs(number - ValueToCompare), 1d)
                ? Invalid(null, ValidationMessages.ValueOutOfRange, Display(ValueToCompare - 1), Display(ValueToCompare + 1))
                : ValidationResult.ValidResult;
        }
    }
}
