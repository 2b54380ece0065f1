/*
 * Static geometry helpers. One widens a caller-supplied bounding box to cover a list of points;
 * the others give the Euclidean length of a vector from the origin.
 */
using System.Collections.Generic;
using System.Windows;

namespace BaseConnectionModule.MathT
{
    public class MathT
    {
        /// <summary>
        /// Only ever widens minimumPoint and maximumPoint, so seed them with the first point or
        /// with extreme values. A null or empty list leaves both unchanged. Example: min (0,0), max
        /// (5,5) and points (2,8), (-1,3) give min (-1,0) and max (5,8).
        /// </summary>
        public static void CalculationExtremumPoint(List<Point> points, ref Point minimumPoint, ref Point maximumPoint)
        {
            if (points != null && points.Count > 0)
            {
                double minX = double.MaxValue;
                double minY = double.MaxValue;
                double maxX = double.MinValue, maxY = double.MinValue;
                foreach (var point in points)
                {
                    if (point.X < minX)
                    {
                        minX = point.X;
                    }

                    if (point.Y < minY)
                    {
                        minY = point.Y;
                    }

                    if (point.X > maxX)
                    {
                        maxX = point.X;
                    }

                    if (point.Y > maxY)
                    {
                        maxY = point.Y;
                    }
                }

                if (minX < minimumPoint.X)
                {
                    minimumPoint.X = minX;
                }

                if (minY < minimumPoint.Y)
                {
                    minimumPoint.Y = minY;
                }

                if (maxX > maximumPoint.X)
                {
                    maximumPoint.X = maxX;
                }

                if (maxY > maximumPoint.Y)
                {
                    maximumPoint.Y = maxY;
                }
            }
        }

        public static double Distance(double x, double y)
        {
            return System.Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Treats the point as a vector from the origin: (3,4) gives 5.
        /// </summary>
        public static double Distance(Point point)
        {
            return System.Math.Sqrt(point.X * point.X + point.Y * point.Y);
        }
    }
}
