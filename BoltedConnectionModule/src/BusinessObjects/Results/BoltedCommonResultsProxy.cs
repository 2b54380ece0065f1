/*
 * Proxy over resultsCollection, the base's list of common results. It exposes the bolted minimum
 * compression value and fills report parameters from the bolted values of its items.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BoltedConnectionModule.BusinessObjects;
using TrussConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public partial class BoltedCommonResultsProxy : TrussConnectionModule.BusinessObjects.Results.CommonResultsProxy
	{
		public double Fc90k12Min
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Only the first item is read. If that item is null or is not a
				// BoltedCommonResults, the getter returns 0.0.
				if (resultsCollection[0] is BoltedCommonResults)
				{
					return (resultsCollection[0] as BoltedCommonResults).Fc90k12Min;
				}
				return 0.0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			base.PrepareReportParameters(parser, paramer);
			// Every item writes the same four keys, so with two items the second item's values are
			// what remain. dw is not written here. The direct cast needs every item to be a
			// BoltedCommonResults, or it throws InvalidCastException.
			foreach (CommonResults item in resultsCollection)
			{
				BoltedCommonResults results = (BoltedCommonResults)item;
				parser["MyRk"] = UnitsHelper.GetDisplay(results.MyRk, S.TorqueUnit).ToString();
				parser["F1axRk"] = UnitsHelper.GetDisplay(results.F1axRk, S.ForceUnit).ToString();
				parser["F2axRk"] = UnitsHelper.GetDisplay(results.F2axRk, S.ForceUnit).ToString();
				parser["Fc90k12Min"] = UnitsHelper.GetDisplay(results.Fc90k12Min, S.StressUnit).ToString();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BoltedCommonResultsProxy()
		{
			yi(this);
		}
	}
}
