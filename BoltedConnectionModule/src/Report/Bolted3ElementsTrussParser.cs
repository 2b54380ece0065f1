/*
 * Selects which sections of the three-element bolted truss connection report to drop, building on
 * the common web parser. PrepareConditions first runs the base preparation, then adds indexed
 * section keys to the shared toRemoveSections list for each truss general entry whose N1 or N2
 * equals 1.0. PrepareElementConditions passes bolt-group and per-element tension results, with
 * their report keys, to AddVerificationRule along with the same list. Each step acts only when the
 * connection data holds the matching proxy type.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Connectors;

namespace BoltedConnectionModule.Report
{
	public class Bolted3ElementsTrussParser : BaseConnectionModule.ReportEngine.CommonConnectionWebParser
	{
		public Bolted3ElementsTrussParser(BaseConnectionModule.BusinessObjects.ConnectionData connectionData, System.IO.Stream reportStream, string destinationFolder) : base(connectionData, reportStream, destinationFolder)
		{
		}
		protected override void PrepareConditions()
		{
			// Base conditions run first, and the keys below are appended to the same
			// toRemoveSections list.
			base.PrepareConditions();
			// The as-cast yields null for other connection kinds, so the loop is then skipped.
			TrussConnectionModule.BusinessObjects.Connectors.ConnectorGeneralProxy conGeneralTruss = this._connectionData.ConnectionGeneral as ConnectorGeneralProxy;
			if (conGeneralTruss != null)
			{
				for (int i = 0; i < conGeneralTruss.GeneralCollection.Count; i++)
				{
					// Keys are numbered from 1, so an entry at index 0 with N1 equal to 1.0 adds
					// "aseczenieD1-HSS_VERSION".
					if (ValueConversionUtils.ComplexEq(conGeneralTruss.GeneralCollection[i].N1.Value, 1.0))
					{
						this.toRemoveSections.Add("aseczenieD" + (i + 1) + "-HSS_VERSION");
					}
					if (ValueConversionUtils.ComplexEq(conGeneralTruss.GeneralCollection[i].N2.Value, 1.0))
					{
						this.toRemoveSections.Add("aseczenieD" + (i + 1) + "-HSH_VERSION");
					}
				}
			}
		}

		protected override void PrepareElementConditions()
		{
			BoltedConnectionModule.BusinessObjects.Results.BoltedCommonResultsProxy boltedResultsProxy = this._connectionData.Results.Common as BoltedConnectionModule.BusinessObjects.Results.BoltedCommonResultsProxy;
			if (boltedResultsProxy != null)
			{
				// Indexes 0 and 1 are read directly, so resultsCollection needs at least two
				// entries or an exception is thrown.
				this.AddVerificationRule(this.toRemoveSections, boltedResultsProxy.resultsCollection[0].ObciazeniePodKatemDoWlokien, "plok.nosnosc.dwiePodkladki", "zawiasoweOsloboGrupyZakadekGorna");
				this.AddVerificationRule(this.toRemoveSections, boltedResultsProxy.resultsCollection[1].ObciazeniePodKatemDoWlokien, "plok.nosnosc.wieleSruboPolePodkladki", "sztywneOsloboGrupyZakadekGorna");
				this.AddVerificationRule(this.toRemoveSections, boltedResultsProxy.resultsCollection[0].ObciazenieWzdlozWlokien, "plok.nosnosc.jednaStrona", "zawiasoweOsloboGrupyZakadekGorna");
				this.AddVerificationRule(this.toRemoveSections, boltedResultsProxy.resultsCollection[1].ObciazenieWzdlozWlokien, "plok.nosnosc.wieleSruboPole", "sztywneOsloboGrupyZakadekGorna");
			}
			// Only the Element1 result slot carries the three-element results; the other slots are
			// not read.
			BoltedConnectionModule.BusinessObjects.Results.BoltedThreeElementTrussResultsProxy asczn3BoltedResults = this._connectionData.Results.Element1 as BoltedConnectionModule.BusinessObjects.Results.BoltedThreeElementTrussResultsProxy;
			if (asczn3BoltedResults != null)
			{
				// Each truss element's tension result is paired with its own report keys, using
				// the overload with an extra empty string.
				this.AddVerificationRule(this.toRemoveSections, asczn3BoltedResults.Element1Results.stretchCapacityResult.Result, "drewno.rozciaganie.bolt", "awiasoweOsloboGoraDBolt2Vbis", string.Empty);
				this.AddVerificationRule(this.toRemoveSections, asczn3BoltedResults.Element2Results.stretchCapacityResult.Result, "drewno.rozciaganie2", "zawiasoweOsloboGrupyZakadek2Vbis_2", string.Empty);
				this.AddVerificationRule(this.toRemoveSections, asczn3BoltedResults.Element3Results.stretchCapacityResult.Result, "drewno.rozciaganie3", "zawiasoweOsloboGrupyZakadekD2Vbis", string.Empty);
			}
		}
	}
}
