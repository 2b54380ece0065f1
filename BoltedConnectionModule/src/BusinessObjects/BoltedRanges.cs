using System;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects
{
    /// <summary>
    /// The class contains referential ranges, that can be used in the bolted connection.
    /// </summary>
    public class BoltedRanges : CommonRanges
    {
        /// <summary>
        /// Strengths are stored in pascals, while the ring lengths are plain millimetre values.
        /// </summary>
        private static readonly double minFuk;
        private static readonly double maxFuk;
        private static readonly double minLb;
        private static readonly double maxLb;

        /// <summary>
        /// <para>Gets the minimum referential value for the characteristic tensile strength of a bolt: 330 MPa,</para>
        /// </summary>
        public static double MinFuk
        {
            // Read-only outside the static constructor, so the ranges stay fixed for the process.
            get { return minFuk; }
        }

        /// <summary>
        /// <para>Gets the maximum referential value for the characteristic tensile strength of a bolt: 10 000 MPa,</para>
        /// </summary>
        public static double MaxFuk
        {
            get { return maxFuk; }
        }

        /// <summary>
        /// <para>Gets the minimum referential value, as defined in the common ranges.</para>
        /// </summary>
        public static double MinYms
        {
            // Forwards the common range, so bolted connections share the same limits as the other
            // connection types.
            get { return CommonRanges.MinYm; }
        }

        /// <summary>
        /// <para>Gets the maximum referential value, as defined in the common ranges.</para>
        /// </summary>
        public static double MaxYms
        {
            get { return CommonRanges.MaxYm; }
        }

        /// <summary>
        /// <para>Gets the minimum referential value for effective stringing of bolted ring</para>
        /// <para> around the circumference of the connector  - 1 mm.</para>
        /// </summary>
        public static double MinLb
        {
            get { return minLb; }
        }


        /// <summary>
        /// <para>Gets the maximum referential value for effective stringing of bolted ring</para>
        /// <para> around the circumference of the connector  - 1500 mm.</para>
        /// </summary>
        public static double MaxLb
        {
            get { return maxLb; }
        }

        /// <summary>
        /// Initializes a new instance of the BoltedRanges class.
        /// </summary>
        public BoltedRanges()
        {
        }

        /// <summary>
        /// Initializes static members of the BoltedRanges class.
        /// Default values of global referential ranges.
        /// </summary>
        static BoltedRanges()
        {
            //Bolt
            minFuk = 330d * Math.Pow(10, 6);
            // 10^6 * 10000 = 1.0e10 Pa, which equals the documented 10 000 MPa; the minimum 330 *
            // 10^6 Pa equals 330 MPa.
            maxFuk = Math.Pow(10, 6) * 10000;
            // Ring lengths in millimetres, 1 to 1500, with no unit scaling applied.
            minLb = 1;
            maxLb = 1500;
        }
    }
}
