using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using BIMCommonUtils.Texts;

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Valid when the text reads (through Converter, if set) as a number within [MinValue, MaxValue],
    /// or is empty when IsNullable. The limits may be numbers or bindings whose Source holds them.
    /// </summary>
    public class ToStringConvertibleValidationRule : ValidationRule
    {
        public string UnitStringKeyName { get; set; }

        public bool IsNullable { get; set; }

        /// <summary>
        /// Power of the unit (1 length, 2 area).
        /// </summary>
        public int DegreeOfUnit { get; set; } = 1;

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        public IValueConverter Converter { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null || value.ToString().Trim().Length == 0)
            {
                return IsNullable ? ValidationResult.ValidResult : new ValidationResult(false, ValidationMessages.ValueRequired);
            }
            object converted = Converter == null ? value : Converter.ConvertBack(value, typeof(double), null, cultureInfo);
            double number = ValueConversionUtils.ParseValue(converted, cultureInfo ?? CultureInfo.CurrentCulture);
            if (double.IsNaN(number))
            {
                return new ValidationResult(false, ValidationMessages.ValueNotNumber);
            }
            double min = GetLimit(MinValue, double.MinValue);
            double max = GetLimit(MaxValue, double.MaxValue);
            if (ValueConversionUtils.ComplexLt(number, min) || ValueConversionUtils.ComplexGt(number, max))
            {
                return new ValidationResult(false, string.Format(ValidationMessages.ValueOutOfRange, min, max));
            }
            return ValidationResult.ValidResult;
        }

        static double GetLimit(object limit, double none)
        {
            Binding binding = limit as Binding;
            object source = binding != null ? binding.Source : limit;
            return source == null ? none : Convert.ToDouble(source, CultureInfo.InvariantCulture);
        }
    }
}
