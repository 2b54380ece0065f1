using System;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    /// <summary>
    /// Shared limits for angled joint input; the values are fixed in the static constructor and
    /// have no setters.
    /// </summary>
    public class AngledRanges
    {
        /// <summary>
        /// Betta ange min value
        /// </summary>
        private static double _bettaMin;
        public static double BettaMin
        {
            get { return _bettaMin; }
        }

        /// <summary>
        /// Betta angle max value
        /// </summary>
        private static double _bettaMax;
        public static double BettaMax
        {
            get { return _bettaMax; }
        }

        /// <summary>
        /// Radius min value
        /// </summary>
        private static double _rMin;
        public static double RMin
        {
            get { return _rMin; }
        }

        /// <summary>
        /// Radius max value
        /// </summary>
        private static double _rMax;
        public static double RMax
        {
            get { return _rMax; }
        }

        /// <summary>
        /// FT_TotalN min value
        /// </summary>
        private static double _totalNMin;
        public static double TotalNMin
        {
            get { return _totalNMin; }
        }

        /// <summary>
        /// FT_TotalN max value
        /// </summary>
        private static double _totalNMax;
        public static double TotalNMax
        {
            get { return _totalNMax; }
        }

        /// <summary>
        /// Runs once, before first use of any member, so the getters never return the default
        /// zeros.
        /// </summary>
        static AngledRanges()
        {
            // The angle is in radians and spans a full turn, from -π to π.
            _bettaMin = (-Math.PI);
            _bettaMax = Math.PI;
            // The fastener count may be 2 to 20, though it is stored as a double.
            _totalNMin = 2;
            _totalNMax = 20;
            // The radius may be 0 up to 1000; a zero radius is allowed.
            _rMin = 0;
            _rMax = 1000;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AngledRanges()
        {
        }
    }
}
