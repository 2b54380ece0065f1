/*
 * Builds the set of report section keys to cut for a four-member bolted truss connection by adding
 * to the base parser's conditions. PrepareConditions drops attachment sections for each entry of
 * the general collection whose N1 or N2 equals 1.0. PrepareElementConditions registers
 * verification rules from the common bolt results and from the tension capacity result of each of
 * the four members. Both methods add to the inherited toRemoveSections collection.
 */
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.ReportEngine;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Connectors;

namespace BoltedConnectionModule.Report
{
    /// <summary>
    /// Zajmuje się prezentowaniem wyników dla czteroprętowego połączenia bezpośredniego.
    /// </summary>
    public class Bolted4ElementsTrussParser : CommonConnectionWebParser
    {
        /// <summary>
        /// Przygotowanie warunków, przy których poszczególne sekcje są przyjmowane lub wycinane w zależności od danego złącza.
        /// </summary>
        protected override void PrepareConditions()
        {
            // Runs the base conditions first; the attachment keys below are added to the same
            // toRemoveSections collection.
            base.PrepareConditions();

            // załączniki
            ConnectorGeneralProxy connectorGeneralProxy = this._connectionData.ConnectionGeneral as ConnectorGeneralProxy;
            // When the general data is not a ConnectorGeneralProxy, only the base conditions
            // apply.
            if (connectorGeneralProxy == null)
            {
                return;
            }

            for (int i = 0; i < connectorGeneralProxy.GeneralCollection.Count; i++)
            {
                // Section names are 1-based, so with i = 0 and N1 equal to 1.0 the key added is
                // "Attachment1Obciazenie".
                if (ValueConversionUtils.ComplexEq(connectorGeneralProxy.GeneralCollection[i].N1.Value, 1.0))
                {
                    base.toRemoveSections.Add("Attachment" + (i + 1) + "Obciazenie");
                }
                // N2 is checked separately, so one entry can remove both its load section and its
                // "AttachmentN" section, e.g. "Attachment1" for i = 0.
                if (ValueConversionUtils.ComplexEq(connectorGeneralProxy.GeneralCollection[i].N2.Value, 1.0))
                {
                    base.toRemoveSections.Add("Attachment" + (i + 1));
                }
            }
        }

        /// <summary>
        /// Przygotowanie warunków, przy których poszczególne sekcje związane z elementami prętowymi są przyjmowane lub wycinane w zależności od danego złącza.
        /// </summary>
        protected override void PrepareElementConditions()
        {
            BoltedCommonResultsProxy boltedCommonResultsProxy = (this._connectionData.Results as GeneralResults).Common as BoltedCommonResultsProxy;
            // Common results are used only when they are a BoltedCommonResultsProxy, and the code
            // then reads resultsCollection entries 0 to 2, so that collection needs at least three
            // entries.
            if (boltedCommonResultsProxy != null)
            {
                this.AddVerificationRule(base.toRemoveSections, boltedCommonResultsProxy.resultsCollection[0].ObciazeniePodKatemDoWlokien, "Step756Check", "Step756Pass");
                // This angle-to-grain result for entry 1 is passed with empty section keys, as are
                // the along-grain result of entry 0 and member 4 below.
                this.AddVerificationRule(base.toRemoveSections, boltedCommonResultsProxy.resultsCollection[1].ObciazeniePodKatemDoWlokien, "", "");
                this.AddVerificationRule(base.toRemoveSections, boltedCommonResultsProxy.resultsCollection[2].ObciazeniePodKatemDoWlokien, "Step915Check", "Step915Pass");
                this.AddVerificationRule(base.toRemoveSections, boltedCommonResultsProxy.resultsCollection[0].ObciazenieWzdlozWlokien, "", "");
                this.AddVerificationRule(base.toRemoveSections, boltedCommonResultsProxy.resultsCollection[1].ObciazenieWzdlozWlokien, "Step989Check", "Step989Pass");
                this.AddVerificationRule(base.toRemoveSections, boltedCommonResultsProxy.resultsCollection[2].ObciazenieWzdlozWlokien, "Step1006Check", "Step1006Pass");
            }

            // The four-member results are read from the Element1 slot; if it holds another type,
            // no member rules are added.
            BoltedFourElementTrussResultsProxy boltedFourElementTrussResultsProxy = (this._connectionData.Results as GeneralResults).Element1 as BoltedFourElementTrussResultsProxy;
            if (boltedFourElementTrussResultsProxy == null)
            {
                return;
            }

            // Each member's tension capacity result gets its own pair of Context keys and an empty
            // fifth argument.
            this.AddVerificationRule(base.toRemoveSections, boltedFourElementTrussResultsProxy.Element1Results.stretchCapacityResult.Result, "Context53Check", "Context53Pass", "");
            this.AddVerificationRule(base.toRemoveSections, boltedFourElementTrussResultsProxy.Element2Results.stretchCapacityResult.Result, "Context54Check", "Context54Pass", "");
            this.AddVerificationRule(base.toRemoveSections, boltedFourElementTrussResultsProxy.Element3Results.stretchCapacityResult.Result, "Context55Check", "Context55Pass", "");
            this.AddVerificationRule(base.toRemoveSections, boltedFourElementTrussResultsProxy.Element4Results.stretchCapacityResult.Result, "", "", "");
        }
    }
}
