/*
 * Holds intermediate and final values of a timber-to-timber connection calculation on top of
 * ObsoleteResults. Each double is exposed through a plain get/set property. The constructor
 * pre-creates the nested RCalculationResults object. Report preparation adds nothing beyond the
 * base parameters.
 */
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.BusinessObjects
{
    public class TimberTimberResults : ObsoleteResults
    {
        //
        // FIELDS
        //

        double fh1k1;
        double fh2k1;

        double k1_901;
        double k2_901;

        double Myd1;
        double Myk1;

        double fha1k1;
        double fha2k1;

        double fh1d1;
        double fh2d1;

        double betta1;

        /// <summary>
        /// Backing field for RdSzczegolowe. The default constructor fills it, so it is non-null
        /// unless a caller assigns null later.
        /// </summary>
        private RCalculationResults RdSzczegolowe1;

        double nef1;
        double nobl1;


        /// <summary>
        /// These properties read and write their fields directly with no range checks, so negative,
        /// zero or NaN values are stored exactly as given.
        /// </summary>
        public double fh1k { get => fh1k1; set => fh1k1 = value; }
        public double fh2k { get => fh2k1; set => fh2k1 = value; }
        public double k1_90 { get => k1_901; set => k1_901 = value; }
        public double k2_90 { get => k2_901; set => k2_901 = value; }

        public double Myd { get => Myd1; set => Myd1 = value; }
        public double Myk { get => Myk1; set => Myk1 = value; }

        public double fha1k { get => fha1k1; set => fha1k1 = value; }
        public double fha2k { get => fha2k1; set => fha2k1 = value; }

        public double fh1d { get => fh1d1; set => fh1d1 = value; }
        public double fh2d { get => fh2d1; set => fh2d1 = value; }

        public double betta { get => betta1; set => betta1 = value; }
        public RCalculationResults RdSzczegolowe { get => RdSzczegolowe1; set => RdSzczegolowe1 = value; }


        public TimberTimberResults() :base()
        {
            // Creating the nested results here lets callers fill RdSzczegolowe without first
            // checking it for null.
            RdSzczegolowe = new RCalculationResults();
        }
        /// <summary>
        /// Same pass-through pattern as the properties above, though these two are declared after
        /// the constructor.
        /// </summary>
        public double nef { get => nef1; set => nef1 = value; }
        public double nobl { get => nobl1; set => nobl1 = value; }

        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            // None of the fields above are passed to the report parser here; only the base
            // parameters are prepared.
            base.PrepareReportParameters(parser, paramer);

        }
    }
}
