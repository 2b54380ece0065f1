using System.Globalization;
using System.Windows.Controls;
using BIMCommonUtils.Texts;

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Valid when the value is larger than BottomValue (or equal, with AcceptEqual).
    /// </summary>
    public class GtValueValidationRule : BIMCommonValidationRule
    {
        /// <summary>
        /// The default lower limit lets every number pass until BottomValue is set.
        /// </summary>
        public double BottomValue { get; set; } = double.MinValue;

        public bool AcceptEqual { get; set; }

        public string ErrorMessage { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number = GetValueFromObject(value, cultureInfo);
            if (double.IsNaN(number))
            {
                return new ValidationResult(false, ValidationMessages.ValueNotNumber);
            }
            // Both branches use the tolerant comparison. With BottomValue 0, the value 1e-7 counts
            // as equal to 0, so it passes only with AcceptEqual.
            bool valid = AcceptEqual
                ? !ValueConversionUtils.ComplexLt(number, BottomValue)
                : ValueConversionUtils.ComplexGt(number, BottomValue);
            return valid
                ? ValidationResult.ValidResult
                : Invalid(ErrorMessage, AcceptEqual ? ValidationMessages.ValueLargerOrEqual : ValidationMessages.ValueLarger, Display(BottomValue));
        }
    }
}
