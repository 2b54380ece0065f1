/*
 * Holds a crack check: the acting force FvEd against the design resistance F90Rd, plus the
 * characteristic value F90Rk and he, which are carried only for the report. Setting FvEd or F90Rd
 * validates the value, raises a change notification and recomputes Result, while F90Rk and he are
 * only validated and stored. The ratio wCrack is derived on each read, and PrepareReportParameters
 * writes all five values under keys built from the index given to the constructor.
 */
using System;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Results
{
    public class CrackCapacityResult : AbstractCapacityResult
    {
        private double _f90Rk;

        private double _he;

        private double _fvEd;

        private double _f90Rd;

        public double wCrack
        {
            // FvEd = 30 and F90Rd = 40 give 0.75; a zero F90Rd produces infinity or NaN before
            // ValidateValue sees it.
            get { return ValidateValue(Math.Abs(FvEd / F90Rd)); }
        }

        public double F90Rk
        {
            get { return _f90Rk; }
            // Stored without notification or re-verification, since Result depends only on FvEd
            // and F90Rd.
            set { _f90Rk = ValidateValue(value); }
        }

        public double he
        {
            get { return _he; }
            set { _he = ValidateValue(value); }
        }

        public double FvEd
        {
            get { return _fvEd; }
            set
            {
                _fvEd = ValidateValue(value);
                NotifyPropertyChanged("FvEd");
                // Recomputed on every set, so assigning FvEd before F90Rd briefly evaluates
                // against the old or zero resistance.
                VerifyResult();
            }
        }

        public double F90Rd
        {
            get { return _f90Rd; }
            set
            {
                _f90Rd = ValidateValue(value);
                NotifyPropertyChanged("F90Rd");
                VerifyResult();
            }
        }

        public CrackCapacityResult(string index)
            : base(index)
        {
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            parser[_index + "_FvEd"] = UnitsHelper.GetDisplay(FvEd, S.ForceUnit).ToString();
            // The keys do not follow the property names: F90Rd is written as "_F90kd", F90Rk as
            // "_F90k" and he as "_f90Eff", and templates depend on these exact strings.
            parser[_index + "_F90kd"] = UnitsHelper.GetDisplay(F90Rd, S.ForceUnit).ToString();
            parser[_index + "_F90k"] = UnitsHelper.GetDisplay(F90Rk, S.ForceUnit).ToString();
            parser[_index + "_WCrack"] = UnitsHelper.GetDisplay(wCrack, S.NoUnit).ToString();
            parser[_index + "_f90Eff"] = UnitsHelper.GetDisplay(he, S.NoUnit).ToString();
        }

        public override double GetWspolczynnikWytezenia()
        {
            return wCrack;
        }

        protected override void VerifyResult()
        {
            // Result is VERIFIED only when ComplexLt holds for the signed FvEd against F90Rd; the
            // ratio alone does not decide it.
            Result = ValueConversionUtils.ComplexLt(FvEd, F90Rd) ? BaseConnectionModule.Enums.ConnectionResultEnum.VERIFIED : BaseConnectionModule.Enums.ConnectionResultEnum.NOT_VERIFIED;
        }
    }
}
