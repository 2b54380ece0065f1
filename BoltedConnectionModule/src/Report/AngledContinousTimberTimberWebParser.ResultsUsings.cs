/*
 * A connection web parser whose PrepareConditions only calls the CommonConnectionWebParser
 * version. Its report conditions therefore come entirely from that base class.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    public class AngledContinousTimberTimberWebParser : CommonConnectionWebParser
    {
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
    }
}
