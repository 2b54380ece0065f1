/*
 * Tailors the truss general results proxy to a bolted three-element truss connection by choosing
 * which result objects the base class builds. The override puts bolted proxies in the
 * common-results and first-element slots and an empty placeholder in the second-element slot.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using DALite;
using TrussConnectionModule.BusinessObjects.Elements;
using TrussConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.BusinessObjects.Results
{
	[Serializable()]
	public class Bolted3TrussGeneralResultsProxy : TrussGeneralResultsProxy
	{
		#region constructor
		public Bolted3TrussGeneralResultsProxy(List<GeneralResults> results)
			: base(results)
		{
		}


		public Bolted3TrussGeneralResultsProxy(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
		#endregion
		protected override void GenerateResultsObjects()
		{
			_commonResults = new BoltedCommonResultsProxy();
			_element1 = new BoltedThreeElementTrussResultsProxy();
			// The second slot gets an EmptyResultsObject rather than null, so it always holds an
			// object even though it carries no results.
			_element2 = new EmptyResultsObject() ;
		}
	}

}
