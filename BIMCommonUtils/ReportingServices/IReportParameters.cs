namespace BIMCommonUtils.ReportingServices
{
    /// <summary>
    /// An object that writes its values into a report.
    /// </summary>
    public interface IReportParameters
    {
        void PrepareReportParameters(IParserParameters parser, string paramer);
    }
}
