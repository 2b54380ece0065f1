using System;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Resources;
using System.Runtime.Serialization;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Results
{
    #region [Using directives]
    using BIMCommonUtils;
    using BIMCommonUtils.Converters.Units;

    #endregion

    /// <summary>
    /// Class represents result of stretching capacity check
    /// </summary>
    public class StretchCapacityResult : AbstractCapacityResult
    {
        #region [Private fields]

        private double _sigmat0d;

        private double _ft0d;

        #endregion

        #region [Public properties]

        public double Sigmat0d
        {
            get { return _sigmat0d; }
            // Every setter re-runs VerifyResult, so Result always reflects the latest pair of
            // values; setting only one of them re-evaluates against the other's current value.
            set { _sigmat0d = ValidateValue(value); NotifyPropertyChanged("Sigmat0d"); VerifyResult(); }
        }

        public double ft0d
        {
            get { return _ft0d; }
            set { _ft0d = ValidateValue(value); NotifyPropertyChanged("ft0d"); VerifyResult(); }
        }

        public double wStretch
        {
            // Utilisation ratio, e.g. 6 / 12 gives 0.5. Math.Abs makes the ratio non-negative when
            // stress is given as a negative number. With ft0d at zero the division yields infinity
            // or NaN before ValidateValue sees it.
            get { return ValidateValue(Math.Abs(Sigmat0d / ft0d)); }
        }

        #endregion

        #region [Class overrides]

        /// <summary>
        /// Ustawia parametry dla generatora raportów.
        /// </summary>
        /// <param name="parser">Obiekt ParserParameters do inicjalizacji</param>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Keys carry the instance index, so several results of this type can fill the same
            // report without overwriting each other.
            parser["σt,0,d" + _index] = UnitsHelper.GetDisplay(Sigmat0d, S.StressUnit).ToString();
            parser["ft,0,d" + _index] = UnitsHelper.GetDisplay(ft0d, S.StressUnit).ToString();
            parser["wStretch" + _index] = UnitsHelper.GetDisplay(wStretch, S.NoUnit).ToString();
        }

        /// <summary>
        /// Gets "w" coefficient value.
        /// </summary>
        /// <returns>w coefficient</returns>
        public override double GetWspolczynnikWytezenia()
        {
            return wStretch;
        }

        /// <summary>
        /// Verifies result of calculation.
        /// </summary>
        protected override void VerifyResult()
        {
            // The check passes only when ComplexLt holds for stress against strength, so the
            // outcome at equal values depends on that comparison rather than on wStretch.
            Result = ValueConversionUtils.ComplexLt(Sigmat0d, ft0d) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
        }

        /// <summary>
        /// Serializes object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds nothing to the base data, so the two stress values are stored only if the base
            // class stores them.
            base.GetObjectData(info, context);
        }

        #endregion

        #region [Constructors]

        /// <summary>
        /// Initializes a new instance of the <see cref="StretchCapacityResult"/> class.
        /// </summary>
        public StretchCapacityResult(string index)
            : base(index)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StretchCapacityResult"/> class.
        /// </summary>
        public StretchCapacityResult(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
