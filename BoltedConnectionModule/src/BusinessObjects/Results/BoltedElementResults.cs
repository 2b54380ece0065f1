/*
 * Element results for bolted connections that add no data. Both constructors pass straight to
 * ElementResults, and GetObjectData only calls the base.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BoltedConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public partial class BoltedElementResults : ElementResults
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// The index string is passed unchanged to the base; BoltedGeneralResults creates these
		/// with "element1" and "element2".
		/// </summary>
		public BoltedElementResults(string index)
			: base(index)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BoltedElementResults(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
