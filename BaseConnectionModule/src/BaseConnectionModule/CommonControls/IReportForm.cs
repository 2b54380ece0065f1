/*
 * Declares a form that shows a BaseConnection's report from either an in-memory FlowDocument or a
 * document path, with a flag for the short version.
 */
using BaseConnectionModule.BusinessObjects;
using System.Windows.Documents;

namespace BaseConnectionModule.CommonControls
{
    public interface IReportForm
    {
        void ShowReport(FlowDocument doc, BaseConnection connection, bool shortVersion);
        void ShowReport(string docPath, BaseConnection connection, bool shortVersion);
    }
}
