/*
 * Links a timber plate element to a catalogue material and thickness and keeps the inherited
 * strength values in step with them. Setting Material picks its default thickness, parses the
 * catalogue category and derives the plate type from digits in the material name. Setting a
 * thickness copies its values into B, Fc90k, Ftk, Rok, Fvk, MaterialName and LVLS with the change
 * handler detached. When OnValueChanged reports one of those five values, OnElementValueChanges
 * clears both catalogue links and marks the material as user defined. Serialization stores the
 * links as UIDs, with an empty string for none, and the reading constructor looks them up again.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using BaseConnectionModule.DB;
using DALite;
using BaseConnectionModule.Resources;
using BaseConnectionModule.Enums;
using BIMCommonUtils.ReportingServices;
using DBUpdater;


namespace BaseConnectionModule.BusinessObjects.Elements
{
    [Serializable]
    public class PlateTimberElement : BaseTimberElement
    {
        /// <summary>
        /// Catalogue material, or null when none is linked or after a hand edit of a strength
        /// value.
        /// </summary>
        private TimberPlateMaterial _material;
        private TimberPlateThickness _timberPlateThickness;
        private TimberPlatesTypesEnum _timberPlateType;

        public PlateTimberElement(string elementIndex)
            : base(elementIndex)
        {
        }

        /// <summary>
        /// A plate read from a file, under the keys that GetObjectData writes. Material and
        /// thickness are found again in the catalogue by their UID (an empty one means no link);
        /// hand edits then clear the links, as after SetDefaultValues.
        /// </summary>
        public PlateTimberElement(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Written to the field rather than through MaterialType, so restoring raises no
            // property notification.
            _timberPlateType = (TimberPlatesTypesEnum)info.GetValue(nameof(MaterialType), typeof(TimberPlatesTypesEnum));
            var db = new TimberPlatesMaterialsStorage();
            string materialUid = info.GetString(nameof(Material));
            if (materialUid != string.Empty)
                _material = db.GetMaterial(materialUid);
            string thicknessUid = info.GetString(nameof(TimberPlateThickness));
            if (thicknessUid != string.Empty)
                _timberPlateThickness = db.GetThickness(thicknessUid);
            // Subscribed only after the fields are restored, so restoring them cannot trigger the
            // clearing of the links.
            OnValueChanged += OnElementValueChanges;
        }

        public TimberPlateMaterial Material
        {
            get => _material;
            set
            {
                _material = value;
                var db = new TimberPlatesMaterialsStorage();
                // A null material leaves thickness, category and plate type as they were; only the
                // notification below fires.
                if (_material != null)
                {
                    // Goes through the TimberPlateThickness setter, so the default thickness's
                    // strength values are applied before the category is parsed.
                    TimberPlateThickness = (TimberPlateThickness)db.GetDefaultThickness(_material);
                    try
                    {
                        // The catalogue category text is matched to TimberMaterialEnum names
                        // ignoring case, so "Plywood" gives plywood.
                        MaterialCategory = (TimberMaterialEnum)Enum.Parse(typeof(TimberMaterialEnum), _material.PM_CATEGORY, true);
                        SwitchMaterialEnum(MaterialCategory, _material.PM_NAME);
                    }
                    catch (InvalidCastException)
                    {
                        throw new InvalidCastException(string.Concat("Material '", _material.PM_NAME, "' (ID ", _material.PM_ID, ") has an unknown category."));
                    }
                }

                NotifyPropertyChanged(nameof(Material));
            }
        }

        /// <summary>
        /// Digits are tested in order and the first match wins, so a particleboard name holding
        /// "12" gives P1, and one with no digit from 1 to 6 gives P7. Plywood tests 2 then 3 and
        /// otherwise gives OSB_4. Any other category leaves MaterialType unchanged.
        /// </summary>
        private void SwitchMaterialEnum(TimberMaterialEnum category, string name)
        {
            if (category == TimberMaterialEnum.particleboard)
            {
                if (name.Contains('1'))
                    MaterialType = TimberPlatesTypesEnum.P1;
                else if (name.Contains('2'))
                    MaterialType = TimberPlatesTypesEnum.P2;
                else if (name.Contains('3'))
                    MaterialType = TimberPlatesTypesEnum.P3;
                else if (name.Contains('4'))
                    MaterialType = TimberPlatesTypesEnum.P4;
                else if (name.Contains('5'))
                    MaterialType = TimberPlatesTypesEnum.P5;
                else if (name.Contains('6'))
                    MaterialType = TimberPlatesTypesEnum.P6;
                else
                    MaterialType = TimberPlatesTypesEnum.P7;
            }
            if (category == TimberMaterialEnum.plywood)
            {
                if (name.Contains('2'))
                    MaterialType = TimberPlatesTypesEnum.OSB_2;
                else if (name.Contains('3'))
                    MaterialType = TimberPlatesTypesEnum.OSB_3;
                else
                    MaterialType = TimberPlatesTypesEnum.OSB_4;
            }
        }


        public TimberPlateThickness TimberPlateThickness
        {
            get => _timberPlateThickness;
            set
            {
                _timberPlateThickness = value;
                NotifyPropertyChanged(nameof(TimberPlateThickness));

                // A null thickness only drops the link; the current strength values stay as they
                // are.
                if (_timberPlateThickness == null)
                    return;

                // Detached so that the assignments below do not reach OnElementValueChanges, which
                // would null the thickness being applied and the material.
                OnValueChanged -= OnElementValueChanges;

                Fc90k = _timberPlateThickness.PT_FC90K;
                Ftk = _timberPlateThickness.PT_FT0K;
                B = _timberPlateThickness.PT_THICKNESS;
                Rok = _timberPlateThickness.PT_DENSITY;
                Fvk = _timberPlateThickness.PT_FVK;

                MaterialName = TimberPlateThickness.PT_DESCRIPTION;
                LVLS = TimberPlateThickness.PT_S;

                OnValueChanged += OnElementValueChanges;
            }
        }

        public TimberPlatesTypesEnum MaterialType
        {
            get => _timberPlateType;
            set
            {
                _timberPlateType = value;
                NotifyPropertyChanged(nameof(MaterialType));

            }
        }

        /// <summary>
        /// Any other value name is ignored, so only these five strength values count as a hand edit
        /// that breaks the catalogue link.
        /// </summary>
        private void OnElementValueChanges(string valueType)
        {
            switch (valueType)
            {
                case nameof(B):
                case nameof(Fc90k):
                case nameof(Ftk):
                case nameof(Fvk):
                case nameof(Rok):
                    _timberPlateThickness = null;
                    NotifyPropertyChanged(nameof(TimberPlateThickness));
                    // Cleared through the field, bypassing the Material setter, so no default
                    // thickness or category lookup runs.
                    _material = null;
                    NotifyPropertyChanged(nameof(Material));
                    MaterialName = CommonStrings.UserDefinedMaterial;
                    break;
            }
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
        }

        /// <summary>
        /// Writes the keys that the serialization constructor reads back: each link as its UID, or
        /// an empty string when there is none.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(MaterialType), MaterialType);
            if (Material != null)
            {
                info.AddValue(nameof(Material), Material.PM_UID);
            }
            else
            {
                info.AddValue(nameof(Material), string.Empty);
            }

            if (TimberPlateThickness != null)
            {
                info.AddValue(nameof(TimberPlateThickness), TimberPlateThickness.PT_UID);
            }
            else
            {
                info.AddValue(nameof(TimberPlateThickness), string.Empty);

            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            H = 250;

            var db = new TimberPlatesMaterialsStorage();
            // Goes through the Material setter, so the default material's default thickness,
            // strength values, category and plate type all follow in one step.
            Material = (TimberPlateMaterial)db.GetDefaultMaterial(S.TimberPlateMaterialDb.Value);
        }
    }
}
