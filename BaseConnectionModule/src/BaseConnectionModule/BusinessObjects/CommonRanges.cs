/*
 * Holds fixed minimum and maximum bounds as static fields, each assigned once in the static
 * constructor and exposed through get-only static properties. The runtime runs the static
 * constructor before the first use of any static member or the first instance, so every getter
 * returns the final value, and nothing else in the class writes these fields. AnMax and AnMin are
 * the only derived bounds: each is a product of HMax, BWoodMax, HMin or BSteelMin, none of which
 * is declared in this class.
 */
using System;
using System.Runtime.CompilerServices;
using DALite;

namespace BaseConnectionModule.BusinessObjects
{
    /// <summary>
    /// Deriving from DbValuesRanges lets the static constructor use HMax, BWoodMax, HMin and
    /// BSteelMin without qualification.
    /// </summary>
    public class CommonRanges : DbValuesRanges
    {

        /// <summary>
        /// Instances carry no state of their own, so every instance sees the same shared static
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommonRanges()
        {
        }

        private static double elementAngleMin;
        /// <summary>
        /// The fields have no initializers, so each holds 0 until this constructor runs, and the
        /// order in which they are declared does not matter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CommonRanges()
        { 
            // elementAngleMax is exactly eight times this value: 0.34906585 × 8 = 2.7925268.
            elementAngleMin = 0.34906585;
            elementAngleMax = 2.7925268;
            lzMin = 100;
            lzMax = 10000;
            // ldMax is assigned before ldMin. Each assignment stands alone, so the order has no
            // effect.
            ldMax = 15000;
            ldMin = 100;
            // The element and connection Ym ranges both run from 0.01 to 10, but they are kept in
            // separate fields.
            minYm = 0.01;
            maxYm = 10;
            minYmConn = 0.01;
            maxYmConn = 10;
            // The Kl and Kh ranges start at 0, while the Kmod range below starts at 0.1.
            minKl = 0;
            maxKl = 10;
            minKh = 0;
            maxKh = 10;
            // Math.Pow(10, 6) gives exactly 1,000,000.0, so N, V and M each span −1,000,000 to
            // +1,000,000, symmetric about zero.
            maxN = 1 * Math.Pow(10, 6);
            minN = -1 * Math.Pow(10, 6);
            maxV = 1 * Math.Pow(10, 6);
            minV = -1 * Math.Pow(10, 6);
            maxM = 1 * Math.Pow(10, 6);
            minM = -1 * Math.Pow(10, 6);
            maxKmod = 10;
            minKmod = 0.1;
            // The products are computed once, here, and stored. AnMax pairs the H maximum with
            // BWoodMax, while AnMin pairs the H minimum with BSteelMin, so the two bounds rest on
            // different B values. For example, if HMin were 2 and BSteelMin were 5, AnMin would be
            // 10.
            anMax = HMax * BWoodMax;
            anMin = HMin * BSteelMin;
        }

        /// <summary>
        /// NoInlining keeps each getter a real method call rather than letting the JIT inline the
        /// field read. The value returned is the same either way.
        /// </summary>
        public static double ElementAngleMin { [MethodImpl(MethodImplOptions.NoInlining)] get
            { return elementAngleMin; } }
        /// <summary>
        /// Like every field here, this is written only by the static constructor because no
        /// property has a setter.
        /// </summary>
        private static double elementAngleMax;
        public static double ElementAngleMax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return elementAngleMax; }
        }

        private static double lzMin;
        public static double LzMin
        { [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return lzMin; }
        }
        private static double lzMax;
        public static double LzMax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lzMax;
            }
        }
        private static double ldMax;
        public static double LdMax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ldMax;
            }
        }
        private static double ldMin;
        public static double LdMin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ldMin;
            }
        }
        private static double minYm;
        public static double MinYm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minYm;
            }
        }
        private static double maxYm;
        public static double MaxYm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxYm;
            }
        }
        private static double minYmConn;
        public static double MinYmConn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minYmConn;
            }
        }
        private static double maxYmConn;
        public static double MaxYmConn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxYmConn;
            }
        }
        private static double minKl;
        public static double MinKl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minKl;
            }
        }
        private static double maxKl;
        public static double MaxKl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxKl;
            }
        }
        private static double minKh;
        public static double MinKh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minKh;
            }
        }
        private static double maxKh;
        public static double MaxKh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxKh;
            }
        }

        /// <summary>
        /// MaxN is the positive bound of a pair; MinN, below, is its exact negation.
        /// </summary>
        private static double maxN;
        public static double MaxN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxN;
            }
        }
        private static double minN;
        public static double MinN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minN;
            }
        }
        private static double maxV;
        public static double MaxV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxV;
            }
        }
        private static double minV;
        public static double MinV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minV;
            }
        }
        private static double maxM;
        public static double MaxM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxM;
            }
        }
        private static double minM;
        public static double MinM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minM;
            }
        }
        /// <summary>
        /// The upper Kmod bound, 10, is 100 times the lower bound, 0.1.
        /// </summary>
        private static double maxKmod;
        public static double MaxKmod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return maxKmod;
            }
        }
        private static double minKmod;
        public static double MinKmod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minKmod;
            }
        }

        /// <summary>
        /// This field holds the product from the static constructor rather than a literal, so
        /// changing HMax or BWoodMax in the base type changes it.
        /// </summary>
        private static double anMax;
        public static double AnMax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return anMax;
            }
        }
        /// <summary>
        /// The getter returns the product stored at type initialization and does not recompute it
        /// on each read.
        /// </summary>
        private static double anMin;
        public static double AnMin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return anMin;
            }
        }
    }
}
