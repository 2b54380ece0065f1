/*
 * Turns timber plate material values into localized display text for bindings, and turns display
 * text back into the material's enum name. Convert accepts a single enum value, an array of them,
 * or a string naming an enum member. The nested ConvertValue class holds the two mappings, so both
 * directions use the same resource strings. Input that matches no case passes through unchanged.
 */
namespace WoodConnections.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using BaseConnectionModule.Enums;
    using WoodConnections.Resources;

    [ValueConversion(typeof(object), typeof(object))]
    public class TimberPlatesMaterialConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TimberMaterialEnum)
            {
                var timberMaterial = (TimberMaterialEnum)value;
                return TimberPlatesMaterialConverter.ConvertValue.GetMaterialAsString(timberMaterial);
            }

            // Each element is mapped in order, so an empty array gives an empty string array.
            if (value as TimberMaterialEnum[] != null)
            {
                var material = (TimberMaterialEnum[])value;

                var result = new string[material.Length];
                for (var i = 0; i < material.Length; i++)
                {
                    result[i] = (string)TimberPlatesMaterialConverter.ConvertValue.GetMaterialAsString(material[i]);
                }
                return result;
            }

            var stringValue = value as string;
            // With a string, IsDefined matches names case-sensitively, so "OSB" is converted while
            // "osb" falls through unchanged even though Parse would accept it.
            if (stringValue != null && Enum.IsDefined(typeof(TimberMaterialEnum), stringValue))
            {
                var materialValue = (TimberMaterialEnum)Enum.Parse(typeof(TimberMaterialEnum), stringValue, true);
                return TimberPlatesMaterialConverter.ConvertValue.GetMaterialAsString(materialValue);
            }

            // Null and any other type reach here and are returned as given.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack yields the enum member's name as a string, not an enum value.
            var result = value as string;
            if (result != null)
            {
                result = (string) TimberPlatesMaterialConverter.ConvertValue.SetMaterialAsString(result);
            }

            // SetMaterialAsString returns null for unknown text, so unrecognized display strings
            // and non-string values come back unchanged.
            return result ?? value;
        }

        /// <summary>
        /// Static lookup pair shared by Convert and ConvertBack; the two methods must list the same
        /// members to round-trip.
        /// </summary>
        public class ConvertValue
        {
            /// <summary>
            /// An enum value without a case here, such as one added later, maps to an empty string.
            /// </summary>
            public static string GetMaterialAsString(TimberMaterialEnum enumValue)
            {
                switch (enumValue)
                {
                    case TimberMaterialEnum.LVL:
                        return (string)Strings.TimberPlatesMaterialEnum_LVL;
                    case TimberMaterialEnum.plywood:
                        return (string)Strings.TimberPlatesMaterialEnum_plywood;
                    case TimberMaterialEnum.OSB:
                        return (string)Strings.TimberPlatesMaterialEnum_OSB;
                    case TimberMaterialEnum.particleboard:
                        return (string)Strings.TimberPlatesMaterialEnum_particleboard;
                    case TimberMaterialEnum.MBH:
                        return (string)Strings.TimberPlatesMaterialEnum_MBH;
                    case TimberMaterialEnum.HB:
                        return (string)Strings.TimberPlatesMaterialEnum_HB;
                    case TimberMaterialEnum.MDF:
                        return Strings.TimberPlatesMaterialEnum_MDF;
                    default:
                        return string.Empty;
                }
            }
            /// <summary>
            /// Compares ordinally against the resource text for the current UI culture, so only the
            /// exact localized wording matches; the first matching branch wins if two resources
            /// share text.
            /// </summary>
            public static string SetMaterialAsString(string stringValue)
            {
                if (stringValue.ToString() == (string)Strings.TimberPlatesMaterialEnum_LVL)
                {
                    return TimberMaterialEnum.LVL.ToString();
                }
                if (stringValue.ToString() == (string)Strings.TimberPlatesMaterialEnum_plywood)
                {
                    return TimberMaterialEnum.plywood.ToString();
                }
                if (stringValue.ToString() == (string)Strings.TimberPlatesMaterialEnum_OSB)
                {
                    return TimberMaterialEnum.OSB.ToString();
                }
                if (stringValue.ToString() == (string)Strings.TimberPlatesMaterialEnum_particleboard)
                {
                    return TimberMaterialEnum.particleboard.ToString();
                }
                if (stringValue.ToString() == (string)Strings.TimberPlatesMaterialEnum_MBH)
                {
                    return TimberMaterialEnum.MBH.ToString();
                }
                if (stringValue.ToString() == (string)Strings.TimberPlatesMaterialEnum_HB)
                {
                    return TimberMaterialEnum.HB.ToString();
                }
                if (stringValue.ToString() == Strings.TimberPlatesMaterialEnum_MDF)
                {
                    return TimberMaterialEnum.MDF.ToString();
                }
                // Null tells ConvertBack that no material matched.
                return null;
            }

        }
    }
}
