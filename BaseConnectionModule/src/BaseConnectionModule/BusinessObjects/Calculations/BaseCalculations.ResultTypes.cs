using System.Linq;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// A netto parameters
    /// </summary>
    public struct ANetto
    {
        /// <summary>
        /// A area
        /// </summary>
        public double Area;
        /// <summary>
        /// Indicator if hole is in axial location of connector
        /// </summary>
        public bool IsHoleLocationAsAxial;
        /// <summary>
        /// Location on distance from center along X axis in relation to hole location
        /// </summary>
        public double MinimumAreaLocation;

        /// <summary>
        /// The ANetto initialization
        /// </summary>
        /// <param name="area">Area</param>
        /// <param name="isHoleLocationAsAxial">Indicator</param>
        /// <param name="minimumAreaLocation">Location</param>
        public ANetto(double area, bool isHoleLocationAsAxial,
            double minimumAreaLocation)
        {
            // The constructor assigns every field, which a struct constructor must do before it
            // returns; the order of the assignments has no effect.
            MinimumAreaLocation = minimumAreaLocation;
            IsHoleLocationAsAxial = isHoleLocationAsAxial;
            Area = area;
        }
    }

    /// <summary>
    /// Calculator of BaseConnectionModule model 
    /// </summary>
    public partial class BaseCalculations
    {
        #region StructsClasses

        /// <summary>
        /// Characteristic embedment strength values
        /// </summary>
        protected class WytrzymaloscCharakterystyczna
        {
            /// <summary>
            /// These four fields start at zero and stay zero until the calculation sets them, so a
            /// zero here may mean the value was never filled in.
            /// </summary>
            public double fhik;
            public double fh0ik;
            public double fh_alpha_ik;
            public double ki90;
        }

        /// <summary>
        /// Distance results
        /// </summary>
        protected class AResults
        {
            /// <summary>
            /// Null means the distance has not been determined, which is different from a distance
            /// of zero; callers must check HasValue before using it.
            /// </summary>
            public double? a1 = null;
            public double? a2 = null;
            public double? a3t = null;
            public double? a3c = null;
            public double? a4t = null;
            public double? a4c = null;
        }

        /// <summary>
        /// Extended distance results
        /// </summary>
        protected class ExtendedAResults : AResults
        {
            /// <summary>
            /// These values extend the base distance set and follow the same rule: null means not
            /// calculated.
            /// </summary>
            public double? a32t = null;
            public double? a32c = null;
            public double? a42t = null;
            public double? a42c = null;
        }

        #endregion
    }
}
