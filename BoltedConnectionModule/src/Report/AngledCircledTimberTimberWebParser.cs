/*
 * Report parser for one bolted timber-to-timber connection type, built on
 * CommonConnectionWebParser with no behaviour of its own.
 */
using System.IO;
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;

namespace BoltedConnectionModule.Report
{
    public class AngledCircledTimberTimberWebParser : CommonConnectionWebParser
    {
        public AngledCircledTimberTimberWebParser(ConnectionData connectionData, System.IO.Stream reportStream, string applicationTempFolder): base(connectionData, reportStream, applicationTempFolder) {}

        /// <summary>
        /// Adds no conditions beyond the base, so the sections to drop are decided entirely by the
        /// inherited logic.
        /// </summary>
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
    }
}
