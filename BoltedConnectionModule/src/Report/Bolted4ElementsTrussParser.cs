/*
 * Builds the report for a bolted four-element truss connection by choosing which named report
 * sections to drop. PrepareConditions runs the base logic first, then queues sections for each
 * connection from the general connector data. PrepareElementConditions passes bolt results and
 * truss-element results to AddVerificationRule. Both methods write to the inherited
 * toRemoveSections list, so entries accumulate across them.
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
using TrussConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Connectors;

namespace BoltedConnectionModule.Report
{
    public class Bolted4ElementsTrussParser : CommonConnectionWebParser
    {
        public Bolted4ElementsTrussParser(ConnectionData connectionData, System.IO.Stream reportStream, string destinationFolder) : base(connectionData, reportStream, destinationFolder) {}

        protected override void PrepareConditions()
        {
            base.PrepareConditions();

            // Other ConnectionGeneral types give null here and leave only the base conditions in
            // place.
            ConnectorGeneralProxy connectorProxy = _connectionData.ConnectionGeneral as ConnectorGeneralProxy;
            if (connectorProxy == null) return;

            // Section names are one-based: entry 0 maps to the connection1 prefix, giving for
            // example connection1Connection_cam.
            for (int i = 0; i < connectorProxy.GeneralCollection.Count; i++)
            {
                if (ValueConversionUtils.ComplexEq(connectorProxy.GeneralCollection[i].N1.Value, 1.0))
                {
                    toRemoveSections.Add("connection" + (i + 1).ToString() + "Connection_cam");
                }

                // The N1 and N2 checks are independent, so one connection can lose both its _cam
                // and _rb sections.
                if (ValueConversionUtils.ComplexEq(connectorProxy.GeneralCollection[i].N2.Value, 1.0))
                {
                    toRemoveSections.Add("connection" + (i + 1).ToString() + "Connection_rb");
                }
            }
        }

        protected override void PrepareElementConditions()
        {
            // The as-cast to GeneralResults is dereferenced without a check, so Results has to be
            // that type. Only a BoltedCommonResultsProxy in Common produces the bolt rules.
            BoltedCommonResultsProxy boltedResults = (_connectionData.Results as GeneralResults).Common as BoltedCommonResultsProxy;

            if (boltedResults != null)
            {
                // Uses indexes 0 to 2, so resultsCollection needs at least three entries. Entry k
                // pairs with resultsCam(2k+1) and resultsCam(2k+2).
                base.AddVerificationRule(toRemoveSections, boltedResults.resultsCollection[0].ObciazeniePodKatemDoWlokien, "resultsCam1", "resultsCam2");
                base.AddVerificationRule(toRemoveSections, boltedResults.resultsCollection[1].ObciazeniePodKatemDoWlokien, "resultsCam3", "resultsCam4");
                base.AddVerificationRule(toRemoveSections, boltedResults.resultsCollection[2].ObciazeniePodKatemDoWlokien, "resultsCam5", "resultsCam6");
                // The same three entries drive a second set; for example, entry 1 maps to
                // resultsRet3 and resultsRet4.
                base.AddVerificationRule(toRemoveSections, boltedResults.resultsCollection[0].ObciazenieWzdlozWlokien, "resultsRet1", "resultsRet2");
                base.AddVerificationRule(toRemoveSections, boltedResults.resultsCollection[1].ObciazenieWzdlozWlokien, "resultsRet3","resultsRet4");
                base.AddVerificationRule(toRemoveSections, boltedResults.resultsCollection[2].ObciazenieWzdlozWlokien, "resultsRet5", "resultsRet6");
            }

            BoltedFourElementTrussResultsProxy resultsProxy = (_connectionData.Results as GeneralResults).Element1 as BoltedFourElementTrussResultsProxy;

            if (resultsProxy != null)
            {
                // Each element passes the shared trussResults name plus its own pair, with element
                // n using cam(2n-1) and cam(2n).
                base.AddVerificationRule(toRemoveSections, resultsProxy.Element1Results.stretchCapacityResult.Result, "trussResults", "cam1", "cam2");
                base.AddVerificationRule(toRemoveSections, resultsProxy.Element2Results.stretchCapacityResult.Result, "trussResults", "cam3", "cam4");
                base.AddVerificationRule(toRemoveSections, resultsProxy.Element3Results.stretchCapacityResult.Result, "trussResults", "cam5", "cam6");
                base.AddVerificationRule(toRemoveSections, resultsProxy.Element4Results.stretchCapacityResult.Result, "trussResults", "cam7", "cam8");
            }
        }
    }
}
