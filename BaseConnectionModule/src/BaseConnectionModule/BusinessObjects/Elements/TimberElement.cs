/*
 * Models a timber element whose material and profile are linked to catalogue records. Setting Wood
 * copies the catalogue values into the inherited strength and density properties and derives
 * WoodType and MaterialCategory. Setting Profile copies the profile's H and B. CalculateValues
 * listens on OnValueChanged and drops a catalogue link when a notification names one of its listed
 * properties. Serialization stores each link only as a UID and looks it up again in
 * MaterialStorage or ProfileStorage when the element is read back. CalculateYm chooses Ym from
 * WoodType.
 */
using System;
using BaseConnectionModule.DB;
using DALite;
using System.Runtime.Serialization;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using System.Runtime.CompilerServices;
using BIMCommonUtils;

namespace BaseConnectionModule.BusinessObjects.Elements
{
    [Serializable]
    public class TimberElement : BaseTimberElement
    {
        private DALite.WoodProfile _profile;
        private Material _wood;
        private WoodMaterialThermEnum _woodMaterialCategory;
        private double _kh;
        private double _w;

        private bool _isKhAvailable;
        private bool _khEnabled;

        //Profil z bazy drewna
        public DALite.WoodProfile Profile 
        {
            get { return _profile; }
            set
            {
                // The notification is raised before the null check, so setting null still notifies
                // listeners, but H and B keep their old values.
                _profile = value;
                NotifyPropertyChanged(ElementStrings.TimberElement_Wood_Profile);

                if (_profile == null)
                    return;

                // CalculateValues is detached while H and B are copied, so any OnValueChanged
                // raised by those setters does not reach it. The += afterwards subscribes it even
                // if it was not subscribed before.
                OnValueChanged -= CalculateValues;
                H = value.WP_H;
                B = value.WP_B;
                OnValueChanged += CalculateValues;
            }
        }

        //Materia³ z bazy drewna
        public DALite.Material Wood 
        {
            get { return _wood; }
            set
            {
                _wood = value;

                // With a null material, the copied values stay as they were; only the field and
                // the notification at the end change.
                if (_wood != null)
                {
                    // Detaching CalculateValues here keeps the property copies below from clearing
                    // the very link being set.
                    OnValueChanged -= CalculateValues;

                    Rok = _wood.WM_DENSITY;
                    Ftk = _wood.WM_RE_AXTENS;
                    Fc90k = _wood.WM_RE_TRCOMPR;
                    MaterialName = _wood.WM_DESCRIPTION;
                    Fvk = _wood.WM_RE_SHEAR;
                    LVLS = _wood.WM_LVL_S;
                    KlasaDrewna = (string)_wood.WM_SECOND_NAME;
                    // Enum.Parse is case-sensitive and throws if WM_THERM names no member of
                    // WoodMaterialThermEnum, which leaves the handler detached and the rest of
                    // this block unrun.
                    WoodType = (WoodMaterialThermEnum)Enum.Parse(typeof(WoodMaterialThermEnum), _wood.WM_THERM);

                    // For example, a WM_THERM of "T" gives MaterialCategory LVL, while "C" or "G"
                    // gives Wood.
                    switch (WoodType)
                    {
                        case WoodMaterialThermEnum.S:
                        case WoodMaterialThermEnum.Q:
                        case WoodMaterialThermEnum.T:
                            MaterialCategory = TimberMaterialEnum.LVL;
                            break;
                        default:
                            MaterialCategory = TimberMaterialEnum.Wood;
                            break;
                    }

                    OnValueChanged += CalculateValues;
                }

                NotifyPropertyChanged(ElementStrings.TimberElement_Wood);
            }
        }

        //Rodzaj drewna
        public WoodMaterialThermEnum WoodType 
        {
            get { return _woodMaterialCategory; }
            set
            {
                _woodMaterialCategory = value;
                NotifyPropertyChanged(ElementStrings.TimberElement_Wood_Type);
            }
        }

        //wspó³czynnik modyfikuj¹cy wytrzyma³oœæ drewna przy œcinaniu najmniejszej deski
        public double Kh
        {
            get { return _kh; }
            set
            {
                _kh = value;
                NotifyPropertyChanged(ElementStrings.TimberElement_Kh);
            }
        }

        //szerokoœæ
        public double W
        {
            get { return _w; }
            set
            {
                _w = value;
                NotifyPropertyChanged(ElementStrings.TimberElement_W);
            }
        }

        //czy wspó³czynnik modyfikuj¹cy wytrzyma³oœæ drewna przy œcinaniu najmniejszej deski jest dostêpny do zmiany
        public bool KhAvailable
        {
            get { return _isKhAvailable; }
            set
            {
                _isKhAvailable = value;
                NotifyPropertyChanged(ElementStrings.TimberElement_KhAvailable);
            }
        }

        //czy jest w³¹czona obs³uga wspó³czynnika modyfikuj¹cego wytrzyma³oœæ drewna przy œcinaniu najmniejszej deski, czy wszêdzie ma byæ 1
        public bool KhEnabled
        {
            get { return _khEnabled; }
            set
            {
                _khEnabled = value;
                NotifyPropertyChanged(ElementStrings.TimberElement_KhEnabled);
            }
        }

        public TimberElement(string elementIndex)
            : base(elementIndex)
        {
        }

