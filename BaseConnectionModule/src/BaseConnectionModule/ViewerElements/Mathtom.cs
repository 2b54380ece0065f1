/*
 * Extension helpers on WPF Point that convert angles, rotate coordinates between axis systems, and
 * measure or mirror points. The RotationPoint overloads all pass into the five-argument version.
 * That version turns degrees into radians when asked, then picks a formula by direction mode and
 * by which coordinates are to change. Point is a struct, so each method works on its own copy and
 * hands the result back; callers must use the returned value.
 */
using System;
using System.Windows;

namespace BaseConnectionModule.ViewerElements
{
    public static class Mathtom
    {
        /// <summary>
        /// Tells RotationPoint and RotationBackToOrtogonalPointX which formula set to use; only
        /// these two values are tested there.
        /// </summary>
        public enum RotationDirectionMode
        {
            ClockwiseFromY = 0,
            ConterClockwiseFromX = 1
        }

        /// <summary>
        /// Chooses whether RotationPoint rewrites X alone, Y alone, or both coordinates; in the
        /// single-axis cases the other coordinate comes back unchanged.
        /// </summary>
        public enum RotationMode
        {
            OnlyX,
            OnlyY,
            BothXY
        }


        public static Point RotateSystemClockwise(this Point point, double angleInRad) // for global rotation
        {
            // Turns the axes rather than the point, so the point moves by minus the angle: (1,0)
            // at π/2 gives (0,-1).
            return new Point(point.X * Math.Cos(angleInRad) + point.Y * Math.Sin(angleInRad), (-point.X * Math.Sin(angleInRad) + point.Y * Math.Cos(angleInRad)));
        }

        /// <summary>
        /// From X System
        /// </summary>
        /// <param name="rotationInDegree">rotation in DEG</param>
        public static Point RotationPoint(this Point point, double rotationInDegree, RotationMode rotationMode)
        {
            // Defaults to degrees and the ClockwiseFromY formulas.
            bool isRotationInDegree = true;
            RotationDirectionMode rotationDirectionMode = RotationDirectionMode.ClockwiseFromY;
            return RotationPoint(point, rotationInDegree, isRotationInDegree, rotationMode, rotationDirectionMode);

        }

        /// <summary>
        /// From X System
        /// </summary>
        /// <param name="rotation">rotation in DEG if isRotationInDegree, else in RAD</param>
        public static Point RotationPoint(this Point point, double rotation, bool isRotationInDegree, RotationMode rotationMode)
        {
            // Keeps the caller's unit choice but fixes the direction mode to ClockwiseFromY.
            RotationDirectionMode rotationDirectionMode = RotationDirectionMode.ClockwiseFromY;
            return RotationPoint(point, rotation, isRotationInDegree, rotationMode, rotationDirectionMode);
        }

