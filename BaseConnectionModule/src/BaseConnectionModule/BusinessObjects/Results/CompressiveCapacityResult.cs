/*
 * Holds the compressive check for a connection: the design force Nc, the resistance NcRd and a
 * compression class. Setting either force revalidates the value, raises a change notification and
 * recomputes Result, so Result always reflects the latest pair. The utilisation ratio is derived
 * on read, and PrepareReportParameters publishes all four values under keys prefixed by the index
 * given to the constructor.
 */
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Results
{
    public class CompressiveCapacityResult : AbstractCapacityResult
    {
        private double _nc;

        private double _ncRd;

        private int _compressionClass;

        public double wCompressive
        {
            // Computed on each read, never stored: Nc = -120 and NcRd = 200 give 0.6; a zero NcRd
            // yields infinity or NaN before ValidateValue receives it.
            get { return ValidateValue(global::System.Math.Abs(Nc / NcRd)); }
        }

        public double Nc
        {
            get { return _nc; }
            set
            {
                _nc = ValidateValue(value);
                NotifyPropertyChanged("Nc");
                // Runs after notification, so listeners of "Nc" may still see the previous Result.
                VerifyResult();
            }
        }

        public double NcRd
        {
            get { return _ncRd; }
            set
            {
                _ncRd = ValidateValue(value);
                NotifyPropertyChanged("NcRd");
                VerifyResult();
            }
        }

        public int CompressionClass
        {
            get { return _compressionClass; }
            // Unlike the forces, this setter skips validation, notification and re-verification,
            // because the class does not affect Result.
            set { _compressionClass = value; }
        }

        public CompressiveCapacityResult(string index)
            : base(index)
        {
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Report template keys are the index plus these fixed suffixes, so renaming a suffix
            // breaks the matching template field.
            parser[_index + "_Nc"] = UnitsHelper.GetDisplay(Nc, S.ForceUnit).ToString();
            parser[_index + "_NcRd"] = UnitsHelper.GetDisplay(NcRd, S.ForceUnit).ToString();
            parser[_index + "_WCompressive"] = UnitsHelper.GetDisplay(wCompressive, S.NoUnit).ToString();
            parser[_index + "_CompressionClass"] = UnitsHelper.GetDisplay(CompressionClass, S.NoUnitInt).ToString();
        }

        public override double GetWspolczynnikWytezenia()
        {
            // Supplies this check's ratio to the base contract, the same value published as
            // "_WCompressive".
            return wCompressive;
        }

        protected override void VerifyResult()
        {
            // Verified only when ComplexLt holds for the signed Nc against NcRd; the absolute
            // value is used only by the ratio.
            Result = ValueConversionUtils.ComplexLt(Nc, NcRd) ? BaseConnectionModule.Enums.ConnectionResultEnum.VERIFIED : BaseConnectionModule.Enums.ConnectionResultEnum.NOT_VERIFIED;
        }
    }
}
