/*
 * Turns wood material enum values, arrays of them or their member names into localized display
 * texts from the Strings resources for WPF bindings, and turns such texts back into member names.
 * The nested ConvertValue class holds the two static mappings: Convert goes through
 * GetMaterialAsString and ConvertBack through SetMaterialAsString. Input that no mapping accepts
 * is handed back unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BaseConnectionModule.Enums;
using WoodConnections.Resources;

namespace WoodConnections.Converters
{
    /// <summary>
    /// WoodMaterialConverter
    /// </summary>
    [ValueConversion(typeof(object), typeof(object))]
    public class WoodMaterialConverter : IValueConverter
    {
        /// <summary>
        /// Class to Convert Values
        /// </summary>
        public class ConvertValue
        {
            /// <summary>
            /// Converts value for wood material
            /// </summary>
            /// <param name="enumValue">Value to convert</param>
            /// <returns>Converted values</returns>
            public static string GetMaterialAsString(WoodMaterialThermEnum enumValue)
            {
                // Each of the six named members maps to its own resource string, so the label
                // follows the current UI culture.
                switch (enumValue)
                {
                    case WoodMaterialThermEnum.C:
                        return Strings.WoodMaterialThermEnum_C;
                    case WoodMaterialThermEnum.D:
                        return Strings.WoodMaterialThermEnum_D;
                    case WoodMaterialThermEnum.G:
                        return Strings.WoodMaterialThermEnum_G;
                    case WoodMaterialThermEnum.Q:
                        return Strings.WoodMaterialThermEnum_Q;
                    case WoodMaterialThermEnum.S:
                        return Strings.WoodMaterialThermEnum_S;
                    case WoodMaterialThermEnum.T:
                        return Strings.WoodMaterialThermEnum_T;
                    default:
                        // Any value outside those six, such as an integer cast to the enum, gets
                        // this fixed literal, which is not a resource and so does not change with
                        // the language; ConvertBack does not map it back.
                        return "No material";
                }
            }

            /// <summary>
            /// Sets and Converts material as string
            /// </summary>
            /// <param name="stringValue">Value to convert</param>
            /// <returns>Converted values</returns>
            public static string SetMaterialAsString(string stringValue)
            {
                // Exact, case-sensitive comparisons against the current resource texts, tried in
                // order, and the first match wins; a null argument would throw here, and
                // ConvertBack only passes non-null strings.
                if (stringValue.ToString() == Strings.WoodMaterialThermEnum_C)
                {
                    return WoodMaterialThermEnum.C.ToString();
                }
                if (stringValue.ToString() == Strings.WoodMaterialThermEnum_D)
                {
                    return WoodMaterialThermEnum.D.ToString();
                }
                if (stringValue.ToString() == Strings.WoodMaterialThermEnum_G)
                {
                    return WoodMaterialThermEnum.G.ToString();
                }
                if (stringValue.ToString() == Strings.WoodMaterialThermEnum_Q)
                {
                    return WoodMaterialThermEnum.Q.ToString();
                }
                if (stringValue.ToString() == Strings.WoodMaterialThermEnum_S)
                {
                    return WoodMaterialThermEnum.S.ToString();
                }
                if (stringValue.ToString() == Strings.WoodMaterialThermEnum_T)
                {
                    return WoodMaterialThermEnum.T.ToString();
                }

                // Null means the text matched no label, and ConvertBack uses it to return its
                // original value.
                return null;
            }
        }

        /// <summary>
        /// The Convert method
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">Target type to convert</param>
        /// <param name="parameter">The parameters to convert</param>
        /// <param name="culture">Culture information</param>
        /// <returns>Converted values</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The `as` casts test the input in order: enum array, then a single enum, then a
            // string; a null value fails all three and falls through to the end.
            WoodMaterialThermEnum[] _types2convert = value as WoodMaterialThermEnum[];
            if (_types2convert != null)
            {
                // The output array has the same length and order as the input, so an empty array
                // yields an empty string array.
                string[] _convertedTypes = new string[_types2convert.Length];
                for (int _i2convert = 0; _i2convert < _types2convert.Length; _i2convert++)
                {
                    _convertedTypes[_i2convert] = WoodMaterialConverter.ConvertValue.GetMaterialAsString(_types2convert[_i2convert]);
                }
                return _convertedTypes;
            }
            else if (value is WoodMaterialThermEnum)
            {
                WoodMaterialThermEnum enumValue = (WoodMaterialThermEnum)value;
                return WoodMaterialConverter.ConvertValue.GetMaterialAsString(enumValue);
            }
            else
            {
                string stringValue = value as string;

                if (stringValue != null)
                {
                    // IsDefined matches member names case-sensitively: "C" becomes its label,
                    // while "c" or an unknown name is returned as it came.
                    if (Enum.IsDefined(typeof(WoodMaterialThermEnum), stringValue))
                    {
                        WoodMaterialThermEnum thermEnum = (WoodMaterialThermEnum)Enum.Parse(typeof(WoodMaterialThermEnum), stringValue, true);
                        return WoodMaterialConverter.ConvertValue.GetMaterialAsString(thermEnum);
                    }
                }
            }

            // Reached for unmatched strings, null and any other type.
            return value;
        }
        /// <summary>
        /// The ConvertBack method
        /// </summary>
        /// <param name="value">Value to convert back</param>
        /// <param name="targetType">Type to convert back</param>
        /// <param name="parameter">The parameters to convert back</param>
        /// <param name="culture">culture information</param>
        /// <returns>The converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string stringValue = value as string;

            if (stringValue != null)
            {
                // A matched label yields the member name, e.g. the label of C gives "C", which
                // Convert's string branch turns back into the same label.
                stringValue = (string)WoodMaterialConverter.ConvertValue.SetMaterialAsString(stringValue);
                if (stringValue != null)
                {
                    return stringValue;
                }
            }
            // Strings that match no label and non-string values pass through untouched.
            return value;
        }
    }
}
