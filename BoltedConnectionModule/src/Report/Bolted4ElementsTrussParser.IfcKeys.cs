/*
 * Builds the set of report section keys to drop for a bolted four-element truss connection. Both
 * overrides write into the shared toRemoveSections collection. PrepareConditions runs the base
 * step, then adds N1/N2 keys for general entries whose factor matches 1. PrepareElementConditions
 * passes result values, each with a group of IFC keys, to AddVerificationRule.
 */
using BaseConnectionModule.ReportEngine;
using BoltedConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Connectors;
using static BIMCommonUtils.ValueConversionUtils;

namespace BoltedConnectionModule.Report
{
    /// <summary>
    /// Klasa parsera raportu.
    /// </summary>
    public class Bolted4ElementsTrussParser : CommonConnectionWebParser
    {
        /// <summary>
        /// Spowoduj przygotowanie conditonala dla połączenia
        /// </summary>
        protected override void PrepareConditions()
        {
            base.PrepareConditions();

            var connGen = _connectionData.ConnectionGeneral as ConnectorGeneralProxy;
            // Without this proxy type there are no N1/N2 factors to inspect, so only the base
            // conditions apply.
            if (connGen == null) return;

            // Keys are numbered from one: entry 0 yields IFC1_N1 and IFC1_N2, and entry 2 yields
            // IFC3_N1 and IFC3_N2.
            for (var i = 0; i < connGen.GeneralCollection.Count; i++)
            {
                // ComplexEq is used for this double comparison rather than ==, and a match to 1
                // queues the N1 section for removal.
                if (ComplexEq(connGen.GeneralCollection[i].N1.Value, 1d))
                {
                    toRemoveSections.Add("IFC" + (i + 1) + "_N1");
                }

                if (ComplexEq(connGen.GeneralCollection[i].N2.Value, 1d))
                {
                    toRemoveSections.Add("IFC" + (i + 1) + "_N2");
                }
            }
        }

        
        protected override void PrepareElementConditions()
        {
            var commRes = _connectionData.Results.Common as BoltedCommonResultsProxy;
            // The fixed indices 0 to 2 require resultsCollection to hold at least three entries,
            // or the indexing throws.
            if (commRes != null)
            {
                AddVerificationRule(toRemoveSections, commRes.resultsCollection[0].ObciazeniePodKatemDoWlokien,
                    "IFC5", "IFC6");
                AddVerificationRule(toRemoveSections, commRes.resultsCollection[1].ObciazeniePodKatemDoWlokien,
                    "IFC11", "IFC12");
                AddVerificationRule(toRemoveSections, commRes.resultsCollection[2].ObciazeniePodKatemDoWlokien,
                    "IFC22", "IFC23");
                AddVerificationRule(toRemoveSections, commRes.resultsCollection[0].ObciazenieWzdlozWlokien, "IFC3",
                    "IFC4");
                AddVerificationRule(toRemoveSections, commRes.resultsCollection[1].ObciazenieWzdlozWlokien, "IFC9",
                    "IFC10");
                AddVerificationRule(toRemoveSections, commRes.resultsCollection[2].ObciazenieWzdlozWlokien, "IFC24",
                    "IFC25");
            }

            // This block does not depend on the one above, so it runs even when the common results
            // are missing.
            var gr = _connectionData.Results.Element1 as BoltedFourElementTrussResultsProxy;
            if (gr == null) return;

            // Each of the four elements' stretchCapacityResult values governs its own group of
            // three keys.
            AddVerificationRule(toRemoveSections, gr.Element1Results.stretchCapacityResult.Result, "IFC7", "IFC8",
                "IFC9");
            AddVerificationRule(toRemoveSections, gr.Element2Results.stretchCapacityResult.Result, "IFC14", "IFC15",
                "IFC16");
            AddVerificationRule(toRemoveSections, gr.Element3Results.stretchCapacityResult.Result, "IFC19", "IFC20",
                "IFC21");
            AddVerificationRule(toRemoveSections, gr.Element4Results.stretchCapacityResult.Result, "IFC26", "IFC27",
                "IFC28");
        }
    }
}
