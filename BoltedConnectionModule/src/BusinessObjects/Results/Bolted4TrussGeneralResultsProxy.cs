/*
 * Supplies the truss general-results proxy for a four-element bolted truss connection. Both
 * constructors pass the results list or the serialized state straight to the three-element base.
 * Only the set of result holders it creates differs from the base.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.Converters.Units;
using BoltedConnectionModule.BusinessObjects;
using TrussConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public class Bolted4TrussGeneralResultsProxy : Bolted3TrussGeneralResultsProxy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bolted4TrussGeneralResultsProxy(List<GeneralResults> results)
			: base(results)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bolted4TrussGeneralResultsProxy(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// This override does not call the base version, so only these three holders are set.
		/// Common results become a bolted proxy, element1 gets the four-element truss proxy, and
		/// element2 is an empty placeholder object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void GenerateResultsObjects()
		{
			_commonResults = new BoltedCommonResultsProxy();
			_element1 = new BoltedFourElementTrussResultsProxy();
			_element2 = new EmptyResultsObject();
		}
	}
}
