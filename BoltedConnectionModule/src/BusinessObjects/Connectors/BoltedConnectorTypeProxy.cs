/*
 * Presents a list of connector types as one bolted connector type. Each getter reads its value
 * from the first entry, cast to BoltedConnectorType, and each setter writes the same value to
 * every entry, so all entries stay in step. Serialization defers wholly to the base class. For
 * reports, it adds the bolt and bolt-class symbols, using the shared user-defined label when
 * either is unset, and formats both areas with S.ElementSectionAreaUnit.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils.ReportingServices;
using DALite;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Connectors
{
	[Serializable()]
	public class BoltedConnectorTypeProxy : ConnectorTypeProxy
	{
		public BoltedConnectorTypeProxy(List<ConnectorType> types) : base(types)
		{
		}

		public BoltedConnectorTypeProxy(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
		}


		/// <summary>
		/// The getter reads only the first entry, so the collection needs at least one entry, and
		/// differing values in later entries go unseen.
		/// </summary>
		public double Aw
		{
			get
			{
				return ((BoltedConnectorType)typesCollection[0]).Aw;
			}
			set
			{
				// The foreach variable's type casts each entry, so any entry that is not a
				// BoltedConnectorType throws InvalidCastException here.
				foreach (BoltedConnectorType type in typesCollection)
					type.Aw = value;
			}
		}

		public double Abt
		{
			get
			{
				return ((BoltedConnectorType)typesCollection[0]).Abt;
			}
			set
			{
				foreach (BoltedConnectorType type in typesCollection)
					type.Abt = value;
			}
		}

		public Bolt Bolt
		{
			get
			{
				return (Bolt)((BoltedConnectorType)typesCollection[0]).Bolt;
			}
			set
			{
				foreach (BoltedConnectorType type in typesCollection)
					type.Bolt = value;
			}
		}

		public BoltClass BoltClass
		{
			get
			{
				return (BoltClass)((BoltedConnectorType)typesCollection[0]).BoltClass;
			}
			set
			{
				foreach (BoltedConnectorType type in typesCollection)
					type.BoltClass = value;
			}
		}

		public BoltPad BoltPad
		{
			get
			{
				return (BoltPad)((BoltedConnectorType)typesCollection[0]).BoltPad;
			}
			set
			{
				foreach (BoltedConnectorType type in typesCollection)
					type.BoltPad = value;
			}
		}

		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			base.PrepareReportParameters(parser, paramer);
			// With no Bolt set, the report shows the user-defined label in place of BL_SYMBOL.
			if (Bolt == null)
			{
				parser[Resources.Strings.TWpBoltSymbol] = BaseConnectionModule.Resources.CommonStrings.UserDefined;//User defined
			}
			else
				parser[Resources.Strings.TWpBoltSymbol] = Bolt.BL_SYMBOL;
			if (BoltClass == null)
			{
				parser[Resources.Strings.TWpBoltClassSymbol] = BaseConnectionModule.Resources.CommonStrings.UserDefined;//User defined
			}
			else
				parser[Resources.Strings.TWpBoltClassSymbol] = BoltClass.CL_SYMBOL;
			// Abt and Aw both come from the first entry through the getters above.
			parser[Resources.Strings.BoltedConnectorProxyBoltedConnectionArea] = UnitsHelper.GetDisplay(Abt, S.ElementSectionAreaUnit);
			parser[Resources.Strings.BoltedConnectorProxyBoltedShearArea] = UnitsHelper.GetDisplay(Aw, S.ElementSectionAreaUnit);
		
		}
	}
}
