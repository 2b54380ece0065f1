/*
 * Builds a ReportParser for a template named by the caller, whose PrepareTable hook does nothing,
 * so tables passed to it stay unchanged.
 */
using System.Windows;
using System.Windows.Documents;
using BaseConnectionModule.ReportEngine;

using BIMCommonUtils;
using System.Xml.Serialization;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.CommonControls
{
    public class TestReportParser : ReportParser
    {
        public TestReportParser(string templateName)
        {
            TemplateName = templateName;
        }

        public override void PrepareTable(Table table)
        {
        }
    }
}
