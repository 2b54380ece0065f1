/*
 * Holds a timber element's material category and its strength and modification values, saves and
 * loads them through System.Runtime.Serialization, and writes them into report parameters. Setting
 * MaterialCategory raises a change notice and then runs CalculateYm, which writes through the Ym
 * property. The numeric setters compare old and new values with ValueConversionUtils.ComplexEq and
 * raise NotifyOnValueChanged only on a real change, while NotifyPropertyChanged fires on every
 * set. GetObjectData and the serialization constructor must use the same key names, and
 * PrepareReportParameters reuses most of those names with the element index appended.
 */
using System;

using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Elements
{
    [Serializable]
    public class BaseTimberElement : Element
    {
        #region Private fields

        /// <summary>
        /// Loading assigns this field directly, so CalculateYm does not run on load.
        /// </summary>
        TimberMaterialEnum _materialCategory;
        double _Kl;
        bool _KlAvailable;
        bool _KlEnabled;
        double _Ym;
        double _Ftk;
        double _Fc90k;
        double _Fvk;
        double _LVLS;

        #endregion

        #region Constructors

        public BaseTimberElement(string elementName)
            : base(elementName)
        {
        }

        /// <summary>
        /// An element read from a file, under the keys that GetObjectData writes.
        /// </summary>
        public BaseTimberElement(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Fields are assigned directly rather than through the setters, so loading raises no
            // notifications and a saved Ym is kept even if it differs from the category's usual
            // value. Ftk is read from the "Fm0k" key, matching GetObjectData.
            _materialCategory = (TimberMaterialEnum)info.GetValue("MaterialCategory", typeof(TimberMaterialEnum));
            _Ym = info.GetDouble("Ym");
            _LVLS = info.GetDouble("LVLS");
            _Ftk = info.GetDouble("Fm0k");
            _Fc90k = info.GetDouble("Fc90k");
            _Fvk = info.GetDouble("Fvk");
            _Kl = info.GetDouble("Kl");
            _KlAvailable = info.GetBoolean("KlAvailable");
            _KlEnabled = info.GetBoolean("KlEnabled");
        }

        #endregion

        #region Public methods

        #region SetDefaultValues
        /// <summary>
        /// Ym and LVLS are written to their fields, so they raise no notifications, while Kl goes
        /// through its property and does notify. Category, Ftk, Fc90k, Fvk, KlAvailable and
        /// KlEnabled keep their current values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _Ym = 1.3;
            _LVLS = 0.0;
            Kl = 1.0;
        }
        #endregion

        #region ISerializable Members

        #region GetObjectData
        /// <summary>
        /// Used for saving with System.Runtime.Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base values are added first, and the keys below must match the ones the
            // serialization constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("MaterialCategory", this.MaterialCategory);
            info.AddValue("Ym", this.Ym);
            info.AddValue("LVLS", this.LVLS);
            // Ftk is stored under "Fm0k"; renaming this key without changing the constructor would
            // stop saved files from loading.
            info.AddValue("Fm0k", this.Ftk);
            info.AddValue("Fc90k", this.Fc90k);
            info.AddValue("Fvk", this.Fvk);
            info.AddValue("Kl", this.Kl);
            info.AddValue("KlAvailable", this.KlAvailable);
            info.AddValue("KlEnabled", this.KlEnabled);
        }
        #endregion

        #endregion

        #region PrepareReportParameters
        /// <summary>
        /// prepare report parameters
        /// </summary>
        /// <param name="parser"></param>
        /// <param name="paramer"></param>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // Each key is the name, an underscore and _elementIndex, so element index 2 gives
            // "Fm0k_2" and several elements can share one parser. Stresses are converted with
            // S.StressUnit, while the factors below use S.NoUnit.
            parser["Fm0k" + "_" + _elementIndex] = UnitsHelper.GetDisplay(Ftk, S.StressUnit).ToString();
            parser["Fc90k" + "_" + _elementIndex] = UnitsHelper.GetDisplay(Fc90k, S.StressUnit).ToString();
            parser["Fvk" + "_" + _elementIndex] = UnitsHelper.GetDisplay(Fvk, S.StressUnit).ToString(); //(N/mm2)
            parser["Ym" + "_" + _elementIndex] = UnitsHelper.GetDisplay(Ym, S.NoUnit).ToString();
            parser["LVLS" + "_" + _elementIndex] = UnitsHelper.GetDisplay(LVLS, S.NoUnit).ToString();
            parser["KlAvailable" + "_" + _elementIndex] = UnitsHelper.GetDisplay(Kl, S.NoUnit).ToString();
        }
        #endregion


        #region Additional functions

        #region SetYm
        /// <summary>
        /// Calculate modifiaction Ym factor
        /// </summary>
        protected virtual void CalculateYm()
        {
            // Categories not listed here leave Ym unchanged. For example, OSB sets 1.2, and
            // switching to MDF sets 1.3 through the Ym setter, which raises NotifyOnValueChanged
            // because 1.2 and 1.3 differ.
            switch (MaterialCategory)
            {
                case TimberMaterialEnum.particleboard:
                case TimberMaterialEnum.MBH:
                case TimberMaterialEnum.HB:
                case TimberMaterialEnum.MDF:
                    Ym = 1.3;
                    break;
                case TimberMaterialEnum.LVL:
                case TimberMaterialEnum.plywood:
                case TimberMaterialEnum.OSB:
                    Ym = 1.2;
                    break;
            }
        }
        #endregion

        #endregion

        #endregion

        #region Public properties

        #region MaterialCategory property

        public TimberMaterialEnum MaterialCategory
        {
            get
            {
                return _materialCategory;
            }

            set
            {
                // The setter does not compare the old and new values, so assigning the same
                // category still notifies and reruns CalculateYm. The category notice is raised
                // before Ym is recalculated.
                _materialCategory = value;
                NotifyPropertyChanged("MaterialCategory");
                CalculateYm();
            }
        }
        #endregion

        #region Kl property
        /// <summary>
        /// Kl property
        /// </summary>
        public double Kl
        {
            get
            {
                return _Kl;
            }
            set
            {
                // Kl, KlAvailable and KlEnabled raise NotifyPropertyChanged on every set and never
                // raise NotifyOnValueChanged.
                _Kl = value;
                NotifyPropertyChanged("Kl");
            }
        }
        #endregion
        #region KlAvailable property
        /// <summary>
        /// KlAvailable property
        /// </summary>
        public bool KlAvailable
        {
            get
            {
                return _KlAvailable;
            }
            set
            {
                _KlAvailable = value;
                NotifyPropertyChanged("KlAvailable");
            }
        }
        #endregion
        #region KlEnabled property
        /// <summary>
        /// KlEnabled property
        /// </summary>
        public bool KlEnabled
        {
            get
            {
                return _KlEnabled;
            }
            set
            {
                _KlEnabled = value;
                NotifyPropertyChanged("KlEnabled");
            }
        }
        #endregion

        #region Ym property
        /// <summary>
        /// Ym property
        /// </summary>
        public double Ym
        {
            get
            {
                return _Ym;
            }
            set
            {
                // NotifyOnValueChanged is raised only when ComplexEq reports a difference, and it
                // is raised before the new value is stored. NotifyPropertyChanged below always
                // fires.
                if (!ValueConversionUtils.ComplexEq(_Ym, value))
                {
                    NotifyOnValueChanged("Ym");
                }
                _Ym = value;
                NotifyPropertyChanged("Ym");
            }
        }
        #endregion
        #region Ftk property
        /// <summary>
        /// Ftk property
        /// </summary>
        public double Ftk
        {
            get
            {
                return this._Ftk;
            }

            set
            {
                // Ftk follows the same pattern as Ym: the value-change notice is raised only when
                // the value differs and before it is stored.
                if (!ValueConversionUtils.ComplexEq(_Ftk, value))
                {
                    NotifyOnValueChanged("Ftk");
                }
                _Ftk = value;
                NotifyPropertyChanged("Ftk");
            }

        }
        #endregion
        #region Fc90k property
        /// <summary>
        /// Fc90k property
        /// </summary>
        public double Fc90k
        {
            get
            {
                return this._Fc90k;
            }

            set
            {
                // Same pattern as Ftk, using the name "Fc90k".
                if (!ValueConversionUtils.ComplexEq(_Fc90k, value))
                {
                    NotifyOnValueChanged("Fc90k");
                }
                _Fc90k = value;
                NotifyPropertyChanged("Fc90k");
            }
        }
        #endregion
        #region Fvk property
        /// <summary>
        /// Fvk property
        /// </summary>
        public double Fvk
        {
            get
            {
                return this._Fvk;
            }

            set
            {
                // Same pattern as Ftk, using the name "Fvk".
                if (!ValueConversionUtils.ComplexEq(_Fvk, value))
                {
                    NotifyOnValueChanged("Fvk");
                }
                _Fvk = value;
                NotifyPropertyChanged("Fvk");
            }
        }
        #endregion

        #region LVLS property
        /// <summary>
        /// LVLS
        /// </summary>
        public double LVLS
        {
            get
            {
                return this._LVLS;
            }

            set
            {
                if (!ValueConversionUtils.ComplexEq(_LVLS, value))
                {
                    // Unlike the other factors, LVLS reports its value change under a name with
                    // the ElementIndex suffix, for example "LVLS_2".
                    NotifyOnValueChanged("LVLS" + "_" + ElementIndex);
                }
                _LVLS = value;
                // The property change is raised under both the suffixed name and the plain name,
                // so listeners on either name are updated.
                NotifyPropertyChanged("LVLS" + "_" + ElementIndex);
                NotifyPropertyChanged("LVLS");
            }
        }

        #endregion
        #endregion
    }
}
