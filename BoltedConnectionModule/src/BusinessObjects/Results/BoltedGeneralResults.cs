using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.Converters.Units;
using BoltedConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public partial class BoltedGeneralResults : GeneralResults
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void GenerateResultsObjects()
		{
			// The base objects are made first and then replaced, so the bolted types win.
			base.GenerateResultsObjects();
			_commonResults = new BoltedCommonResults();
			_element1 = new BoltedElementResults("element1");
			_element2 = new BoltedElementResults("element2");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BoltedGeneralResults()
		{
			yk(this);
		}

		/// <summary>
		/// After restoring the serialized state, common results are a fresh, empty
		/// BoltedCommonResults (made by GenerateResultsObjects in the base), so any stored common
		/// values are not kept on this object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BoltedGeneralResults(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