        /// <summary>
        /// From X System
        /// </summary>
        /// <param name="rotation">rotation in DEG if isRotationInDegree, else in RAD</param>
        public static Point RotationPoint(this Point point, double rotation, bool isRotationInDegree, RotationMode rotationMode, RotationDirectionMode rotationDirectionMode)
        {
            double alpha;
            if (isRotationInDegree)
            {
                // Degrees to radians: 180 becomes π.
                alpha = Math.PI * rotation / 180;
            }
            else
            {
                alpha = rotation;
            }
            if (rotationDirectionMode == RotationDirectionMode.ClockwiseFromY)
            {
                switch (rotationMode)
                {
                    case RotationMode.OnlyX:
                        {
                            double newX;
                            // Example: x=2, y=1 at 60° gives 2/0.5 - 1·1.732 ≈ 2.268; at 0° X is
                            // left as it was.
                            newX = point.X / Math.Cos(alpha) - (point.Y * Math.Tan(alpha));
                            point.X = newX;
                            break;
                        }
                    case RotationMode.OnlyY:
                        {
                            // Uses the magnitude of X, so points on either side of the Y axis get
                            // the same sine term added.
                            point.Y = point.Y / Math.Cos(alpha) + (Math.Abs(point.X) * Math.Sin(alpha));
                            break;
                        }
                    case RotationMode.BothXY:
                        {
                            Point rotated;
                            // Standard rotation of the point by alpha: (1,0) at 90° becomes (0,1),
                            // up to rounding.
                            rotated = new Point(point.X * Math.Cos(alpha) - point.Y * Math.Sin(alpha), (point.X * Math.Sin(alpha) + point.Y * Math.Cos(alpha)));
                            point.X = rotated.X;
                            point.Y = rotated.Y;
                            break;
                        }
                }
            }
            else if (rotationDirectionMode == RotationDirectionMode.ConterClockwiseFromX)
            {
                switch (rotationMode)
                {
                    case RotationMode.OnlyX:
                        {
                            double newX;
                            // At 90° sine is 1 and cosine 0, so X stays as it was; x=2, y=1 at 30°
                            // gives (0.866+2)/0.5 ≈ 5.73.
                            newX = (point.Y * Math.Cos(alpha) + point.X) / Math.Sin(alpha);
                            point.X = newX;
                            break;
                        }
                    case RotationMode.OnlyY:
                        {
                            break;
                        }
                    case RotationMode.BothXY:
                        {
                            break;
                        }
                }
            }

            // Returns the modified copy; the caller's own Point value is not changed.
            return point;
        }

        /// <summary>
        /// Máme nasraně otočené osy pro export
        /// Vrací bod v otočene ortogonální soustavě
        /// 
        /// exportuje se ve stupních
        /// </summary>
        /// <param name="point"></param>
        /// <param name="rotated"></param>
        /// <param name="isRotationInDegree"></param>
        /// <param name="rotationDirectionMode"></param>
        public static Point RotationBackToOrtogonalPointX(this Point point, double rotated, bool isRotationInDegree, RotationDirectionMode rotationDirectionMode)
        {
            double rotation;
            if (isRotationInDegree)
            {
                // Same degree-to-radian conversion as in RotationPoint.
                rotation = Math.PI * rotated / 180;
            }
            else
            {
                rotation = rotated;
            }
            // Stays 0 if the mode matches neither branch, for example an integer outside 0 and 1
            // cast to the enum.
            double newX=0;
            if (rotationDirectionMode == RotationDirectionMode.ClockwiseFromY)
            {
                // Same X as the BothXY rotation in RotationPoint; Y is kept as passed in.
                newX = point.X * Math.Cos(rotation) - point.Y * Math.Sin(rotation);
            }
            else if (rotationDirectionMode == RotationDirectionMode.ConterClockwiseFromX)
            {
                // At 90° this reduces to the original X, since sine is 1 and cosine 0.
                newX = (point.X * Math.Sin(rotation) - point.Y * Math.Cos(rotation));
            }

            point.X = newX;
            return point;
        }

        public static double Length(this Point point)
        {
            // Distance from the origin: (3,4) gives 5.
            return Math.Sqrt(point.X * point.X + point.Y * point.Y);
        }

        public static Point SignY(this Point point)
        {
            // Mirrors the point across the X axis, e.g. (2,3) becomes (2,-3).
            point.Y *= -1;
            return point;
        }

        /// <summary>
        /// pro grafiku
        /// </summary>
        /// <param name="point"></param>
        /// <param name="angleInRad"></param>
        public static Point RotateSystemConterClockwiseFromXWithoutCorrectSignY(Point point, double angleInRad)
        {
            double x;
            double y;
            Point rotated;

            x = point.X;
            y = point.Y;
            // Same formula as RotateSystemClockwise, but called as a plain static method rather
            // than an extension.
            rotated = new Point(x * Math.Cos(angleInRad) + y * Math.Sin(angleInRad), (-x * Math.Sin(angleInRad) + y * Math.Cos(angleInRad)));

            return rotated;
        }
    }
}
