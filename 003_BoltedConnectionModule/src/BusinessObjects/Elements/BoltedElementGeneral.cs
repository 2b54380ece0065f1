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
		/// Adds nothing to the info and does not call the base, so base state is not written on
		/// serialization.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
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
