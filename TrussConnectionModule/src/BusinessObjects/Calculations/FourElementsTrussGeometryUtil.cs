using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule.ViewerElements;
using System.Windows;

namespace TrussConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// This is the 4 element truss geometry class which does all the vertical and horizontal tension calculations.
    /// </summary>
    public class FourElementsTrussGeometryUtil
    {
        #region Calculating A and B for the code check.
        /// <summary>
        /// Returns the A length of the four element truss. This is the x-coordinate of the A3 point.
        /// </summary>
        /// <returns></returns>
        public double CalculateA(TrussGeometryUtilDataObject data)
        {
            return data.pA3.X;
        }

        /// <summary>
        /// This is the B value.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double CalculateB(TrussGeometryUtilDataObject data)
        {
            return data.pB3.X;
        }
        #endregion

        #region Calculating vertical shears for the t3 urojone and general equilibrium.

        /// <summary>
        /// Check if the connector is the area of the connector. True means it is in the connector area.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool IsConnectorArea(TrussGeometryUtilDataObject data)
        {
            return data.pD3.Y < data.pG3.Y;
        }
        #region Calculates the vertical shears in the tension Rjs urojone
        /// <summary>
        /// Calculates the vertical tension shear from A44 up to the E4 height minus A44 in steps of one.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double[] CalculateRjsUrojone(TrussGeometryUtilDataObject data)
        {
            var rResults = new List<double>();
            double delta = 1;
            // The loop steps by one unit and stops before E4Height minus A44, so it yields no
            // values when E4Height is at most twice A44.
            for (double y = (data.A44); y < (data.E4Height - data.A44); y += delta)
            {
               rResults.Add(this.CalculateR(y, data));
            }
            return rResults.ToArray();
        }
        #endregion

        /// <summary>
        /// This is the main equation of the shear distribution. 
        /// This calculates the value of the vertical tension shear as a function of y value.
        /// </summary>
        /// <param name="yValue"></param>
        /// <returns></returns>
        public double CalculateR(TrussGeometryUtilDataObject data, double yValue)
        {
            // This public overload only reorders the arguments for the private CalculateR.
            return this.CalculateR(yValue, data);
        }

        /// <summary>
        /// This calculates the R's in the vertical parts of the truss.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double[] CalculateRjs(TrussGeometryUtilDataObject data)
        {
            // The cast truncates N2 toward zero, so a count of 2.7 samples only two heights.
            int numberOfElements = (int)data.N2;
            double delta;
            double[] rs;
            double y;
            // A negative count gives an empty array rather than a failed allocation; a count of
            // zero also gives an empty array through the loop.
            if (numberOfElements < 0)
            {
                return new double[0];
            }
            delta = data.A24;
            rs = new double[numberOfElements];
            for (int i = 0; i < numberOfElements; i++)
            {
                // Sampling starts at E4Height minus A44 and steps downward by A24, so with
                // E4Height 200, A44 10 and A24 20 the heights are 190, 170, 150 and so on.
                y = data.E4Height - data.A44 - i * delta;
                rs[i] = CalculateR(y, data);
            }
            return rs;
        }
        #endregion



        #region These are the values needed for the vertical section of the tension.
        /// <summary>
        /// Calculates the vertical tension shear at the y distance "e".
        /// </summary>
        /// <param name="e"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private double CalculateR(double e, TrussGeometryUtilDataObject v)
        {
            // Values at or below the unrotated D3 height have no vertical section, so the shear is
            // zero there.
            if (e <= v.pD3.Y)
            {
                return 0;
            }
            // Below A44B the section is also treated as empty and gives zero.
            if (e < v.A44B)
            {
                return 0;
            }
            // Above the unrotated G3 height the section ends, so the shear is zero.
            if (e > v.pG3.Y)
            {
                return 0;
            }
            // When C3 lies at or above G3, the whole range up to G3 uses the first equation.
            if (v.pC3.Y >= v.pG3.Y)
            {
                return v.Equation_R1(e);
            }
            // Otherwise the first equation holds up to the C3 height and the second, which takes
            // no y argument, holds between C3 and G3.
            if (e <= v.pC3.Y)
            {
                return v.Equation_R1(e);
            }
            else
            {
                return v.Equation_R2();
            }
        }
        #endregion
        #region Calculates the S's
        /// <summary>
        /// Calculates the S11.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double CalculateS11(TrussGeometryUtilDataObject data)
        {
            int numberOfElements = (int)data.N3;
            // A count of exactly -1 returns 1 without sampling, while other negative counts make
            // the array allocation in CalculateSjs throw.
            if (numberOfElements == -1)
            {
                return 1;
            }
            else
            {
                // Max throws on an empty sequence, which happens when N3 truncates to zero.
                return this.CalculateSjs(data).Max();
            }
        }
        /// <summary>
        /// Calculates S11 in the Unrojone
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double CalculateS11Urojone(TrussGeometryUtilDataObject data)
        {
            // Max throws when the sampling loop adds nothing, that is when E4Height is at most
            // twice A43.
            return this.CalculateSjsUrojone(data).Max();
        }

        /// <summary>
        /// This is the big s distribution.
        /// </summary>
        /// <param name="yValue"></param>
        /// <returns></returns>
        public double CalculateS11(TrussGeometryUtilDataObject data, double yValue)
        {
            return CalculateS(yValue, data);
        }



        /// <summary>
        /// Calculates the Sjs
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double[] CalculateSjs(TrussGeometryUtilDataObject data)
        {
            int numberOfElements = (int)data.N3;
            double[] Ss;
            double delta=0;
            Ss = new double[numberOfElements];
            delta = data.A23 ;
            for (int i = 0; i < numberOfElements; i++)
            {
                // Sampling starts A43 above the bottom edge at minus half of E3Height and steps
                // upward by A23, so with E3Height 100, A43 5 and A23 10 the heights are -45, -35,
                // -25 and so on.
                double y = (-data.E3Height/2 + data.A43 + i * delta);
                Ss[i] = this.CalculateS(y, data);
            }
            return Ss;
        }
        /// <summary>
        /// Calculates the Sjs in the urojone.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double[] CalculateSjsUrojone(TrussGeometryUtilDataObject data)
        {
            var rResults = new List<double>();
            double delta = 1;
            for (double y = (data.A43); y < (data.E4Height - data.A43); y += delta)
            {
                // The loop variable is subtracted from half of E3Height, so the sampled heights
                // start A43 below the top edge and fall in steps of one.
                double yarg = data.E3Height / 2 - y;
                rResults.Add(this.CalculateS(yarg, data));
            }
            return rResults.ToArray();
        }
        #endregion
        #region Calculates the Middle zone 
        /// <summary>
        /// Yn is the lower of the rotated y-coordinates of the G3 and C3 points.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double CalculateYn11(TrussGeometryUtilDataObject data)
        {
            Point point1;
            Point point2;
            point1 = data.pG3.RotateSystemClockwise(data.E3RotInRadChanged);
            point2 = data.pC3.RotateSystemClockwise(data.E3RotInRadChanged);
            // Returns the smaller of the two rotated heights, and G3 when they are equal.
            if (point2.Y > point1.Y)
            {
                return point1.Y;
            }
            return point2.Y;
        }
      
        public double GetVmin(TrussGeometryUtilDataObject data)
        {
            return data.pD3.RotateSystemClockwise(data.E3RotInRadChanged).Y;
        }
        public double GetYmin(TrussGeometryUtilDataObject data)
        {
            return data.pA3.Y;
        }

        public double GetYmax(TrussGeometryUtilDataObject data)
        {
            return data.pE3.Y;
        }
      

        #endregion
        #region Main equations
        #region S equation
        /// <summary>
        /// This is the horizontal tension shear at the y distance "e".
        /// </summary>
        /// <param name="e"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private double CalculateS(double e, TrussGeometryUtilDataObject v)
        {
            #region not in truss
            // The bounds below use the points rotated clockwise by E3RotInRadChanged, while the
            // connector area test just after still uses the unrotated D3 and G3.
            Point pD3 = v.pD3.RotateSystemClockwise(v.E3RotInRadChanged);
            Point pA3 = v.pA3.RotateSystemClockwise(v.E3RotInRadChanged);

            Point pB3 = v.pB3.RotateSystemClockwise(v.E3RotInRadChanged);
            Point pC3 = v.pC3.RotateSystemClockwise(v.E3RotInRadChanged);
            Point pG3 = v.pG3.RotateSystemClockwise(v.E3RotInRadChanged);

            if (v.pD3.Y >= v.pG3.Y)
            {
                // Not in the connector area, so there is no section.
                return 0;
            }
            if (e >= pG3.Y)
            {
                return 0;
            }
            double bottomPlusA43 = -v.E3Height / 2 + v.A43;
            if (e < bottomPlusA43)
            {
                // Zone is out of truss. The return should be equal to zero since there is no section
                return 0;
            }
            // When G3 lies to the right of C3, heights above the rotated C3 have no section.
            if (pG3.X > pC3.X && e > pC3.Y)
            {
                return 0;
            }
            #endregion 
            #region The S is below the B point.
            // The second equation only applies when D3 is not to the right of A3 and the height is
            // below the rotated B3.
            if (pD3.X <= pA3.X && e < pB3.Y)
            {
                return v.Equation_2S(e);
            }
            #endregion

            return v.Equation_1S(e);
        }

        #endregion

        #endregion

        public enum DataType
        {
            value = 0,
            max = 1,
            min = 2,
        }
    }
}
