/*
 * Keeps a bolted connector's bolt, bolt class and bolt pad choices in step with the areas Abt and
 * Aw and the inherited values D and Fuk. Assigning a bolt copies its diameter and effective
 * section into D and Abt, and then looks up a default pad whose value becomes Aw. Assigning a
 * class copies its CL_RM into Fuk. In the other direction, the handler attached to OnValueChanged
 * drops catalogue choices when certain named values change. Catalogue items are saved by UID and
 * looked up again in BoltStorage on load, while Abt and Aw are saved as plain numbers.
 */
using BIMCommonUtils;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.DB;
using System;
using System.Runtime.Serialization;
using EncryptedStrings = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;

namespace BoltedConnectionModule.BusinessObjects.Connectors
{
	[Serializable]
	public class BoltedConnectorType : ConnectorType
	{
		/// <summary>
		/// Value of BP_POLE from the current pad, or a value set directly through Aw.
		/// </summary>
		private double aw;
		/// <summary>
		/// Value of BL_SECTION_EFF from the current bolt, or a value set directly through Abt.
		/// </summary>
		private double abt;
		private DALite.Bolt bolt;
		private DALite.BoltClass boltClass;
		private DALite.BoltPad boltPad;

		public double Aw
		{
			get
			{
				return this.aw;
			}
			set
			{
				// OnValueChanged is raised only when ComplexEq reports the old and new values
				// unequal. PropertyChanged is raised on every assignment, including one with an
				// equal value.
				if (!BIMCommonUtils.ValueConversionUtils.ComplexEq(this.aw, value))
				{
					base.NotifyOnValueChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(320));
				}
				this.aw = value;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(328));
			}
		}
		public double Abt
		{
			get
			{
				return this.abt;
			}
			set
			{
				if (!BIMCommonUtils.ValueConversionUtils.ComplexEq(this.abt, value))
				{
					base.NotifyOnValueChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(336));
				}
				this.abt = value;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(346));
			}
		}
		/// <summary>
		/// The assignment order matters: D, then Abt, then BoltPad (which sets Aw), and only then
		/// is this class's handler attached again.
		/// </summary>
		public DALite.Bolt Bolt
		{
			get
			{
				return this.bolt;
			}
			set
			{
				this.bolt = value;
				if (this.bolt != null)
				{
					base.RemoveEvents(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(356));
					base.D = this.bolt.BL_DIAMETER;
					base.RemoveEvents(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(428));
					this.Abt = this.bolt.BL_SECTION_EFF;
					base.RemoveEvents(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(500));
					// A new BoltStorage is created here, so the default pad for the bolt is looked
					// up on each assignment of a non-null bolt.
					BaseConnectionModule.DB.BoltStorage boltsRepository = new BoltStorage();
					this.BoltPad = boltsRepository.GetDefaultBoltPad(this.Bolt);
					base.OnValueChanged += this.BoltedConnectorType_OnValueChanged;
					base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(572));
				}
				else
				{
					// Clearing the bolt also clears the pad, but D, Abt and Aw keep their last
					// values.
					this.BoltPad = null;
				}
			}
		}
		public DALite.BoltClass BoltClass
		{
			get
			{
				return this.boltClass;
			}
			set
			{
				this.boltClass = value;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(584));
				// A null class leaves Fuk unchanged.
				if (this.boltClass != null)
				{
					base.RemoveEvents(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(606));
					base.Fuk = this.boltClass.CL_RM;
					base.OnValueChanged += this.BoltedConnectorType_OnValueChanged;
				}
			}
		}
		public DALite.BoltPad BoltPad
		{
			get
			{
				return this.boltPad;
			}
			set
			{
				this.boltPad = value;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(678));
				// A null pad leaves Aw unchanged.
				if (this.boltPad != null)
				{
					base.RemoveEvents(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(696));
					this.Aw = this.boltPad.BP_POLE;
					base.OnValueChanged += this.BoltedConnectorType_OnValueChanged;
				}
			}
		}
		/// <summary>
		/// Adds text entries for the report: the bolt and class symbols, or UserDefined when either
		/// is null, then Abt and Aw converted to the element section area unit.
		/// </summary>
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			base.PrepareReportParameters(parser, paramer);
			if (this.Bolt != null)
			{
				parser[EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(768)] = this.Bolt.BL_SYMBOL;
			}
			else
			{
				parser[EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(784)] = BaseConnectionModule.Resources.CommonStrings.UserDefined;
			}
			if (this.BoltClass != null)
			{
				parser[EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(800)] = this.BoltClass.CL_SYMBOL;
			}
			else
			{
				parser[EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(816)] = BaseConnectionModule.Resources.CommonStrings.UserDefined;
			}
			parser[EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(832)] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(this.Abt, ((BaseConnectionModule.BusinessObjects.NotifyObject)this).S.ElementSectionAreaUnit).ToString();
			parser[EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(850)] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(this.Aw, ((BaseConnectionModule.BusinessObjects.NotifyObject)this).S.ElementSectionAreaUnit).ToString();
		}
		/// <summary>
		/// Stores catalogue items only by UID, with an empty string standing for none, followed by
		/// the two areas as doubles.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			if (this.Bolt != null)
			{
				info.AddValue(HiddenKey(866), this.Bolt.BL_UID);
			}
			else
			{
				info.AddValue(HiddenKey(866), string.Empty);
			}
			if (this.BoltClass != null)
			{
				info.AddValue(HiddenKey(902), this.BoltClass.CL_UID);
			}
			else
			{
				info.AddValue(HiddenKey(902), string.Empty);
			}
			if (this.BoltPad != null)
			{
				info.AddValue(HiddenKey(958), this.BoltPad.BP_UID);
			}
			else
			{
				info.AddValue(HiddenKey(958), string.Empty);
			}
			info.AddValue(HiddenKey(1006), this.Abt);
			info.AddValue(HiddenKey(1016), this.Aw);
		}
		/// <summary>
		/// Assigns the catalogue fields directly instead of through the setters, so D, Fuk, Abt and
		/// Aw are not overwritten with catalogue data on load.
		/// </summary>
		public BoltedConnectorType(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			string a = (string)info.GetValue(HiddenKey(866), typeof(string));
			// The pad and class keys are read only when a bolt UID was stored. Otherwise all three
			// fields stay null.
			if (a != string.Empty)
			{
				BaseConnectionModule.DB.BoltStorage boltsRepository = new BoltStorage();
				this.bolt = (DALite.Bolt)boltsRepository.GetBolt(a);
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1042));
				string text = (string)info.GetValue(HiddenKey(958), typeof(string));
				if (text != string.Empty)
				{
					this.boltPad = boltsRepository.GetBoltPad(text);
				}
				else
				{
					this.boltPad = null;
				}
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1078));
				string text2 = (string)info.GetValue(HiddenKey(902), typeof(string));
				if (text2 != string.Empty)
				{
					this.boltClass = boltsRepository.GetBoltClass(text2);
				}
				else
				{
					this.boltClass = null;
				}
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1124));
			}
			else
			{
				this.bolt = null;
			}
			// The saved areas are assigned through the properties, so they raise notifications.
			// This class's handler is attached only on the next line, so these two assignments do
			// not reach it.
			this.Abt = (double)info.GetValue(HiddenKey(1006), typeof(double));
			this.Aw = (double)info.GetValue(HiddenKey(1016), typeof(double));
			base.OnValueChanged += this.BoltedConnectorType_OnValueChanged;
		}
		/// <summary>
		/// A new instance has no bolt, class or pad until SetDefaultValues or a setter provides
		/// them.
		/// </summary>
		public BoltedConnectorType()
		{
			base.OnValueChanged += this.BoltedConnectorType_OnValueChanged;
		}
		/// <summary>
		/// Clears the fields first and then goes through the setters, so the full cascade runs. The
		/// default bolt sets D, Abt, the pad and Aw, and the default class sets Fuk.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			this.bolt = null;
			this.boltClass = null;
			BaseConnectionModule.DB.BoltStorage boltsRepository = new BoltStorage();
			BaseConnectionModule.BusinessObjects.Settings settings = new Settings();
			// The BoltsDb setting is cast to int to select which bolt database supplies the
			// default bolt.
			this.Bolt = boltsRepository.GetDefaultBolt((int)settings.BoltsDb.Value);
			this.BoltClass = boltsRepository.GetDefaultBoltClass();
		}
		/// <summary>
		/// Writes the fields directly and notifies by hand instead of using the setters. This way,
		/// dropping a choice starts no further lookups or cascades.
		/// </summary>
		protected void BoltedConnectorType_OnValueChanged(string valueName)
		{
			string text = valueName;
			// A change without a name (the hidden names read empty here) matches none of the cases.
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			// Either of these two value names drops both the bolt and its pad, because the pad is
			// chosen for that bolt.
			if (text == EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1164) || text == EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1170))
			{
				this.bolt = null;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1198));
				this.boltPad = null;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1210));
				return;
			}
			// This name drops only the class. The bolt and the pad stay.
			if (text == EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1180))
			{
				this.boltClass = null;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1228));
				return;
			}
			// This name drops only the pad. The bolt and the class stay.
			if (text == EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1190))
			{
				this.boltPad = null;
				base.NotifyPropertyChanged(EncryptedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1250));
			}
		}
	}
}
