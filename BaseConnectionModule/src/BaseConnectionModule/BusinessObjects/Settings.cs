/*
 * Holds the unit choices, selected norm and database record ids for the connection module as
 * static fields, so every Settings instance reads and writes one shared set of values. The first
 * constructor call fills the units from UnitsHelper defaults and builds a name-to-unit dictionary.
 * Later constructions leave that state alone. Property setters write the shared field and then go
 * through NotifyPropertyChanged, which keeps the dictionary in step and raises PropertyChanged and
 * OnUnitsSettingsChanged. After fields are loaded some other way, RegenerateDictionary rebuilds
 * the dictionary from the current fields.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using BaseConnectionModule.DB;
using BIMCommonUtils.Converters.Units;

using System.Collections.Generic;
using DBUpdater;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.BusinessObjects
{
    /// <summary>
    /// Events are per instance but the data is static, so a value set through one instance is
    /// visible through all of them, while only that instance's subscribers are notified.
    /// </summary>
    [Serializable]
    public class Settings: INotifyPropertyChanged, IAbstractSettings
    {
		//ovo su pravi pojdinačni elementi
		static XElement elementSectionUnit;
		/// <summary>
		/// These unit fields are shared by all instances and are set to defaults once, in the first
		/// constructor call.
		/// </summary>
		static XElement elementSectionAreaUnit;
		static XElement connectorDimensionUnit;
		static XElement forceUnit;
		static XElement noUnit;
		static XElement noUnitInt;
		static XElement torqueUnit;
		static XElement stressUnit;
		static XElement angleUnit;
		static XElement bookmarkLengthUnit;
		static XElement woodDensityUnit;

		//ovo su celi rečnici u kojima provera da li ih ima
		static Dictionary<string, XElement> dictionary;
		/// <summary>
		/// Marks that defaults and the dictionary exist, so later constructors return early instead
		/// of resetting values that may have been changed since.
		/// </summary>
		static bool dictionaryCreated = false;

		static Norm norm;

		/// <summary>
		/// Raw stored ids; the public *Db getters never return these directly but pass them through
		/// Storage.VerifyDataBaseId first.
		/// </summary>
		static long? WoodMaterialId;
		static long? SteelMaterialId;
		static long? BoltsId;
		static long? WoodProfileId;
		static long? TimberPlateMaterialId;


		/// <summary>
		/// Every unit property follows this pattern: the setter stores the value, then passes the
		/// UnitNames key and the new value to NotifyPropertyChanged so the dictionary entry for
		/// that key is replaced.
		/// </summary>
		public XElement ElementSectionUnit
        {
            get => elementSectionUnit;

            set
            {
                elementSectionUnit = value;
                NotifyPropertyChanged(UnitNames.ElementSectionUnit, elementSectionUnit);
            }
        }

		public XElement ElementSectionAreaUnit
        {
            get => elementSectionAreaUnit;

            set
            {
                elementSectionAreaUnit = value;
                NotifyPropertyChanged(UnitNames.ElementSectionAreaUnit, elementSectionAreaUnit);
            }
        }

		public XElement ConnectorDimensionUnit
        {
            get => connectorDimensionUnit;

            set
            {
                connectorDimensionUnit = value;
                NotifyPropertyChanged(UnitNames.ConnectorDimensionUnit, connectorDimensionUnit);
            }
        }

		public XElement ForceUnit
        {
            get => forceUnit;

            set
            {
                forceUnit = value;
                NotifyPropertyChanged(UnitNames.ForceUnit, forceUnit);
            }
        }

		public XElement NoUnit
        {
            get => noUnit;

            set
            {
                noUnit = value;
                NotifyPropertyChanged(UnitNames.NoUnit, noUnit);
            }
        }

		public XElement NoUnitInt
        {
            get => noUnitInt;

            set
            {
                noUnitInt = value;
                NotifyPropertyChanged(UnitNames.NoUnitInt, noUnitInt);
            }
        }

		public XElement TorqueUnit
        {
            get => torqueUnit;
    
            set
            {
                torqueUnit = value;
                NotifyPropertyChanged(UnitNames.TorqueUnit, torqueUnit);
            }
        }

		public XElement StressUnit
        {
            get => stressUnit;

            set
            {
                stressUnit = value;
                NotifyPropertyChanged(UnitNames.StressUnit, stressUnit);
            }
        }

		public XElement AngleUnit
        {
            get => angleUnit;

            set
            {
                angleUnit = value;
                NotifyPropertyChanged(UnitNames.AngleUnit, angleUnit);
            }
        }

		public XElement BookmarkLengthUnit
        {
            get => bookmarkLengthUnit;

            set
            {
                bookmarkLengthUnit = value;
                NotifyPropertyChanged(UnitNames.BookmarkLengthUnit, bookmarkLengthUnit);
            }
        }

		public XElement WoodDensityUnit
        {
            get => woodDensityUnit;

            set
            {
                woodDensityUnit = value;
                NotifyPropertyChanged(UnitNames.WoodDensityUnit, woodDensityUnit);
            }
        }

		/// <summary>
		/// Unlike the unit setters, this raises both events directly and never touches the
		/// dictionary, because the norm has no dictionary entry.
		/// </summary>
		public Norm SelectedNorm
		{
			get => norm;
			set
			{
				norm = value;

				if (PropertyChanged != null)
				{
					PropertyChanged.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedNorm)));
				}

				if (OnUnitsSettingsChanged != null)
				{
					OnUnitsSettingsChanged.Invoke(this, new EventArgs());
				}
			}
		}

		
		/// <summary>
		/// Each read creates a new Storage and returns whatever VerifyDataBaseId gives for the
		/// stored id and WOOD_MATERIALS, so the value read back can differ from the value last set;
		/// the other *Db properties work the same way with their own table type.
		/// </summary>
		public long? WoodMaterialDb
		{
			get
			{
				Storage storage = new Storage();
				return storage.VerifyDataBaseId(WoodMaterialId, DBTypesEnum.WOOD_MATERIALS);				
			}

			set
			{
				WoodMaterialId = value;
				// The name is not a dictionary key, so NotifyPropertyChanged skips the dictionary
				// and only raises the events; null is passed because there is no XElement to
				// store.
				NotifyPropertyChanged(nameof(WoodMaterialDb), null);
			}
		}

		public long? SteelMaterialDb
		{
			get
			{
				Storage storage = new Storage();
				return storage.VerifyDataBaseId(SteelMaterialId, DBTypesEnum.STEEL_MATERIALS);
				
			}

			set
			{
				SteelMaterialId = value;
				NotifyPropertyChanged(nameof(SteelMaterialDb), null);
			}
		}

		public long? BoltsDb
		{
			get
			{
				Storage storage = new Storage();
				return storage.VerifyDataBaseId(BoltsId, DBTypesEnum.BOLTS);
			}

			set
			{
				BoltsId = value;
				NotifyPropertyChanged(nameof(BoltsDb), null);
			}
		}

		public long? WoodProfileDb
		{
			get
			{
				Storage storage = new Storage();
				return storage.VerifyDataBaseId(WoodProfileId, DBTypesEnum.WOOD_PROFILES);
			}

			set
			{
				WoodProfileId = value;
				NotifyPropertyChanged(nameof(WoodProfileDb), null);
			}
		}

		public long? TimberPlateMaterialDb
		{
			get
			{
				Storage storage = new Storage();
				return storage.VerifyDataBaseId(TimberPlateMaterialId, DBTypesEnum.TIMBER_PLATES);
			}

			set
			{
				TimberPlateMaterialId = value;
				NotifyPropertyChanged(nameof(TimberPlateMaterialDb), null);
			}
		}


		/// <summary>
		/// Returns the shared static instance, the same object as ListOfProperties, so callers that
		/// change it change it for all instances.
		/// </summary>
		public Dictionary<string, XElement> Dictionary
		{
			get => dictionary;
		}

		/// <summary>
		/// Only the first call does any work; it sets every unit from UnitsHelper.GetDefaultUnit
		/// for its group, with Length used for three of them, then the default norm and the
		/// dictionary.
		/// </summary>
		public Settings()
        {
			if (dictionaryCreated)
			{
				return;
			}

            elementSectionUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Length, false);
            elementSectionAreaUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Area, false);
            bookmarkLengthUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Length, false);
            noUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.None, false);
            noUnitInt = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.NoneInt, false);
            forceUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Force, false);
            torqueUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Torque, false);
            stressUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Stress, false);
			angleUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Angle, false);
			connectorDimensionUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Length, false);
			woodDensityUnit = (XElement)UnitsHelper.GetDefaultUnit(GroupsEnum.Density, false);

			norm = Norm.PNEN199511;

			// Eleven entries keyed by UnitNames constants; Add throws if two constants share a
			// value.
			dictionary = new Dictionary<string, XElement>();
			dictionary.Add(UnitNames.ElementSectionUnit, ElementSectionUnit);
			dictionary.Add(UnitNames.ElementSectionAreaUnit, ElementSectionAreaUnit);
			dictionary.Add(UnitNames.ConnectorDimensionUnit, ConnectorDimensionUnit);
			dictionary.Add(UnitNames.ForceUnit, ForceUnit);
			dictionary.Add(UnitNames.TorqueUnit, TorqueUnit);
			dictionary.Add(UnitNames.StressUnit, StressUnit);
			dictionary.Add(UnitNames.AngleUnit, AngleUnit);
			dictionary.Add(UnitNames.BookmarkLengthUnit, BookmarkLengthUnit);
			dictionary.Add(UnitNames.WoodDensityUnit, WoodDensityUnit);
			dictionary.Add(UnitNames.NoUnit, NoUnit);
			dictionary.Add(UnitNames.NoUnitInt, NoUnitInt);

			dictionaryCreated = true;
        }

        /// <summary>
        /// Method for refreshing dictionary after reading values from resource settings file
        /// </summary>
        public void RegenerateDictionary()
        {
			// Clearing first is required because Add throws on a key that already exists; the
			// entries are then rebuilt from the current field values in the same order as the
			// constructor.
			dictionary.Clear();

			
			dictionary.Add(UnitNames.ElementSectionUnit, ElementSectionUnit);
			dictionary.Add(UnitNames.ElementSectionAreaUnit, ElementSectionAreaUnit);
			dictionary.Add(UnitNames.ConnectorDimensionUnit, ConnectorDimensionUnit);
			dictionary.Add(UnitNames.ForceUnit, ForceUnit);
			dictionary.Add(UnitNames.TorqueUnit, TorqueUnit);
			dictionary.Add(UnitNames.StressUnit, StressUnit);
			dictionary.Add(UnitNames.AngleUnit, AngleUnit);
			dictionary.Add(UnitNames.BookmarkLengthUnit, BookmarkLengthUnit);
			dictionary.Add(UnitNames.WoodDensityUnit, WoodDensityUnit);
			dictionary.Add(UnitNames.NoUnit, NoUnit);
			dictionary.Add(UnitNames.NoUnitInt, NoUnitInt);
		}

		/// <summary>
		/// Raised after any unit, norm or id change that reaches NotifyPropertyChanged or
		/// SelectedNorm, so listeners can react to settings changes as a whole.
		/// </summary>
		public delegate void UnitsSettingsChangedEventHandler(object sender, EventArgs e);
        public event UnitsSettingsChangedEventHandler OnUnitsSettingsChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Keeps the dictionary entry for info in step with the new value, then raises
		/// PropertyChanged and, after it, OnUnitsSettingsChanged.
		/// </summary>
		public void NotifyPropertyChanged(string info, XElement newValue)
		{
			// Everything here, the dictionary update included, happens only while a
			// PropertyChanged handler is attached; with none, setting ForceUnit changes the field
			// but the ForceUnit entry keeps its old value until RegenerateDictionary runs.
			if (PropertyChanged != null)
			{
				// Only unit names are keys, so id names such as WoodMaterialDb fall through and
				// only the events fire.
				if (dictionary.ContainsKey(info))
				{
					dictionary[info] = newValue;
				}

				PropertyChanged(this, new PropertyChangedEventArgs(info));

				// Fires only inside the PropertyChanged check, so with no PropertyChanged
				// subscriber this event is not raised either.
				if (OnUnitsSettingsChanged != null)
				{
					OnUnitsSettingsChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// The length definition is the element section unit, not bookmarkLengthUnit or
		/// connectorDimensionUnit, even though all three start from the Length default.
		/// </summary>
		public XElement GetLengthDefinition()
        {
			return ElementSectionUnit;
        }

		/// <summary>
		/// Another name for the same shared dictionary that Dictionary returns.
		/// </summary>
		public Dictionary<string, XElement> ListOfProperties 
		{ 
			get => dictionary; 
		}
	}
}
