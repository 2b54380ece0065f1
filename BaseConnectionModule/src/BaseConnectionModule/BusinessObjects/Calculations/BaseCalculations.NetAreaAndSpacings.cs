/*
 * Computes two results for a plate connection: the net area of an element once connector holes are
 * taken out, and the minimum connector distances written into the plate geometry. CalculateANetto
 * rotates the active connector positions, sorts them by rotated Y and finds the row with the most
 * holes. It then checks whether the rows just below and above line up with that row in X, and
 * takes hole widths from MaxHolesWidth. CalculateA builds one set of distance limits per non-zero
 * force and stores what GetMaxValue returns for each distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Runtime.CompilerServices;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Forces;
using System.Windows.Controls;
using System.Xml.Serialization;

using BIMCommonUtils;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public partial class BaseCalculations
    {
        /// <summary>
        /// Returns thickness times width minus the hole widths deducted along the critical row,
        /// together with where that row lies and whether the holes line up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ANetto CalculateANetto(ConnectorLocationsCollection connectorsLocations, double connectorDiameter, double elementWidth, double elementThickness, double elementAmount, double rotationInRad)
        {
            double holeSeekPositionTorerance = Constants.DoublePrecissionDeltaInDoubleComparsion;
            // Thickness is scaled by the element count, so two elements 10 thick give 20, and
            // every area below is for the combined elements.
            elementThickness *= elementAmount;
            double minimumAreaLocation = 0;
            bool isHoleLocationAsAxial = true;
            ANetto aNetto = new ANetto(0, isHoleLocationAsAxial, minimumAreaLocation);

            if (connectorsLocations == null)
                throw new ArgumentOutOfRangeException();

            // With no connectors the gross area is returned, e.g. width 100 and thickness 20 give
            // 2000.
            if (connectorsLocations.Count == 0)
            {
                aNetto.Area = elementWidth * elementThickness;
                return aNetto;
            }

            // One connector takes off exactly one diameter, e.g. (100 - 18) * 20 = 1640, and its
            // unrotated Z is reported as the location.
            if (connectorsLocations.Count == 1)
            {
                aNetto.MinimumAreaLocation = connectorsLocations[0].Z;
                aNetto.Area = (elementWidth - connectorDiameter) * elementThickness;
                return aNetto;
            }

            List<Point> connectorGroupLocation = new List<Point>();
            foreach (ConnectorLocation connectorLocation in connectorsLocations)
            {
                if (!connectorLocation.IsActive)
                    continue;

                // Connector Z becomes the point's X and connector X its Y, so after rotation a row
                // is a group of holes sharing the rotated Y.
                Point location = new Point(connectorLocation.Z, connectorLocation.X);
                Point rotatedLocation = MathT.RotationSystem.RotatePoint(location, rotationInRad, true);
                // Rotation can leave tiny residues near zero; snapping them to exact zero keeps
                // such coordinates equal to unrotated zeros.
                if (rotatedLocation.X.ComplexEq(0))
                    rotatedLocation.X = 0;
                if (rotatedLocation.Y.ComplexEq(0))
                    rotatedLocation.Y = 0;
                connectorGroupLocation.Add(rotatedLocation);
            }

            // Sorting by Y puts the holes of one row next to each other, which the index
            // arithmetic with rowStartIndex below relies on.
            connectorGroupLocation.Sort(delegate(Point p1, Point p2)
            {
                return p1.Y.CompareTo(p2.Y);
            });

            int rowHolesCount = 0;
            double nValueY = 0;
            double kValueY = 0;
            // Each point's Y is tried as a row and the holes within tolerance are counted. Strict
            // > keeps the lowest row on ties, e.g. Y values 0, 0, 50, 50, 50 pick the row at 50
            // with 3 holes.
            for (int k = 0; k < connectorGroupLocation.Count; k++)
            {
                kValueY = connectorGroupLocation[k].Y;
                int holesInRow = connectorGroupLocation.Count(x => Math.Abs(x.Y - kValueY) <= holeSeekPositionTorerance);
                if (holesInRow > rowHolesCount)
                {
                    rowHolesCount = holesInRow;
                    nValueY = kValueY;
                }
            }

            // Because the list is sorted, the main row occupies indices rowStartIndex to
            // rowStartIndex + rowHolesCount - 1.
            int rowStartIndex = connectorGroupLocation.FindIndex(x => Math.Abs(x.Y - nValueY) <= holeSeekPositionTorerance);
            List<Point> colConnGroupLocation = (from x in connectorGroupLocation where Math.Abs(x.Y - nValueY) <= holeSeekPositionTorerance select x).ToList();
            isHoleLocationAsAxial = true;
            List<Point> colConnGroupLocationLo = new List<Point>();
            List<Point> colConnGroupLocationHi = new List<Point>();

            // The entry just before the main row gives the Y of the row below; a hole there whose
            // X matches no hole in the main row marks the layout as staggered.
            if (rowStartIndex > 0)
            {
                double nLoValueY = connectorGroupLocation[rowStartIndex - 1].Y;
                colConnGroupLocationLo = (from x in connectorGroupLocation where Math.Abs(x.Y - nLoValueY) <= holeSeekPositionTorerance select x).ToList();
                foreach (Point point in colConnGroupLocationLo)
                {
                    if (colConnGroupLocation.FindIndex(x => Math.Abs(x.X - point.X) <= holeSeekPositionTorerance) == -1)
                    {
                        isHoleLocationAsAxial = false;
                        break;
                    }
                }
            }

            // The row above starts right after the main row and is only checked while the layout
            // still counts as axial, so once the row below fails, colConnGroupLocationHi stays
            // empty.
            if (isHoleLocationAsAxial && rowStartIndex + rowHolesCount < connectorGroupLocation.Count)
            {
                double nHiValueY = connectorGroupLocation[rowStartIndex + rowHolesCount].Y;
                colConnGroupLocationHi = (from x in connectorGroupLocation where Math.Abs(x.Y - nHiValueY) <= holeSeekPositionTorerance select x).ToList();
                foreach (Point point in colConnGroupLocationHi)
                {
                    if (colConnGroupLocation.FindIndex(x => Math.Abs(x.X - point.X) <= holeSeekPositionTorerance) == -1)
                    {
                        isHoleLocationAsAxial = false;
                        break;
                    }
                }
            }

            double toleranceForHole;
            // Tolerance passed to MaxHolesWidth is a tenth of the diameter, e.g. 2 for a diameter
            // of 20.
            toleranceForHole = connectorDiameter / 10;
            double yAxisForNet1;
            double aNettoL = MaxHolesWidth(colConnGroupLocation, connectorDiameter, toleranceForHole, out yAxisForNet1);
            minimumAreaLocation = yAxisForNet1;

            // For a staggered layout the deduction of one neighbouring row is added to the main
            // row's, and the location moves to that row.
            if (!isHoleLocationAsAxial)
            {
                double aNettoLo = 0;
                double aNettoHi = 0;
                double yAxisForNet2 = 0;
                double yAxisForNet3 = 0;

                if (colConnGroupLocationLo.Count > 0)
                {
                    aNettoLo = MaxHolesWidth(colConnGroupLocationLo, connectorDiameter, toleranceForHole, out yAxisForNet2);
                    // A row below whose location lies more than 200 from the main row's adds
                    // nothing, e.g. a distance of 150 keeps it and 250 drops it.
                    if (200 - Math.Abs(minimumAreaLocation - yAxisForNet2) < 0)
                        aNettoLo = 0;
                }

                if (colConnGroupLocationHi.Count > 0)
                {
                    aNettoHi = MaxHolesWidth(colConnGroupLocationHi, connectorDiameter, toleranceForHole, out yAxisForNet3);
                    // Same 200 limit for the row above.
                    if (200 - Math.Abs(yAxisForNet3 - minimumAreaLocation) < 0)
                        aNettoHi = 0;
                }

                // The larger neighbour deduction wins; on a tie the row above is used.
                if (aNettoLo > aNettoHi)
                {
                    aNettoL += aNettoLo;
                    minimumAreaLocation = yAxisForNet2;
                }
                else
                {
                    aNettoL += aNettoHi;
                    minimumAreaLocation = yAxisForNet3;
                }
            }

            // E.g. combined thickness 20, width 100 and a deduction of 36 give 20 * 64 = 1280.
            aNetto.Area = elementThickness * (elementWidth - aNettoL);
            aNetto.IsHoleLocationAsAxial = isHoleLocationAsAxial;
            aNetto.MinimumAreaLocation = minimumAreaLocation;
            return aNetto;
        }

        /// <summary>
        /// Returns without changes when the first geometry is not a CommonPlateConnectorGeometry;
        /// otherwise sets the MinValue of A1, A2, A3, A4, A32 and A42.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalculateA(ConnectionData data)
        {
            var commonGeometry = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;
            if (commonGeometry == null)
                return;

            // b holds the limits for NForce, c for VzForce and d for MyForce.
            ExtendedAResults b = new ExtendedAResults();
            ExtendedAResults c = new ExtendedAResults();
            ExtendedAResults d = new ExtendedAResults();
            // Each force that is not zero adds its own set of minimum distances as multiples of
            // the diameter D. A force that is zero leaves its set null, so it has no effect on
            // the maximum.
            if (!((InternalForces)data.Forces).NForce.ComplexEq(0))
            {
                b.a1 = 5 * data.ConnectionType.D;
                b.a2 = 4 * data.ConnectionType.D;
                // Under tension the a3t and a32t limits are 7 times the base value, at least 80.
                // Under compression a3c and a32c are 4 times the base value with no floor.
                if (((InternalForces)data.Forces).NForce > 0)
                {
                    // E.g. D = 10 gives 70, raised to 80, while D = 16 gives 112 and is kept.
                    b.a3t = 7 * data.ConnectionType.D;
                    if (b.a3t.Value < 80)
                        b.a3t = 80;
                    b.a32t = 7 * data.ConnectionType.D;
                    if (b.a32t.Value < 80)
                        b.a32t = 80;
                }
                else
                {
                    b.a3c = 4 * data.ConnectionType.D;
                    b.a32c = 4 * data.ConnectionType.D;
                }
                // a4t and a42t are set for either sign of NForce; no branch here sets a4c or a42c,
                // so those stay null in all three sets.
                b.a4t = 3 * data.ConnectionType.D;
                b.a42t = 3 * data.ConnectionType.D;
            }

            if (!((InternalForces)data.Forces).VzForce.ComplexEq(0))
            {
                // VzForce and MyForce use the same limits, with a1 at 4D instead of 5D and a4 at
                // 4D instead of 3D compared with NForce.
                c.a1 = 4 * data.ConnectionType.D;
                c.a2 = 4 * data.ConnectionType.D;
                c.a3t = 7 * data.ConnectionType.D;
                if (c.a3t.Value < 80)
                    c.a3t = 80;
                c.a32t = 7 * data.ConnectionType.D;
                if (c.a32t.Value < 80)
                    c.a32t = 80;
                c.a4t = 4 * data.ConnectionType.D;
                c.a42t = 4 * data.ConnectionType.D;
            }

            if (!((InternalForces)data.Forces).MyForce.ComplexEq(0))
            {
                d.a1 = 4 * data.ConnectionType.D;
                d.a2 = 4 * data.ConnectionType.D;
                d.a3t = 7 * data.ConnectionType.D;
                if (d.a3t.Value < 80)
                    d.a3t = 80;
                d.a32t = 7 * data.ConnectionType.D;
                if (d.a32t.Value < 80)
                    d.a32t = 80;
                d.a4t = 4 * data.ConnectionType.D;
                d.a42t = 4 * data.ConnectionType.D;
            }

            // Each distance gathers its values from all three sets; a MinValue is only written
            // when GetMaxValue yields a value, otherwise the geometry keeps its current one.
            List<double?> results = new List<double?>();
            results.Add(b.a1);
            results.Add(c.a1);
            results.Add(d.a1);
            Nullable<double> maximum = GetMaxValue(results);
            if (maximum.HasValue)
                commonGeometry.A1.MinValue = maximum.Value;

            results = new List<double?>();
            results.Add(b.a2);
            results.Add(c.a2);
            results.Add(d.a2);
            maximum = GetMaxValue(results);
            if (maximum.HasValue)
                commonGeometry.A2.MinValue = maximum.Value;

            // Tension and compression values compete in one list, e.g. with D = 12, NForce
            // negative and VzForce non-zero, b.a3c of 48 sits beside c.a3t of 84.
            results = new List<double?>();
            results.Add(b.a3t);
            results.Add(c.a3t);
            results.Add(d.a3t);
            results.Add(b.a3c);
            results.Add(c.a3c);
            results.Add(d.a3c);
            maximum = GetMaxValue(results);
            if (maximum.HasValue)
                commonGeometry.A3.MinValue = maximum.Value;

            // The compression entries here are always null, so only the tension values of the
            // non-zero forces count.
            results = new List<double?>();
            results.Add(b.a4t);
            results.Add(c.a4t);
            results.Add(d.a4t);
            results.Add(b.a4c);
            results.Add(c.a4c);
            results.Add(d.a4c);
            maximum = GetMaxValue(results);
            if (maximum.HasValue)
                commonGeometry.A4.MinValue = maximum.Value;

            // A32 follows the same pattern as A3, with its own tension and compression values.
            results = new List<double?>();
            results.Add(b.a32t);
            results.Add(c.a32t);
            results.Add(d.a32t);
            results.Add(b.a32c);
            results.Add(c.a32c);
            results.Add(d.a32c);
            maximum = GetMaxValue(results);
            if (maximum.HasValue)
                commonGeometry.A32.MinValue = maximum.Value;

            // A42 mirrors A4: only its tension values are set.
            results = new List<double?>();
            results.Add(b.a42t);
            results.Add(c.a42t);
            results.Add(d.a42t);
            results.Add(b.a42c);
            results.Add(c.a42c);
            results.Add(d.a42c);
            maximum = GetMaxValue(results);
            if (maximum.HasValue)
                commonGeometry.A42.MinValue = maximum.Value;
        }
    }
}
