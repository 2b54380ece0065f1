/*
 * Combines the results of a three-member truss connection into one ElementResults. SetResults
 * supplies two lists: the first holds elements 1 and 2, and the second holds candidates for
 * element 3, of which the one with the smallest An is used. GetWspolczynnikWytezenia returns the
 * largest value over the first list and that third element. PrepareReportParameters writes each
 * element's area and stretch values under numbered keys. Both constructors start with empty lists,
 * so components contribute nothing until SetResults is called.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;


namespace TrussConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public class ThreeElementTrussResultsProxy : ElementResults
	{
		protected List<ElementResults> componentResults1;
		protected List<ElementResults> componentResults2;


		public void SetResults(List<ElementResults> componentResults1, List<ElementResults> componentResults2)
		{
			this.componentResults1 = componentResults1;
			this.componentResults2 = componentResults2;
		}


		public int ComponentResultsCount
		{
		get {
			int result = 0;

			// The count is zero unless both lists are set, since SetResults may store null; for
			// example, SetResults(list, null) gives 0 even if list holds two entries.
			if (componentResults1 != null && componentResults2 != null)
				result = componentResults1.Count + componentResults2.Count;

			return result;
		}
		}


		public ThreeElementTrussResultsProxy() : base("Element 1")
		{
			this.componentResults1 = new List<ElementResults>();
			this.componentResults2 = new List<ElementResults>();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}


		#region Proxy Accessors
		/// <summary>
		/// Elements 1 and 2 map to positions 0 and 1 of the first list; the setters replace an
		/// existing entry and do not add one, so that position must already exist or the List
		/// indexer throws.
		/// </summary>
		public ElementResults Element1Results
		{
			get { return componentResults1.Count > 0 ? componentResults1[0] : null; }
			set { componentResults1[0] = value; }
		}

		public ElementResults Element2Results
		{
			get { return componentResults1.Count > 0 ? componentResults1[1] : null; }
			set { componentResults1[1] = value; }
		}

		public virtual ElementResults Element3Results
		{
		get
		{
			// Picks the result with the smallest An, and the ordering is redone on every access;
			// for An values 12, 8 and 10 it returns the entry with 8.
			return componentResults2.Count > 0 ?
				componentResults2.OrderBy(e => e.An).First() :
				null;
		}
		}
		#endregion


		[MethodImpl(MethodImplOptions.NoInlining)]
		public ThreeElementTrussResultsProxy(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.componentResults1 = new List<ElementResults>();
			this.componentResults2 = new List<ElementResults>();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double GetWspolczynnikWytezenia()
		{
			// Starting at Double.MinValue means that with both lists empty the result is
			// Double.MinValue, the same value EmptyResultsObject reports.
			double max = Double.MinValue;

			foreach (ElementResults er in this.componentResults1)
			{
				double resultForComponent = er.GetWspolczynnikWytezenia();

				if (max < resultForComponent)
					max = resultForComponent;
			}

			
			// Element3Results is null when componentResults2 is empty, so the third member then
			// contributes nothing.
			double element3Result = Element3Results != null ? Element3Results.GetWspolczynnikWytezenia() : Double.MinValue;

			if (max < element3Result) max = element3Result;


			return max;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			base.PrepareReportParameters(parser, paramer);

			// Keys are numbered from 1 in list order; for example, the second entry fills An2,
			// element2Sigmat0d, element2ft0d and element2wStretch.
			int elementNo = 1;

			foreach (ElementResults er in componentResults1)
			{
				parser["An" + elementNo.ToString()] = UnitsHelper.GetDisplay
				(
					er.An,
					S.ElementSectionAreaUnit
				);

				parser["element" + elementNo.ToString() + "Sigmat0d"] = UnitsHelper.GetDisplay
				(
					er.stretchCapacityResult.Sigmat0d,
					this.S.StressUnit
				);

				parser["element" + elementNo.ToString() + "ft0d"] = UnitsHelper.GetDisplay
				(
					er.stretchCapacityResult.ft0d,
					this.S.StressUnit
				);

				parser["element" + elementNo.ToString() + "wStretch"] = UnitsHelper.GetDisplay
				(
					er.stretchCapacityResult.wStretch,
					this.S.NoUnit
				);

				elementNo++;
			}

			// The third element always uses the fixed number 3, whatever the number of entries in
			// the first list.
			if (Element3Results != null)
			{
			parser["An" + 3.ToString()] = UnitsHelper.GetDisplay
			(
				Element3Results.An,
				S.ElementSectionAreaUnit
			);

			parser["element" + 3.ToString() + "Sigmat0d"] = UnitsHelper.GetDisplay
			(
				Element3Results.stretchCapacityResult.Sigmat0d,
				this.S.StressUnit
			);

			parser["element" + 3.ToString() + "ft0d"] = UnitsHelper.GetDisplay
			(
				Element3Results.stretchCapacityResult.ft0d,
				this.S.StressUnit
			);

			parser["element" + 3.ToString() + "wStretch"] = UnitsHelper.GetDisplay
			(
				Element3Results.stretchCapacityResult.wStretch,
				this.S.NoUnit
			);
			}
		}
	}
}
