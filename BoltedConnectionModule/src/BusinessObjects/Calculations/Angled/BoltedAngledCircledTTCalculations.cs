/*
 * Works out the radius limits, defaults and bolt positions for a ring of bolts joining two timber
 * members at an angle. CalculateA bounds the ring radius R: the lower bound comes from the spacing
 * minimums of both members and the upper bound from the free depth of each member.
 * SetDefaultValueN then sets R to the upper bound that CalculateA writes.
 * CalculateConnectorsLocations spaces N bolts evenly round the circle. It gives each bolt a column
 * from its Y coordinate first, and a row from its Y after a rotation by the element angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using AngledTimberTimberConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.ViewerElements;
using BIMCommonUtils;
using Constants = BIMCommonUtils.Constants;
using Math = System.Math;

namespace BoltedConnectionModule.BusinessObjects.Calculations.Angled
{
    public class BoltedAngledCircledTTCalculations : BoldedAngledTTCalculations
    {
        #region public Methods
        public override void CalculateA(ConnectionData data)
        {
            base.CalculateA(data);
            var connectorGeneral = data.ConnectionGeneral as CircledConnectorGeneral;
            if (connectorGeneral == null)
            {
                return;
            }
            // Free half depth between the two A4 minimum edge strips, e.g. H = 200 and A4 min = 40
            // give (200 - 80) / 2 = 60.
            var calculatedEdgeDistance = (data.Elements[0].H - 2 * data.ConnectionGeometry[0].A4.MinValue) / 2;
            var calculatedEdgeDistanceSecond = (data.Elements[1].H - 2 * data.ConnectionGeometry[1].A4.MinValue) / 2;
            // Depth measured across the other member: H is divided by the cosine of the angle's
            // offset from a right angle, less twice the other member's A3 minimum. At 60 degrees,
            // cos 30° ≈ 0.866, so H = 200 becomes about 230.9, and with A3 min = 50 the result is
            // (230.9 - 100) / 2 ≈ 65.5. At 90 degrees it is just H.
            var angledEdgeDistance = (data.Elements[0].H / Math.Cos(Math.Abs(data.GeneralElementInformation.ElementAngle - (Math.PI / 2))) - 2 * data.ConnectionGeometry[1].A3.MinValue) / 2;
            var angledEdgeDistanceSecond = (data.Elements[1].H / Math.Cos(Math.Abs(data.GeneralElementInformation.ElementAngle - (Math.PI / 2))) - 2 * data.ConnectionGeometry[0].A3.MinValue) / 2;
            var circledA = data.ConnectionGeometry[0] as CircledConnectorGeometry;
            if (circledA != null)
            {
                // The smallest allowed radius is the largest of the four half minimum spacings (A1
                // and A2 of both members).
                circledA.R.MinValue =
                    new Double[]
                        {
                            data.ConnectionGeometry[0].A1.MinValue / 2, data.ConnectionGeometry[0].A2.MinValue / 2,
                            data.ConnectionGeometry[1].A1.MinValue / 2, data.ConnectionGeometry[1].A2.MinValue / 2
                        }.Max();
                // The largest allowed radius is the tightest of the two straight and the two
                // angled free half depths.
                circledA.R.MaxValue =
                    new Double[]
                        {
                            calculatedEdgeDistance, calculatedEdgeDistanceSecond,
                            angledEdgeDistance, angledEdgeDistanceSecond
                        }.Min();
            }
            // Validation of A1 to A4 is switched off on both members only after their minimums
            // have been read into the R bounds above.
            data.ConnectionGeometry[0].A1.DisableValidation = true;
            data.ConnectionGeometry[0].A2.DisableValidation = true;
            data.ConnectionGeometry[0].A3.DisableValidation = true;
            data.ConnectionGeometry[0].A4.DisableValidation = true;
            data.ConnectionGeometry[1].A1.DisableValidation = true;
            data.ConnectionGeometry[1].A2.DisableValidation = true;
            data.ConnectionGeometry[1].A3.DisableValidation = true;
            data.ConnectionGeometry[1].A4.DisableValidation = true;
        }

        public override void CalculateN(ConnectionData data)
        {
            base.CalculateN(data);
        }

        public override void SetDefaultValueA(ConnectionData data)
        {
            // The base defaults are applied first; validation of all eight spacing values is then
            // switched off, as in CalculateA.
            base.SetDefaultValueA(data);
            data.ConnectionGeometry[0].A1.DisableValidation = true;
            data.ConnectionGeometry[0].A2.DisableValidation = true;
            data.ConnectionGeometry[0].A3.DisableValidation = true;
            data.ConnectionGeometry[0].A4.DisableValidation = true;
            data.ConnectionGeometry[1].A1.DisableValidation = true;
            data.ConnectionGeometry[1].A2.DisableValidation = true;
            data.ConnectionGeometry[1].A3.DisableValidation = true;
            data.ConnectionGeometry[1].A4.DisableValidation = true;
        }

        /// <summary>
        /// Does not call the base method and leaves N unchanged. It only sets R to its upper bound,
        /// so the default is the largest ring that fits.
        /// </summary>
        public override void SetDefaultValueN(ConnectionData data)
        {
            var connectorGeometry = data.ConnectionGeometry[0] as CircledConnectorGeometry;
            if (connectorGeometry != null)
            {
                connectorGeometry.R.Value = connectorGeometry.R.MaxValue;
            }
        }

        public override ConnectorLocationsCollection CalculateConnectorsLocations(ConnectionData data)
        {
            var calculationInWork = data.ConnectionGeneral as CircledConnectorGeneral;
            var connectorGeometry = data.ConnectionGeometry[0] as CircledConnectorGeometry;
            // For a non-circled setup, any stored locations are cleared and that same collection
            // is returned, which may be null.
            if (calculationInWork == null || connectorGeometry == null)
            {
                if (data.ConnectionType.Locations != null)
                {
                    data.ConnectionType.Locations.Clear();
                }
                return data.ConnectionType.Locations;
            }
            var radius = connectorGeometry.R.Value;
            var gamma = calculationInWork.Gamma;
            var nconnectors = calculationInWork.N.Value;
            var elementAngle = data.GeneralElementInformation.ElementAngle;
            var edgeDistanceFirst = data.ConnectionGeometry[0].A4.Value;
            var edgeDistanceSecond = data.ConnectionGeometry[1].A4.Value;
            var dh0 = data.Elements[0].H;
            var dh1 = data.Elements[1].H;

            #region Check radius
            // Unlike CalculateA, this check uses the current A4 values rather than their minimums.
            var insideDistanceFirst = dh0 - 2 * edgeDistanceFirst;
            var insideDistanceSecond = dh1 - 2 * edgeDistanceSecond;
            var distanceAtMiddle = insideDistanceFirst < insideDistanceSecond
                                       ? insideDistanceFirst
                                       : insideDistanceSecond;
            distanceAtMiddle = distanceAtMiddle / 2;
            // A radius larger than half the smallest inner depth (H minus twice A4) gives an empty
            // result instead of bolts outside the member.
            if (radius > distanceAtMiddle)
            {
                return new ConnectorLocationsCollection();
            }
            #endregion

            // With N = 4 the step is π/2. If N is 0 the loop never runs and an empty collection is
            // returned.
            var deltaAngle = (Math.PI * 2) / nconnectors;
            var resultConnectorsLocationsCollection = new ConnectorLocationsCollection();
            var resultConnectorsLocationsList = new List<KeyValuePair<int, Point>>();
            for (int i = 0; i < nconnectors; i++)
            {
                // The start angle π - gamma - elementAngle fixes where the first bolt sits. For
                // example, R = 50, gamma = 0, elementAngle = π/2 and i = 0 give an angle of π/2,
                // so the point is (0, 50).
                var x = radius * Math.Cos(i * deltaAngle + Math.PI - gamma - elementAngle);
                // Cosine and sine at multiples of π/2 leave tiny residues such as 6e-17. These are
                // snapped to 0 so that equal coordinates group together below.
                if (Math.Abs(x) < Constants.DoublePrecissionDeltaInDoubleComparsion)
                {
                    x = 0;
                }
                var y = radius * Math.Sin(i * deltaAngle + Math.PI - gamma - elementAngle);
                if (Math.Abs(y) < Constants.DoublePrecissionDeltaInDoubleComparsion)
                {
                    y = 0;
                }
                resultConnectorsLocationsCollection.Add(new ConnectorLocation(x, y));
                // The key i matches the bolt's index in the result collection, so Column and Row
                // can be written back after the list is sorted.
                resultConnectorsLocationsList.Add(new KeyValuePair<int, Point>(i, new Point(x, y)));
            }

            #region Calculate Column locations
            // Bolts whose Y values are equal by ComplexEq share a column number. For N = 4 the Y
            // values sort to -50, 0, 0, 50, which gives columns 0, 1, 1, 2.
            resultConnectorsLocationsList.Sort((n1, n2) => n1.Value.Y.CompareTo(n2.Value.Y));
            int column = -1;
            // double.MinValue makes the first bolt compare as different, so numbering starts at
            // column 0.
            double previousValue = double.MinValue;
            for (int j = 0; j < resultConnectorsLocationsList.Count; j++)
            {
                var currentValue = resultConnectorsLocationsList[j].Value.Y;
                if (!ValueConversionUtils.ComplexEq(previousValue, currentValue))
                {
                    column++;
                    previousValue = currentValue;
                }
                resultConnectorsLocationsCollection[resultConnectorsLocationsList[j].Key].Column = column;
            }
            #endregion

            for (int j = 0; j < resultConnectorsLocationsList.Count; j++)
            {
                var connectorLocation = resultConnectorsLocationsList[j].Value;
                // Each point is rotated by the negative element angle and stored under its
                // original key. Only the list copy changes; the coordinates in the result
                // collection are left as computed.
                connectorLocation = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(connectorLocation, -elementAngle);
                resultConnectorsLocationsList[j] = new KeyValuePair<int, Point>(resultConnectorsLocationsList[j].Key, connectorLocation);
            }

            #region Calculate Row locations
            // Rows are numbered the same way as columns, but from Y in the rotated system.
            resultConnectorsLocationsList.Sort((n1, n2) => n1.Value.Y.CompareTo(n2.Value.Y));
            int row = -1;
            previousValue = double.MinValue;
            for (int j = 0; j < resultConnectorsLocationsList.Count; j++)
            {
                var currentValue = resultConnectorsLocationsList[j].Value.Y;
                if (!ValueConversionUtils.ComplexEq(previousValue, currentValue))
                {
                    row++;
                    previousValue = currentValue;
                }
                resultConnectorsLocationsCollection[resultConnectorsLocationsList[j].Key].Row = row;
            }
            #endregion

            // The success path returns a new collection and does not write it to
            // data.ConnectionType.Locations.
            return resultConnectorsLocationsCollection;
        }

        #endregion
    }
}
