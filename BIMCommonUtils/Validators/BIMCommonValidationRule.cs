using System.Globalization;
using System.Windows.Controls;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Base of the unit-aware rules. Text is read in the display unit of UnitDefinitionGroupName
    /// (looked up in Settings, an IAbstractSettings) and converted to the internal unit; a value
    /// that already is a number (a converted proposed value) is taken as internal.
    /// </summary>
    public abstract class BIMCommonValidationRule : ValidationRule
    {
        public string UnitDefinitionGroupName { get; set; } = "";

        public object Settings { get; set; }

        protected double GetValueFromObject(object value, CultureInfo cultureInfo)
        {
            if (value is string)
            {
                return UnitsHelper.GetValue((string)value, GetDisplayUnit(), cultureInfo ?? CultureInfo.CurrentCulture);
            }
            return ValueConversionUtils.ParseValue(value, cultureInfo ?? CultureInfo.CurrentCulture);
        }

        internal XElement GetDisplayUnit()
        {
            var settings = Settings as IAbstractSettings;
            if (settings == null || string.IsNullOrEmpty(UnitDefinitionGroupName) || settings.ListOfProperties == null
                || !settings.ListOfProperties.ContainsKey(UnitDefinitionGroupName))
            {
                return null;
            }
            return settings.ListOfProperties[UnitDefinitionGroupName];
        }

        /// <summary>
        /// Internal value as shown in the display unit; plain when no unit is known.
        /// </summary>
        internal string Display(double value)
        {
            XElement unit = GetDisplayUnit();
            return unit == null ? value.ToString(CultureInfo.CurrentCulture) : UnitsHelper.GetDisplay(value, unit);
        }

        /// <summary>
        /// The message, with {0} and {1} filled by the given limits when it holds them.
        /// </summary>
        internal static ValidationResult Invalid(string message, string fallback, params object[] limits)
        {
            string text = string.IsNullOrEmpty(message) ? fallback : message;
            try
            {
                text = string.Format(text, limits);
            }
            catch (System.FormatException)
            {
            }
            return new ValidationResult(false, text);
        }
    }
}
