/*
 * Internal contract for filling a report parser's parameters under a given parameter name.
 */
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.Slaves
{
    interface IWspLayout
    {
        void PrepareReportParameters(IParserParameters parser, string parameterName);
    }
}
