/*
 * Report parser for another bolted timber-to-timber connection type, which passes its construction
 * arguments straight to CommonConnectionWebParser.
 */
using System.IO;
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BoltedConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.Report
{
    public class AngledTimberTimberWebParser : CommonConnectionWebParser
    {
        public AngledTimberTimberWebParser(ConnectionData connectionData, System.IO.Stream reportStream, string applicationTempFolder): base(connectionData, reportStream, applicationTempFolder) {}

        /// <summary>
        /// Only delegates to the base, so this report keeps exactly the section conditions that the
        /// common parser sets up.
        /// </summary>
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
    }
}
