/*
 * Builds a grid of bolt positions centred on the origin from a connection's geometry and general
 * data, optionally keeping only a checkerboard subset when SetType is PRZESTAWIONY. It also
 * validates all input parts and stores a verified or not-verified flag in the results. The private
 * helpers scale a bolt's distance for a bolt group, compute an angle from a bolt's offsets, and
 * scan horizontal cuts through circular holes for the widest one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using System.Windows;
using BaseConnectionModule.MathT;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public partial class BaseCalculations
    {
        public virtual ConnectorLocationsCollection CalculateConnectorsLocations(ConnectionData data)
        {
            // Width and height are the column and row spacing of the grid.
            double width = ((Range)data.ConnectionGeometry[0].A1).Value;
            double height = ((Range)data.ConnectionGeometry[0].A2).Value;
            double diameter = 0;
            // The diameter stays 0 unless the first geometry is plate geometry, so it only shifts
            // the columns for plates.
            CommonPlateConnectorGeometry plateGeometry = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;
            if (plateGeometry != null)
                diameter = ((Range)plateGeometry.A32).Value;
            double numberOfBoltsOy = ((Range)(data.ConnectionGeneral.N1)).Value;
            double numberOfBoltsOx = ((Range)(data.ConnectionGeneral.N2)).Value;
            bool dualArrangement = (data.ConnectionGeneral.SetType == ConnectionSetTypeEnum.PRZESTAWIONY);
            double y1y2 = ((Range)data.ConnectionGeometry[0].A3).Value;

            double startingX;
            double startingY;
            int k, j;

            // If every count and dimension is zero or negative, the connector type's predefined
            // locations are returned instead of a new grid.
            if (!(numberOfBoltsOy > 0 || numberOfBoltsOx > 0 || width > 0 || height > 0 || y1y2 > 0 || diameter > 0))
                return ((ConnectorType)data.ConnectionType).Locations;

            ConnectorLocationsCollection locations = new ConnectorLocationsCollection();

            for (j = 0; j < numberOfBoltsOx; j++)
            {
                for (k = 0; k < numberOfBoltsOy; k++)
                {
                    if (dualArrangement)
                    {
                        // The staggered layout skips cells where k and j have the same parity. For
                        // example, a 2 by 2 grid keeps only (0,1) and (1,0).
                        if((k%2==0) & (j%2==0) || !(k%2==0) & !(j%2==0))
                            continue;
                    }
                    // This centres the columns, then shifts them by half of diameter minus y1y2.
                    // For example, 3 columns, width 50 and no shift give -50, 0 and 50.
                    startingX = (-(numberOfBoltsOx - 1) * width + diameter - y1y2) / 2;
                    // This centres the rows. For example, 4 rows at height 40 give -60, -20, 20
                    // and 60.
                    startingY = -(numberOfBoltsOy- 1) * height / 2;
                    locations.Add(new ConnectorLocation(startingX + j * width, startingY + k * height, j, k));
                }
            }

            return locations;
        }

        /// <param name="e">main distance of group of bolts</param>
        /// <param name="boltsInGroup">collection of bolts that belong to the group</param>
        /// <param name="boltPosition">position of a bolt</param>
        private double BoltsInGroupBolts(double e, ConnectorLocationsCollection boltsInGroup, Point boltPosition)
        {
            // Despite its name, this value is the sum of Z squared over bolts whose X is 0.
            double numberOfBoltsInGroup = (from bolt in boltsInGroup where bolt.X == 0 select bolt).Sum(x => x.Z * x.Z);
            if (numberOfBoltsInGroup == 0)
            {
                return 0;
            }

            // For example, e 10 and one bolt with Z 2 give 5, so a bolt at (3,4) returns 25.
            numberOfBoltsInGroup = e / Math.Sqrt(numberOfBoltsInGroup);

            return numberOfBoltsInGroup * (Math.Sqrt(boltPosition.X * boltPosition.X + boltPosition.Y * boltPosition.Y));
        }

        private double centerGlobalCoord(double bolt_x, double bolt_y, double LCc, Point thisBoltPosition, double Alpha_a1)
        {
            double alpha;
            double beta;
            Point P1;

            // Alpha and beta are directions along the rotated axes, flipped by the signs of the
            // bolt offsets, so only the absolute offsets are used below.
            if (bolt_x < 0)
                alpha = Alpha_a1 + System.Math.PI;
            else
                alpha = Alpha_a1;

            if (bolt_y < 0)
                beta = Alpha_a1 + 3 * System.Math.PI / 2;
            else
                beta = Alpha_a1 + System.Math.PI / 2;

            double positionAngle = System.Math.Atan2(thisBoltPosition.Y, thisBoltPosition.X);
            if (positionAngle < 0)
                positionAngle = positionAngle + 2 * System.Math.PI;

            double sframes;
            // Sframes points perpendicular to the bolt's position angle, on the side chosen by the
            // sign of LCc.
            if (LCc >= 0)
            {
                sframes = positionAngle - System.Math.PI / 2;
            }
            else
            {
                sframes = positionAngle + System.Math.PI / 2;
            }

            if (sframes < 0)
                sframes = sframes + 2 * System.Math.PI;

            MathT.MathT.Distance(thisBoltPosition);

            double bolt_x_let = System.Math.Abs(bolt_x);
            double bolt_y_let = System.Math.Abs(bolt_y);
            double l = System.Math.Abs(LCc);

            P1 = new Point(bolt_x_let * Math.Cos(alpha) + bolt_y_let * Math.Cos(beta) + l * System.Math.Cos(sframes), bolt_x_let * System.Math.Sin(alpha) + bolt_y_let * Math.Sin(beta) + l * Math.Sin(sframes));

            double result = System.Math.Atan2(P1.Y, P1.X);
            // The result is relative to Alpha_a1 and is not normalised to any range.
            result = result - Alpha_a1;

            return result;
        }

        /// <summary>
        /// This func manages all required calculation. All parameters get values in [mm]. Output should have [mm] units.
        /// </summary>
        /// <param name="data">Input data model for a connection.</param>
        public virtual void CalculateFinalResults(ConnectionData data)
        {
        }

        /// <summary>
        /// Checks if geometry data is complete and reasonable
        /// </summary>
        /// <param name="data">Data model for a connection</param>
        public virtual void ValidateGeometry(ConnectionData data)
        {
            var correct = true;

            // The &= keeps calling IsValid on every part even after an earlier part has failed.
            foreach (IVerifyAble geometry in data.ConnectionGeometry)
                correct &= geometry.IsValid();

            correct &= ((ConnectorType)data.ConnectionType).IsValid();
            correct &= data.ConnectionGeneral.IsValid();

            if (correct)
                ((GeneralResults) data.Results).GeometryControl = ConnectionResultEnum.VERIFIED;
            else
            {
                Log.Log("Incomplete or invalid input data.", true, data.ConnectionIdentifier);
                ((GeneralResults) data.Results).GeometryControl = ConnectionResultEnum.NOT_VERIFIED;
            }
        }

        private static double MaxHolesWidth(List<Point> holePoints, double radius, double step, out double position)
        {
            // Min throws on an empty list, so at least one hole is required.
            double minY = holePoints.Min(p => p.Y);
            double maxY = holePoints.Max(p => p.Y);
            double maxWidth = 0;
            double y = minY;
            // If no cut ever has positive width, position stays maxY.
            position = maxY;

            // The do-while tests at least one cut, so a single row of holes still gets measured.
            // Step must be positive for y to reach maxY.
            do
            {
                double width = 0;
                double distance;
                foreach (Point hole in holePoints)
                {
                    distance = System.Math.Abs(hole.Y - y);
                    if (distance < radius)
                        width += System.Math.Sqrt(radius * radius - distance * distance);
                }

                if (width > maxWidth)
                {
                    maxWidth = width;
                    position = y;
                }

                y += step;
            } while (y < maxY);

            return maxWidth;
        }
    }
}
