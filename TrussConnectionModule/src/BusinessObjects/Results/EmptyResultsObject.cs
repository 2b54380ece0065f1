/*
 * Provides an ElementResults that carries no outcome: it always reports itself valid, returns
 * Double.MinValue from GetWspolczynnikWytezenia and adds nothing to a report.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Converters.Units;

using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;


namespace TrussConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public class EmptyResultsObject : ElementResults
	{
		public EmptyResultsObject()
		{
		}

		/// <summary>
		/// Deserialization constructor; any stored state is restored by the base constructor alone.
		/// </summary>
		public EmptyResultsObject(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsValid()
		{
			return true;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double GetWspolczynnikWytezenia()
		{
			// Double.MinValue is the smallest double, so a maximum taken with a strict less-than
			// test, as in ThreeElementTrussResultsProxy, is never raised by this object.
			return Double.MinValue;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
		}
	}
}
