/*
 * Works out the connector layout limits for two timber members that meet at an angle: minimum
 * spacings and distances for each member, the allowed connector counts, default distances, and the
 * rotated grid of connector positions. CalculateA fills each member's minimum values, and
 * CalculateN and SetDefaultValueA read them from the two ConnectorGeometry entries. Index 0 of
 * ConnectionGeometry and Elements is the first member and index 1 the second. ElementAngle is
 * passed to Math.Sin and Math.Cos, so it is in radians. Dividing by its sine turns a depth
 * measured square to one member into a length along the other.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BaseConnectionModule.ViewerElements;
using BIMCommonUtils;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;


namespace AngledTimberTimberConnectionModule.BusinessObjects.Calculations
{
    public class AngledCalculations : BaseCalculations
    {
        #region Methods

        /// <summary>
        /// Takes the axial force of the second member from the second entry of the NVForces list.
        /// </summary>
        protected override double GetSecondElementNForces(ConnectionData data)
        {
            return data.Forces.NVForces[1].NForce;
        }

        public override void CalculateForces(ConnectionData data)
        {
            
        }

        /// <summary>
        /// Minimum spacings and distances of each member for the angle between the members, as
        /// TimberTimberCalculations.SetMyMinMaxes works them out for a member fixed to another.
        /// </summary>
        public override void CalculateA(ConnectionData data)
        {
            // Each call fills one member's geometry, with the member's own element first and the
            // other member second, so the argument order decides which minimums are computed.
            var timber = new TimberTimberCalculations();
            var general = data.GeneralElementInformation;
            timber.SetMyMinMaxes(data.ConnectionGeometry[0], data.Forces, data.ConnectionType, general, data.Elements[0], data.Elements[1]);
            timber.SetMyMinMaxes(data.ConnectionGeometry[1], data.Forces, data.ConnectionType, general, data.Elements[1], data.Elements[0]);
        }

        public override void CalculateN(ConnectionData data)
        {
            var element = data.GeneralElementInformation as AngledElementGeneral;
            double tmpA, tmpB, tmpD, tmpPrA, tmpPrB;
            int secondElementFactor;

            // One connector per line and one line are the least that can be asked for.
            data.ConnectionGeneral.N1.MinValue = 1;
            data.ConnectionGeneral.N2.MinValue = 1;

            // Any bending moment, whether from MyForce or from Myad, raises the minimum total
            // connector count to two.
            if (ValueConversionUtils.ComplexEq(data.Forces.MyForce + data.Forces.Myad, 0d))
                data.ConnectionGeneral.N.MinValue = 1;
            else
                data.ConnectionGeneral.N.MinValue = 2;

            // The edge distance A3 of the second member counts on line 59 only when that member is
            // not continuous (CIAGLY).
            secondElementFactor = 1;
            if (element.SecondElementType == ElementTypeEnum.CIAGLY)
                secondElementFactor = 0;

            // tmpA is the governing spacing across the first member's depth. It is the larger of
            // that member's A2 minimum and the second member's A1 minimum scaled by the sine of
            // the angle. tmpB is the same pair measured along the second member's direction.
            tmpA = new[] { data.ConnectionGeometry[0].A2.MinValue, data.ConnectionGeometry[1].A1.MinValue * Math.Sin(element.ElementAngle) }.Max();
            tmpB = new[] { data.ConnectionGeometry[0].A2.MinValue / Math.Sin(element.ElementAngle), data.ConnectionGeometry[1].A1.MinValue }.Max();

            // The available depth divided by the spacing gives the number of gaps, and the smaller
            // of the two directions wins. For example, H = 200, A4 minimum = 40 and tmpA = 40 give
            // (200 - 80) / 40 = 3 gaps, so N1 allows 4 connectors if tmpPrB is not smaller.
            tmpPrA = (data.Elements[0].H - 2 * data.ConnectionGeometry[0].A4.MinValue) / tmpA;
            tmpPrB = (data.Elements[0].H / Math.Sin(element.ElementAngle) - secondElementFactor * data.ConnectionGeometry[1].A3.MinValue) / tmpB;
            tmpD = new[] { tmpPrA, tmpPrB }.Min();

            // A negative result means the edge distances alone exceed the depth, so no connector
            // fits and the maximum becomes 0 instead of a negative count.
            if (ValueConversionUtils.ComplexLt(tmpD, 0d))
                data.ConnectionGeneral.N1.MaxValue = 0;
            else
                data.ConnectionGeneral.N1.MaxValue = Math.Floor(tmpD) + 1;

            // Same count for the second member's lines. This uses only its own A2 minimum and the
            // first member's A1 minimum, without taking the larger of two values, and subtracts
            // both end distances A3 of the first member.
            tmpPrA = (data.Elements[1].H - 2 * data.ConnectionGeometry[1].A4.MinValue) / data.ConnectionGeometry[1].A2.MinValue;
            tmpPrB = (data.Elements[1].H / Math.Sin(element.ElementAngle) - 2 * data.ConnectionGeometry[0].A3.MinValue) / data.ConnectionGeometry[0].A1.MinValue;
            tmpD = new[] { tmpPrA, tmpPrB }.Min();

            if (ValueConversionUtils.ComplexLt(tmpD, 0d))
                data.ConnectionGeneral.N2.MaxValue = 0;
            else
                data.ConnectionGeneral.N2.MaxValue = Math.Floor(tmpD) + 1;

            // The total maximum is the full grid, with lines times connectors per line. A zero in
            // either count therefore gives zero.
            data.ConnectionGeneral.N.MaxValue = data.ConnectionGeneral.N2.MaxValue * data.ConnectionGeneral.N1.MaxValue;
        }

        /// <summary>
        /// Sets maximum spacings from the chosen connector counts, sets default end and edge
        /// distances that satisfy both members at once, and turns validation off for spacings that
        /// do not exist when a count is one.
        /// </summary>
        public override void SetDefaultValueA(ConnectionData data)
        {
            ConnectorGeometry geometryPreviousElement;
            ConnectorGeometry geometryElement;
            AngledElementGeneral element;
            Element element0, element1;
            ConnectorType connectorType;
            double i, iPrevious, aMax, aStMax;
            int secondElementFactor;

            geometryPreviousElement = data.ConnectionGeometry[0];
            geometryElement = data.ConnectionGeometry[1];
            element = data.GeneralElementInformation as AngledElementGeneral;
            element0 = data.Elements[0];
            element1 = data.Elements[1];
            connectorType = (ConnectorType)data.ConnectionType;

            // With N2 connectors there are N2 - 1 gaps. Clamping to at least 1 keeps a single
            // connector from dividing by zero.
            i = data.ConnectionGeneral.N2.Value - 1;
            if (i < 1)
                i = 1;

            iPrevious = data.ConnectionGeneral.N1.Value - 1;
            if (iPrevious < 1)
                iPrevious = 1;

            // A1 of the first member is spread over the second member's depth projected by the
            // angle, less two end distances. It is capped at 40 times the connector diameter, for
            // example 480 for D = 12.
            aMax = (element1.H / Math.Sin(element.ElementAngle) - 2 * geometryPreviousElement.A3.MinValue) / i;
            if (aMax > 40 * connectorType.D)
                aMax = 40 * connectorType.D;
            geometryPreviousElement.A1.MaxValue = aMax;

            // A2 of the first member uses its own depth less two edge distances. It is capped at
            // 20 times the diameter.
            aStMax = (element0.H - 2 * geometryPreviousElement.A4.MinValue) / iPrevious;
            if (aStMax > 20 * connectorType.D)
                aStMax = 20 * connectorType.D;
            geometryPreviousElement.A2.MaxValue = aStMax;

            secondElementFactor = 1;
            if (element.SecondElementType == ElementTypeEnum.CIAGLY)
                secondElementFactor = 0;

            // The second member's A1 uses the first member's projected depth with the same CIAGLY
            // rule as CalculateN, spread over N1 - 1 gaps.
            aMax = (element0.H / Math.Sin(element.ElementAngle) - secondElementFactor * geometryElement.A3.MinValue) / iPrevious;
            if (aMax > 40 * connectorType.D)
                aMax = 40 * connectorType.D;
            geometryElement.A1.MaxValue = aMax;

            aStMax = (element1.H - 2 * geometryElement.A4.MinValue) / i;
            if (aStMax > 20 * connectorType.D)
                aStMax = 20 * connectorType.D;
            geometryElement.A2.MaxValue = aStMax;

            // The first member's end distance A3, seen across the second member, becomes A3 times
            // the sine. If that falls short of the second member's edge distance A4, A3 is raised
            // to A4 divided by the sine so that both rules hold.
            if ((geometryPreviousElement.A3.MinValue * Math.Sin(element.ElementAngle)) >= geometryElement.A4.MinValue)
                ((Range)geometryPreviousElement.A3).Value = geometryPreviousElement.A3.MinValue;
            else
                ((Range)geometryPreviousElement.A3).Value = geometryElement.A4.MinValue / Math.Sin(element.ElementAngle);

            // In the same way, the first member's A4 default becomes the larger of its own minimum
            // and the second member's A3 minimum projected by the sine.
            if ((geometryElement.A3.MinValue * Math.Sin(element.ElementAngle)) >= geometryPreviousElement.A4.MinValue)
                ((Range)geometryPreviousElement.A4).Value = geometryElement.A3.MinValue * Math.Sin(element.ElementAngle);
            else
                ((Range)geometryPreviousElement.A4).Value = geometryPreviousElement.A4.MinValue;

            // With a single connector per line there is no spacing between lines in this
            // direction, so both matching spacings are set to 0 and left unchecked. Otherwise the
            // first member's A2 defaults to the larger of the two minimums, and the second
            // member's A1 value stays unchanged.
            if (data.ConnectionGeneral.N1.Value == 1)
            {
                ((Range)geometryPreviousElement.A2).Value = 0;
                geometryPreviousElement.A2.DisableValidation = true;
                ((Range)geometryElement.A1).Value = 0;
                geometryElement.A1.DisableValidation = true;
            }
            else
            {
                ((Range)geometryPreviousElement.A2).Value = new[] { geometryPreviousElement.A2.MinValue, geometryElement.A1.MinValue }.Max();
                geometryPreviousElement.A2.DisableValidation = false;
                geometryElement.A1.DisableValidation = false;
            }

            // A single line leaves no spacing along the other direction, so the matching A1 and A2
            // are zeroed and their validation is turned off. With more lines only validation is
            // turned back on, and existing values are kept.
            if (data.ConnectionGeneral.N2.Value == 1)
            {
                ((Range)geometryPreviousElement.A1).Value = 0;
                geometryPreviousElement.A1.DisableValidation = true;
                ((Range)geometryElement.A2).Value = 0;
                geometryElement.A2.DisableValidation = true;
            }
            else
            {
                geometryPreviousElement.A1.DisableValidation = false;
                geometryElement.A2.DisableValidation = false;
            }

            // The end distance A3 of a continuous second member is not used, as on line 59, so it
            // is not validated.
            if (element.SecondElementType == ElementTypeEnum.CIAGLY)
                geometryElement.A3.DisableValidation = true;
        }

        protected override ConnectorLocationsCollection GetConnectorsInElementContext(ConnectionData data, ElementResults elementResult, string elementIndex)
        {
            return base.GetConnectorsInElementContext(data, elementResult, elementIndex);
        }

        /// <summary>
        /// Lays out an N1 by N2 grid centred on the origin, with the first member's A2 as the step
        /// between columns and the second member's A2 as the step between rows. Each point is then
        /// passed through two Mathtom rotations by the member angle.
        /// </summary>
        public override ConnectorLocationsCollection CalculateConnectorsLocations(ConnectionData data)
        {
            double eC, lineSpacing, rows, colSpacing, angleC, x, y;
            ConnectorLocationsCollection locations;
            Point point;

            colSpacing = data.ConnectionGeometry[0].A2.Value;
            eC = data.ConnectionGeometry[1].A2.Value;
            lineSpacing = data.ConnectionGeneral.N1.Value;
            rows = data.ConnectionGeneral.N2.Value;
            angleC = data.GeneralElementInformation.ElementAngle;

            if (lineSpacing > 0 || rows > 0 || colSpacing > 0 || eC > 0 || (angleC > 0 && angleC < Math.PI))
            {
                locations = new ConnectorLocationsCollection();
                // Starting at minus half the grid width centres it. For example, N1 = 3 and a
                // spacing of 40 give columns at -40, 0 and 40.
                x = -(lineSpacing - 1) * colSpacing / 2;
                y = -(rows - 1) * eC / 2;

                for (var lin = 0; lin < lineSpacing; lin++)
                {
                    for (var row = 0; row < rows; row++)
                    {
                        point = new Point(x + lin * colSpacing, y + row * eC);
                        point = Mathtom.RotationPoint(point, angleC, false, default(Mathtom.RotationMode), Mathtom.RotationDirectionMode.ConterClockwiseFromX);
                        point = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(point, angleC);

                        // Each location keeps its row and column index with its coordinates.
                        locations.Add(new ConnectorLocation(point.X, point.Y, row, lin));
                    }
                }

                return locations;
            }

            // When no grid is built, any locations already on the connector type are cleared and
            // that same collection is returned. It may be null.
            if ((data.ConnectionType as ConnectorType).Locations != null)
            {
                (data.ConnectionType as ConnectorType).Locations.Clear();
            }

            return (data.ConnectionType as ConnectorType).Locations;
        }

        /// <summary>
        /// Builds separate minimum distance sets for axial force, shear and moment on a member
        /// loaded parallel to the grain. Each set is filled only when its force is not zero, and
        /// then the largest of each distance is applied.
        /// </summary>
        private void SetMinimumDistancesParallelToGrain(ConnectorGeometry geometry, InternalForces forces, ConnectorType connectorType, AngledElementGeneral element, Element element0, Element element1)
        {
            AResults normalResults, shearResults, momentResults;
            double? value;

            normalResults = new AResults();
            shearResults = new AResults();
            momentResults = new AResults();

            if (!ValueConversionUtils.ComplexEq(forces.NForce, 0d))
            {
                normalResults.a1 = 7 * connectorType.D;
                normalResults.a2 = 4 * connectorType.D;

                // Tension needs the longer loaded end distance, 7D but at least 80. For example, D
                // = 10 gives 70, which is raised to 80. Compression needs only 4D as an unloaded
                // end distance.
                if (forces.NForce > 0)
                {
                    normalResults.a3t = 7 * connectorType.D;
                    if (normalResults.a3t < 80)
                        normalResults.a3t = 80;
                }
                else
                    normalResults.a3c = 4 * connectorType.D;

                normalResults.a4t = 3 * connectorType.D;
            }

            if (!ValueConversionUtils.ComplexEq(forces.VzForce, 0d))
            {
                shearResults.a1 = 4 * connectorType.D;
                shearResults.a2 = 4 * connectorType.D;
                shearResults.a3t = 7 * connectorType.D;
                if (shearResults.a3t < 80)
                    shearResults.a3t = 80;
                shearResults.a4t = 4 * connectorType.D;
            }

            if (!ValueConversionUtils.ComplexEq(forces.MyForce, 0d))
            {
                momentResults.a1 = 7 * connectorType.D;
                momentResults.a2 = 4 * connectorType.D;
                momentResults.a3t = 7 * connectorType.D;
                if (momentResults.a3t < 80)
                    momentResults.a3t = 80;
                momentResults.a4t = 4 * connectorType.D;
            }

            ApplyMinimumDistances(geometry, normalResults, shearResults, momentResults);
        }

        /// <summary>
        /// Same scheme as the parallel-to-grain case, but spacing and distances depend on the angle
        /// between force and grain.
        /// </summary>
        private void SetMinimumDistancesAtAngleToGrain(ConnectorGeometry geometry, InternalForces forces, ConnectorType connectorType, AngledElementGeneral element, Element element0, Element element1)
        {
            AResults normalResults, shearResults, momentResults;
            double angle;

            normalResults = new AResults();
            shearResults = new AResults();
            momentResults = new AResults();
            angle = element.ElementAngle;

            if (!ValueConversionUtils.ComplexEq(forces.NForce, 0d))
            {
                // The spacing along the grain shrinks from 7D at angle 0 to 4D at a right angle,
                // through the absolute cosine. For example, at π/3 it is 5.5D.
                normalResults.a1 = (4 + 3 * Math.Abs(Math.Cos(angle))) * connectorType.D;
                normalResults.a2 = 4 * connectorType.D;

                if ((forces.NForce > 0 && (angle >= 0 && angle <= Math.PI / 2)) ||
                    (forces.NForce < 0 && (angle >= Math.PI / 2 && angle <= Math.PI)))
                {
                    normalResults.a3t = 7 * connectorType.D;
                    if (normalResults.a3t < 80)
                        normalResults.a3t = 80;
                }

                if ((forces.NForce > 0 && (angle > Math.PI / 2 && angle <= 5 * Math.PI / 6)) ||
                    (forces.NForce < 0 && (angle < Math.PI / 6 || angle <= Math.PI / 2)))
                {
                    normalResults.a3c = (1 + 6 * Math.Abs(Math.Sin(angle))) * connectorType.D;
                    if (normalResults.a3c < 4 * connectorType.D)
                        normalResults.a3c = 4 * connectorType.D;
                }

                if ((forces.NForce > 0 && (angle > 5 * Math.PI / 6 && angle <= Math.PI)) ||
                    (forces.NForce < 0 && (angle >= 0 && angle < Math.PI / 6)))
                    normalResults.a3c = 4 * connectorType.D;

                // The loaded edge distance grows with the absolute sine from 2D to 4D, but never
                // drops below 3D. At angle 0 the 2D is raised to 3D.
                normalResults.a4t = (2 + 2 * Math.Abs(Math.Sin(angle))) * connectorType.D;
                if (normalResults.a4t < 3 * connectorType.D)
                    normalResults.a4t = 3 * connectorType.D;
            }

            if (!ValueConversionUtils.ComplexEq(forces.VzForce, 0d))
            {
                shearResults.a1 = (4 + 3 * Math.Abs(Math.Cos(angle))) * connectorType.D;
                shearResults.a2 = 4 * connectorType.D;

                if (forces.VzForce < 0 && (angle > 0 || angle <= Math.PI / 3 || angle < 2 * Math.PI / 3 || angle <= Math.PI))
                {
                    shearResults.a3c = (1 + 6 * Math.Abs(Math.Sin(angle))) * connectorType.D;
                    if (shearResults.a3c < 4 * connectorType.D)
                        shearResults.a3c = 4 * connectorType.D;
                }

                if (forces.VzForce < 0 && (angle > Math.PI / 3 && angle <= 2 * Math.PI / 3))
                    shearResults.a3c = 4 * connectorType.D;

                if (forces.VzForce > 0 && (angle > 0 && angle <= Math.PI))
                {
                    shearResults.a3t = 7 * connectorType.D;
                    if (shearResults.a3t < 80)
                        shearResults.a3t = 80;
                }

                shearResults.a4t = (2 + 2 * Math.Abs(Math.Sin(angle))) * connectorType.D;
                if (shearResults.a4t < 3 * connectorType.D)
                    shearResults.a4t = 3 * connectorType.D;
            }

            // The moment set does not depend on the angle and matches the parallel-to-grain
            // values.
            if (!ValueConversionUtils.ComplexEq(forces.MyForce, 0d))
            {
                momentResults.a1 = 7 * connectorType.D;
                momentResults.a2 = 4 * connectorType.D;
                momentResults.a3t = 7 * connectorType.D;
                if (momentResults.a3t < 80)
                    momentResults.a3t = 80;
                momentResults.a4t = 4 * connectorType.D;
            }

            ApplyMinimumDistances(geometry, normalResults, shearResults, momentResults);
        }

        /// <summary>
        /// Combines the three force cases into the geometry's minimums by taking the largest
        /// candidate for each distance. A3 and A4 each draw from both their tension and compression
        /// variants. A MinValue is overwritten only when GetMaxValue returns a value; otherwise the
        /// earlier minimum stays.
        /// </summary>
        private void ApplyMinimumDistances(ConnectorGeometry geometry, AResults normalResults, AResults shearResults, AResults momentResults)
        {
            double? value;

            value = GetMaxValue(new List<double?> { normalResults.a1, shearResults.a1, momentResults.a1 });
            if (value.HasValue)
                geometry.A1.MinValue = value.Value;

            value = GetMaxValue(new List<double?> { normalResults.a2, shearResults.a2, momentResults.a2 });
            if (value.HasValue)
                geometry.A2.MinValue = value.Value;

            value = GetMaxValue(new List<double?> { normalResults.a3t, shearResults.a3t, momentResults.a3t, normalResults.a3c, shearResults.a3c, momentResults.a3c });
            if (value.HasValue)
                geometry.A3.MinValue = value.Value;

            value = GetMaxValue(new List<double?> { normalResults.a4t, shearResults.a4t, momentResults.a4t, normalResults.a4c, shearResults.a4c, momentResults.a4c });
            if (value.HasValue)
                geometry.A4.MinValue = value.Value;
        }

        #endregion
    }
}
