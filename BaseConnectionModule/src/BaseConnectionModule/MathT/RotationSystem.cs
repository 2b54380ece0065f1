/*
 * Converts a point between two frames that are rotated by an angle about the origin, with the
 * angle given in degrees or radians. RotatePoint turns the point counter-clockwise. RotateSystem
 * gives the point's coordinates in axes turned by that angle, which is the opposite turn. Applying
 * one and then the other with the same angle gives back the original point, up to rounding.
 */
namespace BaseConnectionModule.MathT
{
    using System.Windows;

    public partial class RotationSystem
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Windows.Point RotateSystem(System.Windows.Point point, double angleRotation, bool rotationInRad)
        {
            double angleRad = rotationInRad ? angleRotation : 3.1415926535897931 * angleRotation / 180.0;
            // The result is (x·cos + y·sin, y·cos − x·sin). Example: (1, 0) with 90 degrees
            // becomes about (0, −1).
            return new Point((point.Y * Sine(angleRad)) + (point.X * Cosine(angleRad)),
                (point.Y * Cosine(angleRad)) - (point.X * System.Math.Sin(angleRad)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Windows.Point RotatePoint(System.Windows.Point point, double angleRotation, bool rotationInRad)
        {
            double angleRad = rotationInRad ? angleRotation : 3.1415926535897931 * angleRotation / 180.0;
            // The result is (x·cos − y·sin, x·sin + y·cos). Example: (1, 0) with 90 degrees
            // becomes about (0, 1), a quarter turn counter-clockwise.
            return new Point((-point.Y * System.Math.Sin(angleRad)) + (point.X * System.Math.Cos(angleRad)), (point.Y * Cosine(angleRad)) + (point.X * Sine(angleRad)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RotationSystem()
        {
            EnsureRuntime();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Sine(double a)
        {
            return System.Math.Sin(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Cosine(double a)
        {
            return System.Math.Cos(a);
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
