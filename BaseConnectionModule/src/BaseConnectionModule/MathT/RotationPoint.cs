/*
 * Turns a single WPF Point by an angle, given in degrees or radians; degrees are converted to
 * radians first. Rotate picks one of three formulas by RotationMode, built on small wrappers that
 * pass straight through to System.Math. Point is a struct, so Rotate changes its own copy and
 * returns it, and the caller's value stays as it was.
 */
using System.Windows;

namespace BaseConnectionModule.MathT
{
    using System;
    using System.Windows;

    public partial class RotationPoint
    {
        /// <summary>
        /// Selects which coordinates Rotate rewrites: OnlyX and OnlyY change one coordinate and
        /// keep the other, while BothXY changes both.
        /// </summary>
        public enum RotationMode
        {
            OnlyX,
            OnlyY,
            BothXY,
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static System.Windows.Point Rotate(System.Windows.Point point, double angle, bool angleInRad, BaseConnectionModule.MathT.RotationPoint.RotationMode mode)
        {
            // When this call returns true, the point comes back untouched and no angle conversion
            // is done.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(804))
            {
                return point;
            }

            double angleRad;
            if (angleInRad)
            {
                angleRad = angle;
            }
            else
            {
                // Converts degrees to radians, so 90 becomes about 1.5708.
                angleRad = 3.1415926535897931 * angle / 180.0;
            }

            // A mode value outside the three members matches no case, so the point is returned as
            // it came in.
            switch (mode)
            {
                case RotationPoint.RotationMode.OnlyY:
                    // Using the absolute X gives the same shift to points on either side of the Y
                    // axis. Example at 30 degrees with point (2, 1): 1 / 0.866 + 2 * 0.5 ≈ 2.155.
                    point.Y = (point.Y / Cosine(angleRad)) + (Absolute(point.X) * Sine(angleRad));
                    break;

                case RotationPoint.RotationMode.BothXY:
                    // Rotates counter-clockwise about the origin, computing both coordinates from
                    // the original X and Y before either is written back. Example: (1, 0) at 90
                    // degrees gives about (0, 1).
                    System.Windows.Point rotated = new System.Windows.Point((point.X * System.Math.Cos(angleRad)) - (point.Y * System.Math.Sin(angleRad)), (point.X * Sine(angleRad)) + (point.Y * Cosine(angleRad)));
                    point.X = rotated.X;
                    point.Y = rotated.Y;
                    break;

                case RotationPoint.RotationMode.OnlyX:
                    // Near 90 degrees the cosine nears zero, so the result grows very large.
                    // Example at 45 degrees with point (1, 1): 1.414 - 1 ≈ 0.414.
                    point.X = point.X / Cosine(angleRad) - point.Y * Tangent(angleRad);
                    break;
            }

            return point;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RotationPoint()
        {
            EnsureRuntime();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Cosine(double a)
        {
            return System.Math.Cos(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Tangent(double a)
        {
            return System.Math.Tan(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Absolute(double a)
        {
            return System.Math.Abs(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Sine(double a)
        {
            return System.Math.Sin(a);
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureRuntime()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
    }
}
