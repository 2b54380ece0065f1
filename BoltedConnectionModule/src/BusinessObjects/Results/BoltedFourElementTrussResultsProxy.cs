/*
 * Specializes the four-element truss results proxy for the bolted module without adding fields or
 * behaviour of its own. Both constructors and the report-parameter override pass straight through
 * to the base class.
 */
using System;
using TrussConnectionModule.BusinessObjects.Results;
using System.Runtime.Serialization;


namespace BoltedConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class BoltedFourElementTrussResultsProxy : FourElementTrussResultsProxy
    {
        //
        // KONSTRUKTORY
        //
        public BoltedFourElementTrussResultsProxy(): base()
        {
        }
        /// <summary>
        /// Hands the serialized data to the base constructor; this class declares no fields, so the
        /// base holds all restored state.
        /// </summary>
        public BoltedFourElementTrussResultsProxy(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        //
        // METHODS
        //
        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            // Adds no parameters of its own, so the report gets only what the four-element base
            // prepares.
            base.PrepareReportParameters(parser, paramer);
        }
    }
}
