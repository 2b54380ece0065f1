using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Reads the unit catalogue and converts values between the internal unit of a group and a
    /// unit definition (value shown = internal value * factor, rounded to precision decimals).
    /// </summary>
    public static class UnitsHelper
    {
        const string CatalogueResource = "BIMCommonUtils.Converters.Units.Units.xml";

        static XElement catalogue;

        static XElement Catalogue
        {
            get
            {
                if (catalogue == null)
                {
                    using (var stream = typeof(UnitsHelper).Assembly.GetManifestResourceStream(CatalogueResource))
                    {
                        catalogue = XElement.Load(stream);
                    }
                }
                return catalogue;
            }
        }

        /// <summary>
        /// Default unit of the group; with copy set a detached copy of the definition is returned.
        /// </summary>
        public static XElement GetDefaultUnit(GroupsEnum group, bool copy)
        {
            XElement groupElement = Catalogue.Elements("Group").First(g => (string)g.Attribute("name") == group.ToString());
            XElement unit = groupElement.Elements("Unit").FirstOrDefault(u => (bool?)u.Attribute("default") == true)
                            ?? groupElement.Elements("Unit").First();
            return copy ? new XElement(unit) : unit;
        }

        /// <summary>
        /// Unit of the catalogue with the given name, or null.
        /// </summary>
        public static XElement GetUnit(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return Catalogue.Descendants("Unit").FirstOrDefault(u => (string)u.Attribute(UnitAttributes.name.ToString()) == name);
        }

        /// <summary>
        /// Catalogue unit with the name of the given definition (e.g. one read back from saved settings), or null.
        /// </summary>
        public static XElement GetUnit(XElement unit)
        {
            return unit == null ? null : GetUnit((string)unit.Attribute(UnitAttributes.name.ToString()));
        }

        /// <summary>
        /// Internal value converted into the unit and formatted with its precision.
        /// </summary>
        public static string GetDisplay(double value, XElement unit)
        {
            return (value * GetFactor(unit)).ToString("F" + GetPrecision(unit), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// As GetDisplay, followed by the short name of the unit.
        /// </summary>
        public static string GetDisplayWithUnit(double value, XElement unit)
        {
            string shortName = unit == null ? null : (string)unit.Attribute(UnitAttributes.shortName.ToString());
            string display = GetDisplay(value, unit);
            return string.IsNullOrEmpty(shortName) ? display : display + " " + shortName;
        }

        /// <summary>
        /// Text in the given unit converted to the internal unit; NaN when the text is no number.
        /// </summary>
        public static double GetValue(string text, XElement unit, CultureInfo culture)
        {
            return ValueConversionUtils.ParseValue(text, culture) / GetFactor(unit);
        }

        /// <summary>
        /// Acute angle (0..PI/2) between the two lines of an angle given in radians.
        /// </summary>
        public static double GetSharpAngle(double angle)
        {
            double sharp = Math.Abs(angle) % Math.PI;
            return sharp > Math.PI / 2 ? Math.PI - sharp : sharp;
        }

        internal static double GetFactor(XElement unit)
        {
            XAttribute factor = unit == null ? null : unit.Attribute(UnitAttributes.factor.ToString());
            return factor == null ? 1d : double.Parse(factor.Value, CultureInfo.InvariantCulture);
        }

        internal static int GetPrecision(XElement unit)
        {
            XAttribute precision = unit == null ? null : unit.Attribute(UnitAttributes.precision.ToString());
            return precision == null ? 2 : int.Parse(precision.Value, CultureInfo.InvariantCulture);
        }
    }
}
