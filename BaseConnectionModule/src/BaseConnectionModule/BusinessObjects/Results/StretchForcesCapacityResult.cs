/*
 * Holds the outcome of a tension capacity check, where the acting force Nt and the resistance NtRd
 * decide the pass or fail status and the utilisation ratio. The other values are kept only so they
 * can appear in the report. Setting Nt or NtRd passes the value through ValidateValue, raises a
 * change notification and re-runs VerifyResult, so Result always reflects the latest pair.
 * PrepareReportParameters writes display-unit values into the parser under index-based keys.
 */
using System;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Results
{
    public class StretchForcesCapacityResult : AbstractCapacityResult
    {
        /// <summary>
        /// Each backing field is written only by its property setter, after ValidateValue.
        /// </summary>
        private double _nt;
        private double _ntRd;
        private double _nplRd;
        private double _d0;
        private double _ad1;
        private double _ad2;
        private double _s;
        private double _ad;
        private double _nuRd;

        public double Nt
        {
            get { return _nt; }
            set
            {
                _nt = ValidateValue(value);
                NotifyPropertyChanged("Nt");
                VerifyResult();
            }
        }
		public double NtRd
        {
            get { return _ntRd; }
            set
            {
                _ntRd = ValidateValue(value);
                NotifyPropertyChanged("NtRd");
                VerifyResult();
            }
        }
		
		/// <summary>
		/// These are plain integer auto-properties with no validation, notification or
		/// re-verification.
		/// </summary>
		public int npmax { get; set; }
		public int nb { get; set; }
		public int nbColumn { get; set; }
		
		public int npmaxColumn { get; set; }
		/// <summary>
		/// Unlike Nt and NtRd, these setters neither notify nor re-verify, so changing them leaves
		/// Result untouched.
		/// </summary>
		public double NplRd
        {
            get { return _nplRd; }
            set { _nplRd = ValidateValue(value); }
        }
		public double d0
        {
            get { return _d0; }
            set { _d0 = ValidateValue(value); }
        }
		public double Ad1
        {
            get { return _ad1; }
            set { _ad1 = ValidateValue(value); }
        }
		public double Ad2
        {
            get { return _ad2; }
            set { _ad2 = ValidateValue(value); }
        }
		public double s
        {
            get { return _s; }
            set { _s = ValidateValue(value); }
        }
		public double Ad
        {
            get { return _ad; }
            set { _ad = ValidateValue(value); }
        }
		public double NuRd
        {
            get { return _nuRd; }
            set { _nuRd = ValidateValue(value); }
        }
		
        /// <summary>
        /// This is the utilisation ratio |Nt / NtRd|, with the sign dropped: for example, Nt = -150
        /// and NtRd = 200 give 0.75.
        /// </summary>
        public double wStretchForces
        {
            get { return ValidateValue(Math.Abs(Nt / NtRd)); }
        }
		
        public StretchForcesCapacityResult(string index) : base(index)
        {

        }
		
		/// <summary>
		/// Every key starts with "N_Rd_" plus the constructor's index, so results with different
		/// indexes fill separate placeholders in one report.
		/// </summary>
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			parser["N_Rd_" + _index + "_p"] = UnitsHelper.GetDisplay(wStretchForces, S.NoUnit).ToString();
			parser["N_Rd_" + _index + "_N"] = UnitsHelper.GetDisplay(Nt, S.ForceUnit).ToString();
			parser["N_Rd_" + _index + "_N_Rd"] = UnitsHelper.GetDisplay(NtRd, S.ForceUnit).ToString();
			parser["N_Rd_" + _index + "_N_n_Rd"] = UnitsHelper.GetDisplay(NplRd, S.ForceUnit).ToString();
			parser["N_Rd_" + _index + "_and"] = UnitsHelper.GetDisplay(NuRd, S.ForceUnit).ToString();
			parser["N_Rd_" + _index + "_g_M0"] = UnitsHelper.GetDisplay(d0, S.ElementSectionUnit).ToString();
			parser["N_Rd_" + _index + "_V_Rd"] = UnitsHelper.GetDisplay(s, S.ElementSectionUnit).ToString();
			parser["N_Rd_" + _index + "_A"] = UnitsHelper.GetDisplay(Ad1, S.ElementSectionAreaUnit).ToString();
			parser["N_Rd_" + _index + "_A_n"] = UnitsHelper.GetDisplay(Ad2, S.ElementSectionAreaUnit).ToString();
			parser["N_Rd_" + _index + "_A_netto"] = UnitsHelper.GetDisplay(Ad, S.ElementSectionAreaUnit).ToString();
			parser["N_Rd_" + _index + "_max_d"] = UnitsHelper.GetDisplay(npmax, S.NoUnitInt).ToString();
		}
        /// <summary>
        /// Hands wStretchForces to the base class as this result's utilisation ratio.
        /// </summary>
        public override double GetWspolczynnikWytezenia()
        {
            return wStretchForces;
        }

        /// <summary>
        /// Result is VERIFIED when ValueConversionUtils.ComplexLt(Nt, NtRd) holds, otherwise
        /// NOT_VERIFIED. Both the Nt and NtRd setters call this, so setting Nt first compares it
        /// against NtRd's default of zero.
        /// </summary>
        protected override void VerifyResult()
        {
            Result = ValueConversionUtils.ComplexLt(Nt, NtRd) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
        }
    }

}
