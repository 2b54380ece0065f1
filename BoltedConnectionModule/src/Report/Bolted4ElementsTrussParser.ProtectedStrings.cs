/*
 * Marks report sections for removal for a four-element bolted truss connection by adding keys to
 * toRemoveSections. PrepareConditions runs the base conditions, then adds a key for each connector
 * whose N1 or N2 is 1.0. PrepareElementConditions passes three common result entries and four
 * element stretch-capacity results to AddVerificationRule. Each method is gated by a
 * ProtectedStrings flag.
 */
using System.Runtime.CompilerServices;
using BaseConnectionModule.ReportEngine;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Connectors;

namespace BoltedConnectionModule.Report
{
    /// <summary>
    /// cała logika od analizy danych i tworzenie odpowiednich sekcji raportu
    /// </summary>
    public class Bolted4ElementsTrussParser : CommonConnectionWebParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareConditions()
        {
            // When flag 552 is not set, the method returns before the base conditions run, so
            // nothing is marked here.
            if (!ProtectedStrings.IsFlagSet(552))
            {
                return;
            }

            base.PrepareConditions();

            // Only a ConnectorGeneralProxy carries the per-connector collection; any other general
            // data leaves just the base conditions applied.
            ConnectorGeneralProxy connectorGeneralProxy = _connectionData.ConnectionGeneral as ConnectorGeneralProxy;
            if (connectorGeneralProxy == null)
            {
                return;
            }

            for (int i = 0; i < connectorGeneralProxy.GeneralCollection.Count; i++)
            {
                // ComplexEq compares with the utility's tolerance rather than exact equality; N1
                // and N2 are checked independently, so one connector can add two keys.
                if (ValueConversionUtils.ComplexEq(connectorGeneralProxy.GeneralCollection[i].N1.Value, 1.0))
                {
                    // Keys are one-based: the entry at i = 0 gives a key with "1" placed between
                    // the two strings.
                    toRemoveSections.Add(ProtectedStrings.Get(11734) + (i + 1) + ProtectedStrings.Get(11750));
                }
                if (ValueConversionUtils.ComplexEq(connectorGeneralProxy.GeneralCollection[i].N2.Value, 1.0))
                {
                    toRemoveSections.Add(ProtectedStrings.Get(11756) + (i + 1) + ProtectedStrings.Get(11772));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareElementConditions()
        {
            // Unlike PrepareConditions, this method skips all element rules when its flag is set.
            if (ProtectedStrings.IsFlagSet(556))
            {
                return;
            }

            BoltedCommonResultsProxy commonResultsProxy = _connectionData.Results.Common as BoltedCommonResultsProxy;
            if (commonResultsProxy != null)
            {
                // Indexes 0 to 2 are read directly, so a matching proxy must hold at least three
                // result entries.
                base.AddVerificationRule(toRemoveSections, commonResultsProxy.resultsCollection[0].ObciazeniePodKatemDoWlokien, ProtectedStrings.Get(11778), ProtectedStrings.Get(11798));
                base.AddVerificationRule(toRemoveSections, commonResultsProxy.resultsCollection[1].ObciazeniePodKatemDoWlokien, ProtectedStrings.Get(11820), ProtectedStrings.Get(11840));
                base.AddVerificationRule(toRemoveSections, commonResultsProxy.resultsCollection[2].ObciazeniePodKatemDoWlokien, ProtectedStrings.Get(11862), ProtectedStrings.Get(11882));
                base.AddVerificationRule(toRemoveSections, commonResultsProxy.resultsCollection[0].ObciazenieWzdlozWlokien, ProtectedStrings.Get(11904), ProtectedStrings.Get(11926));
                base.AddVerificationRule(toRemoveSections, commonResultsProxy.resultsCollection[1].ObciazenieWzdlozWlokien, ProtectedStrings.Get(11952), ProtectedStrings.Get(11974));
                base.AddVerificationRule(toRemoveSections, commonResultsProxy.resultsCollection[2].ObciazenieWzdlozWlokien, ProtectedStrings.Get(12000), ProtectedStrings.Get(12022));
            }

            // Element1 must be the four-element truss proxy; otherwise only the common rules above
            // are added.
            BoltedFourElementTrussResultsProxy fourElementTrussResultsProxy = _connectionData.Results.Element1 as BoltedFourElementTrussResultsProxy;
            if (fourElementTrussResultsProxy == null)
            {
                return;
            }

            // Each of the four elements adds one stretch-capacity rule, passing three section
            // strings instead of two.
            base.AddVerificationRule(toRemoveSections, fourElementTrussResultsProxy.Element1Results.stretchCapacityResult.Result, ProtectedStrings.Get(12048), ProtectedStrings.Get(12066), ProtectedStrings.Get(12086));
            base.AddVerificationRule(toRemoveSections, fourElementTrussResultsProxy.Element2Results.stretchCapacityResult.Result, ProtectedStrings.Get(12104), ProtectedStrings.Get(12122), ProtectedStrings.Get(12142));
            base.AddVerificationRule(toRemoveSections, fourElementTrussResultsProxy.Element3Results.stretchCapacityResult.Result, ProtectedStrings.Get(12160), ProtectedStrings.Get(12178), ProtectedStrings.Get(12198));
            base.AddVerificationRule(toRemoveSections, fourElementTrussResultsProxy.Element4Results.stretchCapacityResult.Result, ProtectedStrings.Get(12216), ProtectedStrings.Get(12234), ProtectedStrings.Get(12254));
        }
    }
}
