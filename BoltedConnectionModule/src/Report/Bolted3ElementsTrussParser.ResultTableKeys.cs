/*
 * Decides which marked sections of a three-element bolted truss connection report are dropped, by
 * filling the inherited toRemoveSections list from the connection's input data and results.
 * PrepareConditions first runs the base preparation and then checks two factors on each general
 * entry. PrepareElementConditions passes the common results and each element's stretch capacity
 * result to AddVerificationRule, together with their section markers. Both methods read
 * _connectionData as the base parser holds it, and each skips its part when the data is not of the
 * expected proxy type.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Structure;
using BaseConnectionModule.BusinessObjects.Structure.ElementsData;
using BaseConnectionModule.Enums;
using BaseConnectionModule.ReportEngine;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Structure;
using BoltedConnectionModule.BusinessObjects.Structure.BoltGroups.BoltGroupGeometry;
using TrussConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Structure;
using TrussConnectionModule.BusinessObjects.Structure.ElementsData;
using BIMCommonUtils.ReportingServices;
using Brush = System.Windows.Media.Brush;
using Color = System.Windows.Media.Color;

namespace BoltedConnectionModule.Report
{
    public class Bolted3ElementsTrussParser : CommonConnectionWebParser
    {
        /// <summary>
        /// Runs the base conditions first, then adds one-based "GENERAL_n" UD and UG markers for
        /// each entry whose N1 or N2 compares equal to 1.0 through ComplexEq.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
            TrussConnectionModule.BusinessObjects.Connectors.ConnectorGeneralProxy _connectorGeneralProxy = _connectionData.ConnectionGeneral as
                TrussConnectionModule.BusinessObjects.Connectors.ConnectorGeneralProxy;
            // If ConnectionGeneral is of another type, the as-cast yields null and no general
            // markers are added.
            if (_connectorGeneralProxy != null)
            {
                for (int i = 0; i < _connectorGeneralProxy.GeneralCollection.Count; i++)
                {
                    // For i = 0 with N1 equal to 1.0, the marker added is "<GENERAL_1_UD_BEGIN".
                    // N1 drives UD and N2 drives UG independently, so one entry can add both
                    // markers.
                    if (BIMCommonUtils.ValueConversionUtils.ComplexEq(_connectorGeneralProxy.GeneralCollection[i].N1.Value, 1.0))
                    {
                        toRemoveSections.Add(@"<GENERAL_" + (i + 1).ToString() + @"_UD_BEGIN");
                    }
                    if (ValueConversionUtils.ComplexEq(_connectorGeneralProxy.GeneralCollection[i].N2.Value, 1.0))
                    {
                        toRemoveSections.Add(@"<GENERAL_" + (i + 1).ToString() + @"_UG_BEGIN");
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareElementConditions()
        {
            // The direct cast to GeneralResults throws if Results is of another type, while the
            // as-cast to the bolted proxy only yields null.
            BoltedConnectionModule.BusinessObjects.Results.BoltedCommonResultsProxy commonResults = (
                ((GeneralResults)_connectionData.Results).Common as BoltedConnectionModule.BusinessObjects.Results.BoltedCommonResultsProxy);

            if (commonResults != null)
            {
                // Indexes 0 and 1 of resultsCollection are read, so the common results must hold
                // at least two entries. Entry 0 maps to the _1 and unnumbered markers, and entry 1
                // maps to the _2 and _127 markers.
                AddVerificationRule(toRemoveSections, commonResults.resultsCollection[0].ObciazeniePodKatemDoWlokien,
                    @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_KAT_1_REZERWOWA_BEGIN", @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_KAT_1_BEGIN");
                AddVerificationRule(toRemoveSections, commonResults.resultsCollection[1].ObciazeniePodKatemDoWlokien,
                    @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_KAT_2_REZERWOWA_BEGIN", @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_KAT_2_BEGIN");
                AddVerificationRule(toRemoveSections, commonResults.resultsCollection[0].ObciazenieWzdlozWlokien,
                    @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_REZERWOWA_BEGIN", @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_WZDLUZ_BEGIN");
                AddVerificationRule(toRemoveSections, commonResults.resultsCollection[1].ObciazenieWzdlozWlokien,
                    @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_127_REZERWOWA_BEGIN", @"<TABELA_WYNIKI_NOSNOSCI_WLOKIEN_WZDLUZ_127_BEGIN");
            }

            // Casting Element1 to object first lets the as-check compile whatever Element1's
            // declared type is. Any other result type leaves null and skips the element rules.
            BoltedConnectionModule.BusinessObjects.Results.BoltedThreeElementTrussResultsProxy threeElementTrussResults = 
                ((object)((GeneralResults)_connectionData.Results).Element1 
                as BoltedConnectionModule.BusinessObjects.Results.BoltedThreeElementTrussResultsProxy);

            if (threeElementTrussResults != null)
            {
                // Each element passes three markers instead of two, all numbered after that
                // element, 1, 2 or 3.
                AddVerificationRule(toRemoveSections, threeElementTrussResults.Element1Results.stretchCapacityResult.Result,
                    @"<WYNIKI_REZERWOWA_1_BEGIN", @"<WYNIKI_NOSNOSCI_NA_STR_ROZ_1_BEGIN", @"<WYNIKI_PRZEKROCZONA_1_BEGIN");
                AddVerificationRule(toRemoveSections, threeElementTrussResults.Element2Results.stretchCapacityResult.Result,
                    @"<WYNIKI_REZERWOWA_2_BEGIN", @"<WYNIKI_NOSNOSCI_NA_STR_ROZ_2_BEGIN", @"<WYNIKI_PRZEKROCZONA_2_BEGIN");
                AddVerificationRule(toRemoveSections, threeElementTrussResults.Element3Results.stretchCapacityResult.Result,
                    @"<WYNIKI_REZERWOWA_3_BEGIN", @"<WYNIKI_NOSNOSCI_NA_STR_ROZ_3_BEGIN", @"<WYNIKI_PRZEKROCZONA_3_BEGIN");
            }
        }
    }
}
