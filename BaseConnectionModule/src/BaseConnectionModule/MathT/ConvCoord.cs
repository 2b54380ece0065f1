/*
 * Maps points between a land coordinate space, where Y grows upward, and a view area of size
 * viewMax, where Y grows downward from the top. SetLandMinMax sets the visible land range and
 * recomputes the scale that both converters read, so it must run after every range change and
 * before LandToView or ViewToLand. In the default Uniform mode both axes share one scale, so
 * shapes keep their proportions.
 */
namespace BaseConnectionModule.MathT
{
    using System;
    using System.Windows;
    using BaseConnectionModule.CommonControls;

    /// <summary>
    /// manage the coordinator convert between land and view(UI) coordinator.
    /// </summary>
    public class ConvCoord
    {
        /// <summary>
        /// View units per land unit on each axis. When a range has zero width or height, the
        /// previous value is kept.
        /// </summary>
        private Point landScale;
        private ScaleMode scaleMode = ScaleMode.Uniform;
        private Point totalLandMin;
        private Point totalLandMax;
        private Point viewMax;
        private Point landMin;
        private Point landMax;
        private Point minLandSize = new Point(2, 2);

        private enum ScaleMode
        {
            None = 0,
            Stretch = 1,
            Uniform = 2
        }

        public ConvCoord()
        {
            totalLandMin = new Point(0, 0);
            totalLandMax = new Point(10, 10);
            landMin = new Point(0, 0);
            landMax = new Point(10, 10);
            viewMax = new Point(10, 10);
            landScale = new Point(1, 1);
        }

        public ConvCoord(Point _viewMax, Point _totalLandMin, Point _totalLandMax)
        {
            totalLandMin = _totalLandMin;
            totalLandMax = _totalLandMax;
            landMin = totalLandMin;
            landMax = totalLandMax;
            viewMax = _viewMax;
            // Applies the minimum size and computes landScale, which LandToView and ViewToLand
            // depend on.
            SetLandMinMax(landMin, landMax);
        }

        public Point LandScale
        {
            get { return landScale; }
        }

        public Point LandMin
        {
            get { return landMin; }
        }

        public Point LandMax
        {
            get { return landMax; }
        }

        private ScaleMode Mode
        {
            get { return scaleMode; }
            set { scaleMode = value; }
        }

        private Point CalculateLandScale()
        {
            if (landMax.X - landMin.X == 0)
            {
                return landScale;
            }

            if (landMax.Y - landMin.Y == 0)
            {
                return landScale;
            }

            double scaleX;
            if (viewMax.X == 0)
            {
                scaleX = 1;
            }
            else
            {
                scaleX = viewMax.X / (landMax.X - landMin.X);
            }

            double scaleY;
            if (viewMax.Y == 0)
            {
                scaleY = 1;
            }
            else
            {
                scaleY = viewMax.Y / (landMax.Y - landMin.Y);
            }

            // Uniform keeps the smaller factor so the whole range fits: a 100 by 50 view over a 10
            // by 10 land range gives 10 and 5, and both become 5.
            if (scaleMode == ScaleMode.Uniform)
            {
                if (scaleX > scaleY)
                {
                    scaleX = scaleY;
                }
                else
                {
                    scaleY = scaleX;
                }
            }

            return new Point(scaleX, scaleY);
        }

        public void SetLandMinMax(Point _landMin, Point _landMax)
        {
            landMin = _landMin;
            landMax = _landMax;
            double delta = landMax.X - landMin.X;
            if (delta < minLandSize.X)
            {
                // Grows the range evenly on both sides to a width of 2: min 0 and max 1 become
                // -0.5 and 1.5. A reversed range from 3 to 0 becomes 0.5 to 2.5.
                delta = (2 - delta) / 2;
                landMax.X = landMax.X + delta;
                landMin.X = landMin.X - delta;
            }

            delta = landMax.Y - landMin.Y;
            if (delta < minLandSize.Y)
            {
                delta = (2 - delta) / 2;
                landMax.Y = landMax.Y + delta;
                landMin.Y = landMin.Y - delta;
            }

            landScale = CalculateLandScale();
        }

        public Point LandToView(Point Point)
        {
            // Flips Y and rounds to whole units: with landMin (0,0), scale 5 and viewMax.Y 50,
            // land point (2,3) maps to (10,35).
            return new Point(Convert.ToInt32(Math.Round((Point.X - landMin.X) * landScale.X, 0)), viewMax.Y - Convert.ToInt32(Math.Round((Point.Y - landMin.Y) * landScale.Y, 0)));
        }

        public Point ViewToLand(Point point)
        {
            // Undoes LandToView without its rounding, so a round trip can move a point by up to
            // half a view unit's worth of land.
            return new Point(point.X / landScale.X + landMin.X, (viewMax.Y - point.Y) / landScale.Y + landMin.Y);
        }
    }
}
