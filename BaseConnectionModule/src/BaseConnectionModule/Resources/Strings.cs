using System;
using System.Globalization;

namespace BaseConnectionModule.Resources
{
    /// <summary>
    /// Fixed names shared by the business objects: report parameter suffixes and property names
    /// (each value is the name itself), and the format provider used for numbers shown in fixed form.
    /// </summary>
    public static class Strings
    {
        public static readonly IFormatProvider Default = CultureInfo.InvariantCulture;

        public const string Width = "Width";
        public const string Height = "Height";
        public const string Length = "Length";
        public const string YoC = "YoC";
        public const string WoodQualityClass = "WoodQualityClass";
        public const string Gamma = "Gamma";
        public const string N = "N";
    }
}
