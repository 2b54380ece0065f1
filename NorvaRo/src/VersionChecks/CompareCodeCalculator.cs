/*
 * Turns a dotted version into an integer code by folding its numeric parts left to right: each
 * step adds a part and multiplies by one multiplier built from a scale, a factor and the largest
 * part. SwapAndCompute takes the scale from the static Position and the factor from the static
 * Factor, whose defaults come from the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VersionChecks
{
    static class CompareCodeCalculator
    {
        internal static bool ScalesSwapped;
        internal static int Factor;
        internal static int Position;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ComputeCode(string version, IList<int> scales, int factor, int ndx)
        {
            // Empty versions, and versions with no parsable part, return a time-based value rather
            // than a repeatable code.
            int ret = (int)DateTime.UtcNow.Ticks;

            if (string.IsNullOrWhiteSpace(version))
            {
                return ret;
            }

            bool parsed = false;
            string[] ver = version.Split(new char[1] { '.' });
            int[] verData = new int[ver.Length];
            for (int i = 0; i < verData.Length; i++)
            {
                if (int.TryParse(ver[i], out verData[i]))
                {
                    parsed = true;
                }
                else
                {
                    // Parts that fail to parse count as zero.
                    verData[i] = 0;
                }
            }

            if (parsed)
            {
                ret = 0;
                // The modulus is the length-th root of int.MaxValue, about 1290 for three parts.
                // For example, "1.2.3" with factor 2 and scale 5 gives multiplier 30, and ret
                // becomes 30, 960, then 28890.
                int multiplier = factor * scales[ndx] * verData.Max() %
                    (int)Math.Pow(int.MaxValue, 1.0 / verData.Length);
                for (int j = 0; j < verData.Length; j++)
                {
                    ret += verData[j];
                    ret *= multiplier;
                }
            }

            return ret;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int SwapAndCompute(string version, IList<int> scales)
        {
            // The swap changes the caller's list, so a second call with the same Position restores
            // its order.
            var temp = scales[0];
            scales[0] = scales[Position];
            scales[Position] = temp;

            ScalesSwapped = true;

            return ComputeCode(version, scales, Factor, 0);
        }

        static CompareCodeCalculator()
        {
            ScalesSwapped = false;
            Factor = 2;
            Position = 0;
        }
    }
}
