using System;
using BaseConnectionModule.Enums;
using BIMCommonUtils;

namespace BaseConnectionModule.BusinessObjects.Results
{
    /// <summary>
    /// Shear check of a steel element: Vc,Rd = Av·fy/(√3·γM0) for the gross (Av1) and the net (Av2)
    /// section, against the largest fastener shear force and the shear force Vz.
    /// </summary>
    [Serializable]
    public class SteelShearCapacityResult : AbstractCapacityResult
    {
        /// <summary>
        /// Av1 and Av2 are stored only. Setting them recomputes neither VcRd1, VcRd2 nor the
        /// verdict, so those must be set separately.
        /// </summary>
        private double _av1;
        private double _vcRd1;
        private double _av2;
        private double _vcRd2;
        private double _fvVdMax;
        private double _vz;
        private ConnectionResultEnum _rVcRd1;

        public SteelShearCapacityResult(string index) : base(index)
        {
        }

        public double Av1
        {
            get { return _av1; }
            set { _av1 = ValidateValue(value); }
        }

        public double Av2
        {
            get { return _av2; }
            set { _av2 = ValidateValue(value); }
        }

        public double VcRd1
        {
            get { return _vcRd1; }
            // Each of the four setters re-runs both checks, so the final verdict does not depend
            // on the order in which they are assigned.
            set { _vcRd1 = ValidateValue(value); NotifyPropertyChanged("VcRd1"); VerifyResult(); }
        }

        public double VcRd2
        {
            get { return _vcRd2; }
            set { _vcRd2 = ValidateValue(value); NotifyPropertyChanged("VcRd2"); VerifyResult(); }
        }

        public double FvVdMax
        {
            get { return _fvVdMax; }
            set { _fvVdMax = ValidateValue(value); NotifyPropertyChanged("FvVdMax"); VerifyResult(); }
        }

        public double Vz
        {
            get { return _vz; }
            set { _vz = ValidateValue(value); NotifyPropertyChanged("Vz"); VerifyResult(); }
        }

        /// <summary>
        /// Verdict of the gross-section check (FvVdMax against VcRd1).
        /// </summary>
        public ConnectionResultEnum RVcRd1
        {
            get { return _rVcRd1; }
            set { _rVcRd1 = value; NotifyPropertyChanged("RVcRd1"); }
        }

        public double wSteelShear
        {
            // The governing ratio is the larger of the two checks, e.g. FvVdMax 30 over VcRd1 60
            // gives 0.5 and Vz 45 over VcRd2 50 gives 0.9, so the result is 0.9.
            get { return Math.Max(ValidateValue(Math.Abs(FvVdMax / VcRd1)), ValidateValue(Math.Abs(Vz / VcRd2))); }
        }

        public override double GetWspolczynnikWytezenia()
        {
            return wSteelShear;
        }

        protected override void VerifyResult()
        {
            RVcRd1 = ValueConversionUtils.ComplexLt(FvVdMax, VcRd1) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
            // RVcRd1 must be set first because Result reads it. Both the gross and the net check
            // must pass for VERIFIED.
            Result = RVcRd1 == ConnectionResultEnum.VERIFIED && ValueConversionUtils.ComplexLt(Vz, VcRd2) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
        }
    }
}
