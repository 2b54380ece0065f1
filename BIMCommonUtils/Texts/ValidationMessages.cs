namespace BIMCommonUtils.Texts
{
    /// <summary>
    /// Messages of the validation rules; {0} and {1} take limits already shown in the display unit.
    /// </summary>
    public static class ValidationMessages
    {
        /// <summary>
        /// {0} is the lower limit, {1} the upper one.
        /// </summary>
        public static string ValueOutOfRange { get { return "The value must lie between {0} and {1}."; } }

        public static string ValueLargerOrEqual { get { return "The value must be larger than or equal to {0}."; } }

        public static string ValueLarger { get { return "The value must be larger than {0}."; } }

        public static string ValueSmaller { get { return "The value must be smaller than {0}."; } }

        /// <summary>
        /// {0} is a count, not a value in a unit.
        /// </summary>
        public static string ValueMinConnectors { get { return "At least {0} connectors are needed."; } }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        public static string ValueOfDimension { get { return "No value fits: the lower limit of this dimension exceeds the upper one."; } }

        public static string ValueNotNumber { get { return "The value must be a number."; } }

        public static string ValueRequired { get { return "A value is required."; } }

        /// <summary>
        /// {0} is the value that is not allowed.
        /// </summary>
        public static string ValueDifferent { get { return "The value must differ from {0}."; } }
    }
}
