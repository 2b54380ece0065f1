/*
 * Derives connector counts, spacing ranges, default spacings and connector positions for a bolted
 * timber truss joint from a Truss3BoltedAngledTimberTimberData instance. FillGeometryUtil copies
 * element heights, angles and either the current, minimum or maximum count and spacing values into
 * a TrussGeometryUtilDataObject. A FourElementsTrussGeometryUtil turns that object into spans
 * (yn11, s11, per-row lengths) from which bounds and positions are computed. ConnectionGeometry[0]
 * and [1] hold the two spacing sets, related to each other through the sine of the element angle.
 * CalculateN reads ConnectionGeometry[1].A4.MinValue, which SetDefaultValueA sets to three
 * connector diameters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.ViewerElements;

using TrussConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Forces;

using TrussConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Calculations.Truss
{
    public class InternalBoltedCuttedElementCalculationsUtil
    {

        #region   declaration


        /// <summary>
        /// Geometry helper shared by CalculateH1, SetDefaultValueA and CalculateN;
        /// CalculateLocations builds its own instance instead.
        /// </summary>
        TrussConnectionModule.BusinessObjects.Calculations.FourElementsTrussGeometryUtil geo;
        #endregion





        public InternalBoltedCuttedElementCalculationsUtil()
        {
            geo = new FourElementsTrussGeometryUtil();
        }

        #region get locations


        [SuppressMessage("BAP Enforced Rules", "BAP11001:MethodsShouldBeLessThanLines", Justification = "Not complex")]
        public TrussGeometryUtilDataObject FillGeometryUtil(ConnectionData data, FourElementsTrussGeometryUtil.DataType type)
        {
            // The data must be a Truss3BoltedAngledTimberTimberData, otherwise the as-cast yields
            // null and the first property read fails.
            TrussGeometryUtilDataObject odata = new TrussGeometryUtilDataObject();
            var idata = data as Truss3BoltedAngledTimberTimberData;
            // Heights and angles are copied the same way in every mode: E2 from the centre
            // element, E3 and E4 from this element's two sub-elements.
            odata.E2Height = idata.CenterElement.Elements[0].H;
            odata.E2RotationInRad = idata.CenterElement.GeneralElementInformation.ElementAngle;
            odata.E3Height = idata.Elements[0].H;
            odata.E3RotationInRad = idata.GeneralElementInformation.ElementAngle;
            odata.E4Height = idata.Elements[1].H;

            // "value" copies current values; "min" pairs minimum counts with maximum spacings and
            // "max" pairs maximum counts with minimum spacings, so each mode gives a consistent
            // extreme layout. N3 is filled from N1; any other enum value leaves these fields at
            // their defaults.
            switch (type)
            {
                case FourElementsTrussGeometryUtil.DataType.value:
                    odata.N3 = idata.ConnectionGeneral.N1.Value;
                    odata.N2 = idata.ConnectionGeneral.N2.Value;
                    odata.A23 = idata.ConnectionGeometry[0].A2.Value;
                    odata.A14 = idata.ConnectionGeometry[1].A1.Value;
                    odata.A24 = idata.ConnectionGeometry[1].A2.Value;
                    odata.A33 = idata.ConnectionGeometry[0].A3.Value;
                    odata.A43 = idata.ConnectionGeometry[0].A4.Value;
                    odata.A44 = idata.ConnectionGeometry[1].A4.Value;
                    break;
                case FourElementsTrussGeometryUtil.DataType.min:
                    odata.N3 = idata.ConnectionGeneral.N1.MinValue;
                    odata.N2 = idata.ConnectionGeneral.N2.MinValue;
                    odata.A23 = idata.ConnectionGeometry[0].A2.MaxValue;
                    odata.A14 = idata.ConnectionGeometry[1].A1.MaxValue;
                    odata.A24 = idata.ConnectionGeometry[1].A2.MaxValue;
                    odata.A33 = idata.ConnectionGeometry[0].A3.MaxValue;
                    odata.A43 = idata.ConnectionGeometry[0].A4.MaxValue;
                    odata.A44 = idata.ConnectionGeometry[1].A4.MaxValue;
                    break;
                case FourElementsTrussGeometryUtil.DataType.max:
                    odata.N3 = idata.ConnectionGeneral.N1.MaxValue;
                    odata.N2 = idata.ConnectionGeneral.N2.MaxValue;
                    odata.A23 = idata.ConnectionGeometry[0].A2.MinValue;
                    odata.A14 = idata.ConnectionGeometry[1].A1.MinValue;
                    odata.A24 = idata.ConnectionGeometry[1].A2.MinValue;
                    odata.A33 = idata.ConnectionGeometry[0].A3.MinValue;
                    odata.A43 = idata.ConnectionGeometry[0].A4.MinValue;
                    odata.A44 = idata.ConnectionGeometry[1].A4.MinValue;
                    break;
            }

            return odata;
        }
        #endregion        //calculate h1

        #region non abstract mathods

        /// <summary>
        /// h1 is the absolute vertical gap between the row position y2 and yn11 from the geometry
        /// helper, e.g. y2 = -60 and yn11 = 40 give 100.
        /// </summary>
        public double CalculateH1(ConnectionData data, TrussGeometryUtilDataObject utilData, double y2)
        {
            double yn11 = geo.CalculateYn11(utilData);

            double h1 = Math.Abs(y2 - yn11);

            return h1;
        }



        public void CalculateA(ConnectionData data)
        {
            var a = data.ConnectionGeometry[0];
            var b = data.ConnectionGeometry[1];

            var general = data.ConnectionGeneral;
            var elementInformation = data.GeneralElementInformation;
        }


        /// <summary>
        /// Sets each spacing's upper bound from the available span divided by the gaps between
        /// connectors, capped by a multiple of the diameter, then writes default values and toggles
        /// validation for single-row or single-column layouts.
        /// </summary>
        public void SetDefaultValueA(ConnectionData data)
        {
            var utilData = FillGeometryUtil(data, FourElementsTrussGeometryUtil.DataType.max);
            var ec = data.ConnectionGeometry[0];
            var ecce = data.ConnectionGeometry[1];
            var prop = data.Elements[0];
            var connectorType = data.ConnectionType as ConnectorType;

            // Minimum edge distance is three diameters, e.g. D = 12 gives 36.
            ecce.A4.MinValue = connectorType.D * 3d;

            double angle = data.GeneralElementInformation.ElementAngle;
            // Folds an obtuse angle to its acute supplement, e.g. 2.0 rad becomes about 1.14; the
            // sine is unchanged but the later spacing ratios use the acute value.
            if (angle > Math.PI / 2)
            {
                angle = Math.PI - angle;
            }

            double temp;

            // Row position measured from the element centre to the edge row, e.g. H = 200 and A4
            // min = 40 give -60.
            temp = (data.Elements[0].H / 2 - data.ConnectionGeometry[0].A4.MinValue) * -1;
            var h1 = CalculateH1(data, utilData, temp);

            var eccex = FillGeometryUtil(data, FourElementsTrussGeometryUtil.DataType.max);
            // A33 becomes ec A3 min when |A| < |B|, otherwise the larger of A3 min and A4 min /
            // sin, e.g. A3 min 50, A4 min 36, sin 0.5 gives 25 < 36 so A33 = 72.
            if (Math.Abs(geo.CalculateA(eccex)) - Math.Abs(geo.CalculateB(eccex)) < 0)
            {
                eccex.A33 = data.ConnectionGeometry[0].A3.MinValue;
            }
            else if (ec.A3.MinValue * Math.Sin(angle) >= ecce.A4.MinValue)
            {
                eccex.A33 = ec.A3.MinValue;
            }
            else
            {
                eccex.A33 = ecce.A4.MinValue / Math.Sin(angle);
            }
            eccex.A44 = data.ConnectionGeometry[0].A4.MinValue;

            temp = -(prop.H / 2 - ec.A4.MinValue);
            double s11 = geo.CalculateS11(eccex, temp);

            // With N2 = 1 the gap count would be 0, so it is raised to 1 to keep the division
            // finite.
            double count = data.ConnectionGeneral.N2.Value - 1d;
            if (count < 1d)
            {
                count = 1d;
            }
            // Spacing is the span over the gaps, capped at 40 D, e.g. s11 = 300 and N2 = 4 give
            // 100, below the cap of 480 for D = 12.
            double tempx = s11 / count;
            if (tempx > 40d * connectorType.D)
            {
                tempx = 40d * connectorType.D;
            }
            ec.A1.MaxValue = tempx;

            count = data.ConnectionGeneral.N1.Value - 1d;
            if (count < 1d)
            {
                count = 1d;
            }
            // Same rule along h1 for the other direction, capped at 20 D.
            tempx = h1 / count;
            if (tempx > 20d * connectorType.D)
            {
                tempx = 20d * connectorType.D;
            }
            ec.A2.MaxValue = tempx;

            // The second set spans h1 along the inclined element, so the spacing is divided by
            // sin(angle).
            tempx = h1 / (Math.Sin(angle) * count);
            if (tempx > 40d * connectorType.D)
            {
                tempx = 40d * connectorType.D;
            }
            ecce.A1.MaxValue = tempx;

            count = data.ConnectionGeneral.N2.Value - 1d;
            if (count < 1d)
            {
                count = 1d;
            }
            // The s11 span projected by sin(angle), capped at 20 D.
            tempx = s11 * Math.Sin(angle) / count;
            if (tempx > 20d * connectorType.D)
            {
                tempx = 20d * connectorType.D;
            }
            ecce.A2.MaxValue = tempx;

            ecce.A4.Value = ecce.A4.MinValue;
            ecce.A3.Value = ecce.A3.MinValue;
            ecce.A1.Value = ecce.A1.MaxValue;
            ecce.A2.Value = ecce.A2.MaxValue;
            ec.A1.Value = ec.A1.MaxValue;
            ec.A2.Value = ec.A2.MaxValue;
            ec.A3.Value = ec.A3.MinValue;
            ec.A4.Value = ec.A4.MinValue;
            // The final second-set spacings follow from the first set through the angle, e.g. ec
            // A2 = 60 and sin 0.5 give ecce A1 = 120, keeping both sets describing the same grid.
            ecce.A1.Value = ec.A2.Value / Math.Sin(angle);
            ecce.A2.Value = ec.A1.Value * Math.Sin(angle);
            ecce.A4.Value = ecce.A4.MinValue;

            // A single row has no spacing, so it is zeroed and exempted from validation; otherwise
            // validation is switched back on.
            if (data.ConnectionGeneral.N1.Value == 1d)
            {
                ec.A2.Value = 0d;
                ecce.A1.Value = 0d;
                ec.A2.DisableValidation = true;
                ecce.A1.DisableValidation = true;
            }
            else
            {
                ec.A2.DisableValidation = false;
                ecce.A1.DisableValidation = false;
            }

            // The same rule for a single column (N2 = 1).
            if (data.ConnectionGeneral.N2.Value == 1d)
            {
                ec.A1.Value = 0d;
                ecce.A2.Value = 0d;
                ec.A1.DisableValidation = true;
                ecce.A2.DisableValidation = true;
            }
            else
            {
                ec.A1.DisableValidation = false;
                ecce.A2.DisableValidation = false;
            }
        }
        #endregion

        /// <summary>
        /// Sets the allowed ranges of N1, N2 and their product N from the available spans and the
        /// minimum spacings.
        /// </summary>
        public void CalculateN(ConnectionData data)
        {
            var ec = data.ConnectionGeometry[0];
            var ecen = data.ConnectionGeometry[1];
            var prop = data.Elements[0];

            data.ConnectionGeneral.N1.MinValue = 1d;
            data.ConnectionGeneral.N2.MinValue = 1d;
            data.ConnectionGeneral.N.MinValue = 1d;

            // A non-zero summed moment needs at least two connectors; ComplexEq decides whether
            // the sum counts as zero.
            if (BIMCommonUtils.ValueConversionUtils.ComplexEq(data.Forces.MyForce + data.Forces.Myad, 0d))
            {
                data.ConnectionGeneral.N.MinValue = 1d;
            }
            else
            {
                data.ConnectionGeneral.N.MinValue = 2d;
            }

            double angle = data.GeneralElementInformation.ElementAngle;
            if (angle > Math.PI / 2)
            {
                angle = Math.PI - angle;
            }

            // A33 is chosen by the same rule as in SetDefaultValueA so s11 matches the span used
            // there.
            var temp_dnb01q_Alpha = FillGeometryUtil(data, FourElementsTrussGeometryUtil.DataType.max);
            if (Math.Abs(geo.CalculateA(temp_dnb01q_Alpha)) - Math.Abs(geo.CalculateB(temp_dnb01q_Alpha)) < 0)
            {
                temp_dnb01q_Alpha.A33 = data.ConnectionGeometry[0].A3.MinValue;
            }
            else if (ec.A3.MinValue * Math.Sin(angle) >= ecen.A4.MinValue)
            {
                temp_dnb01q_Alpha.A33 = ec.A3.MinValue;
            }
            else
            {
                temp_dnb01q_Alpha.A33 = ecen.A4.MinValue / Math.Sin(angle);
            }
            temp_dnb01q_Alpha.A44 = data.ConnectionGeometry[0].A4.MinValue;

            double temp_dnb01q_Beta = -(prop.H / 2 - ec.A4.MinValue);
            double s11 = geo.CalculateS11(temp_dnb01q_Alpha, temp_dnb01q_Beta);

            double temp = 0d;
            // The governing spacing is the larger of ec A1 min and ecen A2 min / sin(angle).
            if (ec.A1.MinValue * Math.Sin(angle) >= ecen.A2.MinValue)
            {
                temp = ec.A1.MinValue;
            }
            else
            {
                temp = ecen.A2.MinValue / Math.Sin(angle);
            }

            double t;
            // Connectors along s11 are the gaps that fit plus one, e.g. s11 = 300 and spacing 70
            // give floor(5.28) = 5.
            t = s11 / temp + 1d;
            data.ConnectionGeneral.N2.MaxValue = Math.Floor(t);

            var ecd = FillGeometryUtil(data, FourElementsTrussGeometryUtil.DataType.max);
            temp = (data.Elements[0].H / 2 - data.ConnectionGeometry[0].A4.MinValue) * -1;
            var h1 = CalculateH1(data, ecd, temp);

            temp = 0d;
            // The governing spacing along h1 is the larger of ecen A1 min projected by sin(angle)
            // and ec A2 min.
            if (ecen.A1.MinValue * Math.Sin(angle) >= ec.A2.MinValue)
            {
                temp = ecen.A1.MinValue * Math.Sin(angle);
            }
            else
            {
                temp = ec.A2.MinValue;
            }

            t = h1 / temp + 1d;
            data.ConnectionGeneral.N1.MaxValue = Math.Floor(t);
            // The maximum total is the full grid of both maximum counts.
            data.ConnectionGeneral.N.MaxValue = data.ConnectionGeneral.N2.MaxValue * data.ConnectionGeneral.N1.MaxValue;
        }

        /// <summary>
        /// Builds connector positions row by row from the current values, rotating each point into
        /// the element's coordinate system.
        /// </summary>
        internal ConnectorLocationsCollection CalculateLocations(ConnectionData data)
        {
            TrussGeometryUtilDataObject geoData = FillGeometryUtil(data, FourElementsTrussGeometryUtil.DataType.value);

            FourElementsTrussGeometryUtil geoUtil = new FourElementsTrussGeometryUtil();

            double[] rjs = geoUtil.CalculateRjs(geoData);
            var connectorType = data.ConnectionType as ConnectorType;

            // Without rows or a valid connector area, the connector type's own collection is
            // cleared and returned; it stays null if it was null.
            if (rjs.Length <= 0 || !geoUtil.IsConnectorArea(geoData))
            {
                if (connectorType.Locations != null)
                {
                    connectorType.Locations.Clear();
                }
                return (ConnectorLocationsCollection)connectorType.Locations;
            }

            double angle = geoData.E3RotInRadChanged;
            double side = geoData.IsRightSide;

            // The step is truncated to five decimals, e.g. 62.1234567 becomes 62.12345.
            double distanceStep = Math.Floor(geoData.A14 * 100000d) / 100000d;

            // Get Locations
            ConnectorLocationsCollection locations = new ConnectorLocationsCollection();
            // The negated comparison also rejects NaN as well as negative spacing.
            if (!(geoData.A14 >= 0d))
            {
                return locations;
            }

            for (int rj = 0; rj < rjs.Length; rj++)
            {
                // Rows with a negative or NaN length are skipped.
                if (!(rjs[rj] >= 0d))
                {
                    continue;
                }

                // Row y steps down from the top of E4 by A44, then by A24 per row index.
                double y = geoData.E4Height - geoData.A44 - rj * geoData.A24;
                Point start = new Point(0.5 * geoData.E3Height - geoData.A43, y);
                start = Mathtom.RotationPoint(start, angle, false, Mathtom.RotationMode.BothXY, Mathtom.RotationDirectionMode.ClockwiseFromY);

                double distanceX = 0d;
                int tmpLocation = -1;
                // tmpLocation runs from 0 to at most N3 - 1, e.g. N3 = 3 places up to 3
                // connectors, each also limited to stay within the row length.
                while (distanceX <= rjs[rj] && !(tmpLocation > geoData.N3 - 2d))
                {
                    tmpLocation++;
                    double x = start.X - distanceX;
                    // Shifts by half of E4's height, along x through the angle's tangent, before
                    // rotating back.
                    Point location = new Point(x - 0.5 * geoData.E4Height / Math.Tan(angle), y - 0.5 * geoData.E4Height);
                    location = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(location, angle);
                    // Y is mirrored by the side factor; row and column indices are stored with
                    // each location.
                    locations.Add(new ConnectorLocation(location.X, side * location.Y, rj, tmpLocation));

                    distanceX += distanceStep;
                    // A zero step or single column places just one connector, preventing an
                    // endless loop at a fixed distance.
                    if (geoData.A14 == 0d || geoData.N3 == 1d)
                    {
                        break;
                    }
                }
            }

            return locations;
        }



    }
}
