namespace BIMCommonUtils.ReportingServices
{
    /// <summary>
    /// Sink of report parameters: values set by key.
    /// </summary>
    public interface IParserParameters
    {
        string this[string key] { get; set; }
    }

    public static class ParserParametersExtensions
    {
        public static void Add(this IParserParameters parser, string key, string value)
        {
            parser[key] = value;
        }
    }

    public static class BimCommonNames
    {
        public const string TIMBER_PLATES_SHAPE = "TimberPlatesShape";
    }
}
