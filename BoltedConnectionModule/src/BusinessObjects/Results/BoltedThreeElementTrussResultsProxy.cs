/*
 * Specializes the three-element truss results proxy for the bolted module. The default
 * constructor, the serialization constructor and the report-parameter override all defer entirely
 * to the base class, so this type adds no state or logic.
 */
using System;
using TrussConnectionModule.BusinessObjects.Results;
using System.Runtime.Serialization;
using BaseConnectionModule;
using BIMCommonUtils;
using TrussConnectionModule;

namespace BoltedConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class BoltedThreeElementTrussResultsProxy : ThreeElementTrussResultsProxy
    {
        //
        // KONSTRUKTORY
        //
        public BoltedThreeElementTrussResultsProxy(): base()
        {
        }
        /// <summary>
        /// All deserialized state is restored by the base constructor, because this class declares
        /// no fields.
        /// </summary>
        public BoltedThreeElementTrussResultsProxy(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        //
        // METHODS
        //

        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            // Adds no report parameters, so the output matches the three-element base.
            base.PrepareReportParameters(parser, paramer);
        }


    }
}
