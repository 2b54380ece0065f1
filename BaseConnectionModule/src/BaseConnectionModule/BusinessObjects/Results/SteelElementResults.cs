/*
 * Extends a base element result with two steel checks, stretch-force capacity and steel shear
 * capacity. Reporting, validation and the ratio calculation each run the base logic first and then
 * fold in these two sub-results. The other methods dereference both properties, so they must be
 * set, by ConstructResultsObjects or the setters, before those calls.
 */
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.Enums;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace BaseConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class SteelElementResults : ElementResults
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // The sub-results add their parameters after the base, using the same parser and
            // paramer string.
            stretchForcesCapacityResult.PrepareReportParameters(parser, paramer);
            steelShearCapacityResult.PrepareReportParameters(parser, paramer);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SteelElementResults(string index) : base(index)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SteelElementResults(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ConstructResultsObjects()
        {
            base.ConstructResultsObjects();
            // Both sub-results take the element's own _index, so they report under the same index.
            stretchForcesCapacityResult = new StretchForcesCapacityResult(_index);
            steelShearCapacityResult = new SteelShearCapacityResult(_index);
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void InvalidateResults()
        {
            // Only these two sub-results are reset here, and each goes back to NOT_VERIFIED.
            stretchForcesCapacityResult.Result = ConnectionResultEnum.NOT_VERIFIED;
            steelShearCapacityResult.Result = ConnectionResultEnum.NOT_VERIFIED;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsValid()
        {
            // The non-short-circuit & runs all three IsValid calls even when an earlier one is
            // false, and returns true only if every one is true.
            return base.IsValid() & stretchForcesCapacityResult.IsValid() & steelShearCapacityResult.IsValid();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double GetWspolczynnikWytezenia()
        {
            double results = base.GetWspolczynnikWytezenia();
            // The result is the largest of the three ratios. For example, base 0.4, stretch 0.9
            // and shear 0.7 give 0.9.
            double[] c = new double[3];
            c[0] = results;
            c[1] = stretchForcesCapacityResult.GetWspolczynnikWytezenia();
            c[2] = steelShearCapacityResult.GetWspolczynnikWytezenia();
            return c.Max();
        }

        private StretchForcesCapacityResult _stretchForcesCapacityResult;

        public StretchForcesCapacityResult stretchForcesCapacityResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _stretchForcesCapacityResult;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _stretchForcesCapacityResult = value;
            }
        }

        private SteelShearCapacityResult _steelShearCapacityResult;

        public SteelShearCapacityResult steelShearCapacityResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _steelShearCapacityResult;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _steelShearCapacityResult = value;
            }
        }
    }
}