        /// <summary>
        /// An element read from a file, under the keys that GetObjectData writes. Material and
        /// profile are found again in the catalogues by their UID (an empty one means no link);
        /// hand edits then clear the links, as after SetDefaultValues.
        /// </summary>
        public TimberElement(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetObjectData writes an empty string when there was no material, so only a non-empty
            // UID triggers a catalogue lookup.
            string woodUid = info.GetString("Wood");
            if (woodUid != string.Empty)
                _wood = new MaterialStorage().GetMaterial(woodUid);
            string profileUid = info.GetString("Profile");
            if (profileUid != string.Empty)
                _profile = new ProfileStorage().GetProfile(profileUid);
            // Values go straight into the fields, so the setters' notifications and catalogue
            // copying do not run; the copied strength values come from the base constructor.
            _w = info.GetDouble("W");
            _kh = info.GetDouble("Kh");
            _isKhAvailable = info.GetBoolean("KhAvailable");
            _khEnabled = info.GetBoolean("KhEnabled");
            _woodMaterialCategory = (WoodMaterialThermEnum)info.GetValue("WoodMaterialCategory", typeof(WoodMaterialThermEnum));
            // The string constructor subscribes nothing; in this class only this constructor,
            // SetDefaultValues and the Wood and Profile setters add the handler.
            OnValueChanged += CalculateValues;
        }

        private void CalculateValues(string property)
        {
            // Notifications without a property name are ignored.
            if (property == null) return;

            switch (property)
            {
                case ElementStrings.WM_C:
                case ElementStrings.WM_D:
                case ElementStrings.WM_G:
                case ElementStrings.WM_S:
                case ElementStrings.WM_Q:
                    // Clearing the field instead of calling the Wood setter keeps the copied
                    // catalogue values. Only the link is dropped, and MaterialName becomes the
                    // user-defined label for the current WoodType.
                    _wood = null;
                    NotifyPropertyChanged(ElementStrings.Element_MATERIAL_NAME);
                    MaterialName = GetWoodMaterial();
                    break;
                case ElementStrings.WM_Q13:
                case ElementStrings.WM_T:
                    // Only the profile link is cleared; H and B keep whatever values they had.
                    _profile = null;
                    NotifyPropertyChanged(ElementStrings.Element_MATERIAL_NAMECODE);
                    break;
                default:
                    break;
            }
        }

        public string GetWoodMaterial()
        {
            // G and any type not listed share the generic label. For example, WoodType S returns
            // UserDefinedMaterial.
            switch (WoodType)
            {
                case WoodMaterialThermEnum.C:
                    return CommonStrings.UserDefinedMaterial_C;
                case WoodMaterialThermEnum.D:
                    return CommonStrings.UserDefinedMaterial_D;
                case WoodMaterialThermEnum.G:
                default:
                    return CommonStrings.UserDefinedMaterial;
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // This is only a fallback: when the default material is non-null, the Wood setter
            // below replaces it with the category derived from that material's WM_THERM.
            MaterialCategory = TimberMaterialEnum.Wood;

            MaterialStorage materialDb = new MaterialStorage();
            // The database choice comes from the inherited settings and is passed as its integer
            // value.
            var wood = materialDb.GetDefaultWoodMaterial((int)settings.WoodMaterialDb);
            Wood = wood;

            ProfileStorage db = new ProfileStorage();
            Profile = db.GetDefaultProfile((int)settings.WoodProfileDb);

            // Kh and W are reset to 1 after the catalogue values are copied, so loading the
            // profile does not overwrite them.
            Kh = 1d;

            W = 1d;

            // The setters of Profile and Wood also add this handler back, so it is removed first
            // to keep CalculateValues subscribed only once.
            OnValueChanged -= CalculateValues;
            OnValueChanged += CalculateValues;
        }


        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // Each key includes _elementIndex, so parameters of several elements in one report do
            // not collide; Kh is formatted without a unit.
            parser["Wspó³czynnik modyfikuj¹cy Fvk_dane_" + _elementIndex + "_wydruk"] = UnitsHelper.GetDisplay(Kh, S.NoUnit).ToString();
            // The value written is KlasaDrewna, taken from the material's WM_SECOND_NAME when Wood
            // was set.
            parser["Szerokoœæ œciêtego elementu_dane_" + _elementIndex + "_wydruk"] = KlasaDrewna;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // An empty string stands for "no link", matching the check in the deserializing
            // constructor.
            if (Wood != null)
                info.AddValue("Wood", Wood.WM_UID);
            else
                info.AddValue("Wood", string.Empty);

            if (Profile != null)
                info.AddValue("Profile", Profile.WP_UID);
            else
                info.AddValue("Profile", string.Empty);

            info.AddValue("W", W);
            info.AddValue("Kh", Kh);

            info.AddValue("KhAvailable", KhAvailable);
            info.AddValue("KhEnabled", KhEnabled);

            // WoodType is stored under the key "WoodMaterialCategory", the same key the
            // deserializing constructor reads.
            info.AddValue("WoodMaterialCategory", WoodType);
        }

        //Pocz¹tek - Wyliczenia
        protected override void CalculateYm()
        {
            // Without a linked material, Ym keeps its previous value, so a hand-edited element is
            // not recalculated here.
            if (Wood == null)
                return;

            WoodMaterialThermEnum category;

            category = WoodType;
            // The LVL types S, Q and T give 1.2, G gives 1.25, and C, D or any other type gives
            // 1.3.
            switch (category)
            {
                case WoodMaterialThermEnum.S:
                case WoodMaterialThermEnum.Q:
                case WoodMaterialThermEnum.T:
                    Ym = 1.2;
                    break;
                case WoodMaterialThermEnum.G:
                    Ym = 1.25;
                    break;
                case WoodMaterialThermEnum.C:
                case WoodMaterialThermEnum.D:
                default:
                    Ym = 1.3;
                    break;
            }
        }
        //Koniec - wyliczenia
    }
}
