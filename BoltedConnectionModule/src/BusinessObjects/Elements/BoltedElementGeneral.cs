using System;
using System.Runtime.Serialization;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.BusinessObjects.Elements;
using DALite;

namespace BoltedConnectionModule.BusinessObjects.Elements
{
	[Serializable()]
	public class BoltedElementGeneral : ElementGeneral
	{
		public BoltedElementGeneral()
		{
		}

		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			base.PrepareReportParameters(parser, paramer);
		}


		/// <summary>
		/// Adds nothing of its own to the info; base state is written by the base.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Deserialization constructor; all state comes from the base.
		/// </summary>
		public BoltedElementGeneral(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
	}
}
