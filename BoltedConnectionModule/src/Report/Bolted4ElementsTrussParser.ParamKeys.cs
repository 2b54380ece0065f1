/*
 * Builds the section-removal conditions for a bolted four-element truss connection report on top
 * of the base web parser. PrepareConditions adds parameter sections keyed by element position to
 * the shared toRemoveSections collection based on connector general data. PrepareElementConditions
 * then passes common and per-element result values, each with a set of section keys, to
 * AddVerificationRule, also against toRemoveSections.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.ReportEngine;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.Report
{
    public class Bolted4ElementsTrussParser : CommonConnectionWebParser
    {
        protected override void PrepareConditions()
        {
            // The inherited conditions run first; this override only appends keys to
            // toRemoveSections afterwards.
            base.PrepareConditions();

            var bearingConnection = _connectionData.ConnectionGeneral as ConnectorGeneralProxy;
            // When the general data is not a ConnectorGeneralProxy, no parameter sections are
            // added.
            if (bearingConnection == null)
            {
                return;
            }

            // Position i maps to key "s" + (i + 1) + "_param", so i = 0 gives "s1_param" and i = 2
            // gives "s3_param".
            for (int i = 0; i < bearingConnection.GeneralCollection.Count; i++)
            {
                if (ValueConversionUtils.ComplexEq(bearingConnection.GeneralCollection[i].N1.Value, 1d))
                {
                    toRemoveSections.Add("s" + (i + 1) + "_param");
                }
                // If both N1 and N2 equal 1, the same key is added twice.
                if (ValueConversionUtils.ComplexEq(bearingConnection.GeneralCollection[i].N2.Value, 1d))
                {
                    toRemoveSections.Add("s" + (i + 1) + "_param");
                }
            }
        }

        protected override void PrepareElementConditions()
        {
            // Each of the six calls reads a fixed index 0, 1 or 2, so resultsCollection must hold
            // at least three entries.
            var Connection = _connectionData.Results.Common as BoltedCommonResultsProxy;
            if (Connection != null)
            {
                AddVerificationRule(this.toRemoveSections, Connection.resultsCollection[0].ObciazeniePodKatemDoWlokien, "max_59_0", "max_50_10");
                AddVerificationRule(this.toRemoveSections, Connection.resultsCollection[1].ObciazeniePodKatemDoWlokien, "s4_paramw1_max", "s5_paramw1_max");
                AddVerificationRule(this.toRemoveSections, Connection.resultsCollection[2].ObciazeniePodKatemDoWlokien, "s2_paramw1_max", "s3_paramw1_max");
                AddVerificationRule(this.toRemoveSections, Connection.resultsCollection[0].ObciazenieWzdlozWlokien, "max_59_1", "max_50_11");
                AddVerificationRule(this.toRemoveSections, Connection.resultsCollection[1].ObciazenieWzdlozWlokien, "s2_paramw2_max", "s3_paramw2_max");
                AddVerificationRule(this.toRemoveSections, Connection.resultsCollection[2].ObciazenieWzdlozWlokien, "s4_paramw2_max", "s5_paramw2_max");
            }

            // The four-element results are read from the Element1 slot; ElementN results pair with
            // the keys prefixed "s" + (N + 1), so Element1 goes with the s2 keys.
            var resultsProxy = _connectionData.Results.Element1 as BoltedFourElementTrussResultsProxy;
            if (resultsProxy != null)
            {
                AddVerificationRule(this.toRemoveSections, resultsProxy.Element1Results.stretchCapacityResult.Result, "s2_paramp1_max", "s2_paramp3_max", "s2_paramp4_max");
                AddVerificationRule(this.toRemoveSections, resultsProxy.Element2Results.stretchCapacityResult.Result, "s3_paramp1_max", "s3_paramp3_max", "s3_paramp4_max");
                AddVerificationRule(this.toRemoveSections, resultsProxy.Element3Results.stretchCapacityResult.Result, "s4_paramp1_max", "s4_paramp3_max", "s4_paramp4_max");
                AddVerificationRule(this.toRemoveSections, resultsProxy.Element4Results.stretchCapacityResult.Result, "s5_paramp1_max", "s5_paramp3_max", "s5_paramp4_max");
            }
        }
    }
}
