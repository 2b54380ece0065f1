using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Database;
using BaseConnectionModule.Localization;
using BIMCommonUtils.Common;
using BIMCommonUtils.ConfigHandling;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Field;
using BIMCommonUtils.Converters.StateHandling;
using BIMCommonUtils.Converters.Section;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ErrorLogHandling;
using BIMCommonUtils.ModelData;
using BIMCommonUtils.ModelData.ElementHandling;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Solvers;
using BoltedConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public partial class BoltedElementResults : ElementResults
	{
		/// <summary>
		/// Only delegates to the base, so this class stores no extra serialized state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Deserialization constructor needed because the class is [Serializable] and implements
		/// GetObjectData.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BoltedElementResults(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
