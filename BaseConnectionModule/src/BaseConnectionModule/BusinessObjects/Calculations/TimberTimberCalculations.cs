/*
 * Timber-to-timber connection rules on top of BaseCalculations: minimum and maximum connector
 * spacings, bounds on connector counts, and the final strength and force-ratio check.
 * SetMyMinMaxes works out candidate spacings separately for axial force, shear and moment, then
 * SetMinMaxForAttribute merges them into the A1–A4 limits of one ConnectorGeometry.
 * CalculateNRangeValues reads the A1–A4 minima of both geometries, so SetMyMinMaxes must run for
 * both of them first. CalculateFinalResults reads and writes ConnectionData.ConnectionResults.
 */
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BIMCommonUtils;
using System.Collections.Generic;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// CalculateA, CalculateN, SetDefaultValueN and SetDefaultValueA only forward to
    /// BaseCalculations, so all timber-specific work is in the other methods.
    /// </summary>
    public class TimberTimberCalculations : BaseCalculations
    {
        public override void CalculateFinalResults(ConnectionData data)
        {
            // stress at connection
            double maxStress;
            // The first element must be a TimberElement, because with any other type the as-cast
            // gives null and reading Ftk throws.
            maxStress = (data.Elements[0] as TimberElement).Ftk;
            // Design strength is Kmod times Ftk divided by Yms; for example 0.8 × 14 / 1.3 ≈
            // 8.615.
            data.ConnectionResults.ft0d = (data.Forces.KmodFactor * maxStress) / (data.ConnectionType.Yms);
            // Axial force is divided by the net area An and scaled by 1e6 to get the tensile
            // stress.
            data.ConnectionResults.Sigmat0d = data.Forces.NForce / data.ConnectionResults.An * 1000000d;
            // The resultant connector force is the vector length of the three components; for
            // example Fn 3, Fv 4 and Fm 0 give Fd 5.
            data.ConnectionResults.Fd = System.Math.Sqrt(System.Math.Pow(data.ConnectionResults.Fn, 2) + System.Math.Pow(data.ConnectionResults.Fv, 2) + System.Math.Pow(data.ConnectionResults.Fm, 2));
            // This utilisation ratio exceeds 1 when the resultant force is above the resistance
            // Rd; for example 5 / 10 gives 0.5.
            data.ConnectionResults.Fd_Rd = data.ConnectionResults.Fd / data.ConnectionResults.Rd;
        }
        public override void CalculateA(ConnectionData data)
        {
            base.CalculateA(data);
        }

        /// <summary>
        /// Two timber members
        /// </summary>
        /// <param name="other"></param>
        /// <param name="vals1"></param>
        /// <param name="vals2"></param>
        /// <param name="vals3"></param>
        private void SetMinMaxForAttribute(ConnectorGeometry other, double h1, double h2,
                                    AResults vals1, AResults vals2, AResults vals3, double d)
        {
            double x;

            // Each spacing gathers the matching value from the three force sets, and MinValue is
            // replaced only when GetMaxValue returns non-null, so otherwise the earlier minimum
            // stays.
            List<double?> minValues = new List<double?>();
            minValues.Add(vals1.a1);
            minValues.Add(vals2.a1);
            minValues.Add(vals3.a1);
            var minOfMin = GetMaxValue(minValues);
            if (minOfMin != null)
            {
                other.A1.MinValue = (double)minOfMin;
            }

            minValues = new List<double?>();
            minValues.Add(vals1.a2);
            minValues.Add(vals2.a2);
            minValues.Add(vals3.a2);
            minOfMin = GetMaxValue(minValues);
            if (minOfMin != null)
            {
                other.A2.MinValue = (double)minOfMin;
            }

            // For A3, the tension (a3t) and compression (a3c) values of all three sets compete
            // together, giving six candidates.
            minValues = new List<double?>();
            minValues.Add(vals1.a3t);
            minValues.Add(vals2.a3t);
            minValues.Add(vals3.a3t);
            minValues.Add(vals1.a3c);
            minValues.Add(vals2.a3c);
            minValues.Add(vals3.a3c);
            minOfMin = GetMaxValue(minValues);
            if (minOfMin != null)
            {
                other.A3.MinValue = (double)minOfMin;
            }

            minValues = new List<double?>();
            minValues.Add(vals1.a4t);
            minValues.Add(vals2.a4t);
            minValues.Add(vals3.a4t);
            minValues.Add(vals1.a4c);
            minValues.Add(vals2.a4c);
            minValues.Add(vals3.a4c);
            minOfMin = GetMaxValue(minValues);
            if (minOfMin != null)
            {
                other.A4.MinValue = (double)minOfMin;
            }

            // For example, h2 300, A3 minimum 80 and d 12 give 300 − 160 = 140, which is below 40d
            // = 480, so A1.MaxValue is 140.
            x = h2 - 2 * other.A3.MinValue; // as far as it does not pass near edges
            if (x > 40 * d)
            {
                x = 40 * d;
            }
            other.A1.MaxValue = x;

            // For example, h1 200, A4 minimum 36 and d 12 give 128, which is below 20d = 240, so
            // A2.MaxValue is 128.
            x = h1 - 2 * other.A4.MinValue;
            if (x > 20 * d)
            {
                x = 20 * d;
            }
            other.A2.MaxValue = x;
        }


        /// <summary>
        /// Connection between timber and fixed somewhere.
        /// </summary>
        /// <param name="myGeom">Geometrical properties of myelement connector.</param>
        /// <param name="forceOfMember">Internal forces of given end of myelement.</param>
        /// <param name="connectorType">Connector type being used.</param>
        /// <param name="elemGeo">Element geometrical properties.</param>
        /// <param name="myelement">Given myelement on one side the connection.</param>
        /// <param name="otherElement">Fixation.</param>
        public void SetMyMinMaxes(ConnectorGeometry myGeom, InternalForces forceOfMember,
                                   ConnectorType connectorType, ElementGeneral elemGeo, Element myelement,
                                   Element otherElement)
        {
            // vals0 holds the axial-force values, vals1 the shear values and vals2 the moment
            // values; a set whose force is zero is left as newly constructed.
            AResults vals0 = new AResults();
            AResults vals1 = new AResults();
            AResults vals2 = new AResults();

            if (forceOfMember.NForce != 0)
            {
                // For example, d 12 gives 7d = 84 at angle 0 and 4d = 48 at angle π/2.
                vals0.a1 = (4 + 3 * System.Math.Abs(System.Math.Cos(elemGeo.ElementAngle))) * connectorType.D;
                vals0.a2 = 4 * connectorType.D;

                // This is the tension case: positive N with an angle in [0, π/2], or negative N
                // with an angle in [π/2, π]; a3t is 7d but at least 80, so d 10 gives 80 and d 16
                // gives 112.
                if ((forceOfMember.NForce > 0 && (elemGeo.ElementAngle >= 0 && elemGeo.ElementAngle <= System.Math.PI / 2)) ||
                    (forceOfMember.NForce < 0 && (elemGeo.ElementAngle >= System.Math.PI / 2 && elemGeo.ElementAngle <= System.Math.PI)))
                {
                    vals0.a3t = 7 * connectorType.D;
                    if (vals0.a3t < 80)
                    {
                        vals0.a3t = 80;
                    }
                }

                // Across these angle ranges the sine is at least 0.5, so the formula already gives
                // at least 4d; at π/2 it gives 7d.
                if ((forceOfMember.NForce > 0 && (elemGeo.ElementAngle > System.Math.PI / 2 && elemGeo.ElementAngle <= 5 * System.Math.PI / 6)) ||
                    (forceOfMember.NForce < 0 && (elemGeo.ElementAngle >= System.Math.PI / 6 && elemGeo.ElementAngle < System.Math.PI / 2)))
                {
                    vals0.a3c = (1 + 6 * System.Math.Abs(System.Math.Sin(elemGeo.ElementAngle))) * connectorType.D;
                    if (vals0.a3c < 4 * connectorType.D)
                    {
                        vals0.a3c = 4 * connectorType.D;
                    }
                }

                // Near the ends of the angle range, outside the previous band, a3c is fixed at 4d.
                if ((forceOfMember.NForce > 0 && (elemGeo.ElementAngle > 5 * System.Math.PI / 6 && elemGeo.ElementAngle <= System.Math.PI)) ||
                    (forceOfMember.NForce < 0 && (elemGeo.ElementAngle >= 0 && elemGeo.ElementAngle < System.Math.PI / 6)))
                {
                    vals0.a3c = 4 * connectorType.D;
                }

                // The value runs from 2d at angle 0 up to 4d at π/2, and the floor lifts it to at
                // least 3d.
                vals0.a4t = (2 + 2 * System.Math.Abs(System.Math.Sin(elemGeo.ElementAngle))) * connectorType.D;
                if (vals0.a4t < 3 * connectorType.D)
                {
                    vals0.a4t = 3 * connectorType.D;
                }
            }

            if (forceOfMember.VzForce != 0)
            {
                vals1.a1 = (4 + 3 * System.Math.Abs(System.Math.Cos(elemGeo.ElementAngle))) * connectorType.D;
                vals1.a2 = 4 * connectorType.D;

                // With negative VzForce this condition holds at any angle, so a3c first gets the
                // sine formula; the next check then sets it to 4d for angles in (π/3, 2π/3].
                if ((forceOfMember.VzForce < 0 && (elemGeo.ElementAngle > 0 || elemGeo.ElementAngle <= System.Math.PI / 3)) ||
                    (forceOfMember.VzForce < 0 && (elemGeo.ElementAngle < 2 * System.Math.PI / 3 || elemGeo.ElementAngle <= System.Math.PI)))
                {
                    vals1.a3c = (1 + 6 * System.Math.Abs(System.Math.Sin(elemGeo.ElementAngle))) * connectorType.D;
                    if (vals1.a3c < 4 * connectorType.D)
                    {
                        vals1.a3c = 4 * connectorType.D;
                    }
                }

                if (forceOfMember.VzForce < 0 && (elemGeo.ElementAngle > System.Math.PI / 3 && elemGeo.ElementAngle <= 2 * System.Math.PI / 3))
                {
                    vals1.a3c = 4 * connectorType.D;
                }

                // With positive VzForce this condition holds at any angle, so a3t is 7d but at
                // least 80.
                if (forceOfMember.VzForce > 0 && (elemGeo.ElementAngle > 0 || elemGeo.ElementAngle <= System.Math.PI))
                {
                    vals1.a3t = 7 * connectorType.D;
                    if (vals1.a3t < 80)
                    {
                        vals1.a3t = 80;
                    }
                }

                vals1.a4t = (2 + 2 * System.Math.Abs(System.Math.Sin(elemGeo.ElementAngle))) * connectorType.D;
                if (vals1.a4t < 3 * connectorType.D)
                {
                    vals1.a4t = 3 * connectorType.D;
                }
            }

            // A moment gives fixed values that do not depend on the angle. The merge then uses
            // otherElement.H as h1 and myelement.H divided by the sine of the angle as h2.
            if (forceOfMember.MyForce != 0)
            {
                vals2.a1 = 7 * connectorType.D;
                vals2.a2 = 4 * connectorType.D;
                vals2.a3t = 7 * connectorType.D;
                if (vals2.a3t < 80)
                {
                    vals2.a3t = 80;
                }
                vals2.a4t = 4 * connectorType.D;
            }

            // With vals, set all the min-max properties
            SetMinMaxForAttribute(myGeom, otherElement.H, myelement.H / System.Math.Sin(elemGeo.ElementAngle), vals0, vals1, vals2, connectorType.D);
        }

        public override void CalculateN(ConnectionData data)
        {
            base.CalculateN(data);
        }

        /// <summary>
        /// Calculates the N values (number of bolts in raw or columns (range 1-n) and number of columns or rows (range 1-2))
        /// for a specific connector.
        /// </summary>
        /// <param name="connectorGeneral">The properties of the connector (bolt, LVL screw, etc.).</param>
        /// <param name="element1">The element properties of one side of element.</param>
        /// <param name="element2">The element properties of the other side of the element.</param>
        /// <param name="geom1"></param>
        /// <param name="geom2"></param>
        public void CalculateNRangeValues(ConnectorGeneral connectorGeneral, Element element1, Element element2, ConnectorGeometry geom1, ConnectorGeometry geom2, double alpha, double myForce)
        {
            // maximum number of bolts in raw
            double maxN = 0;
            // maximum number of bolt raws
            double maxN2 = 0;

            // When myForce is zero according to ValueConversionUtils.ComplexEq, a single connector
            // is allowed; otherwise at least two are needed.
            if (ValueConversionUtils.ComplexEq(myForce, 0))
            {
                connectorGeneral.N.MinValue = 1;
            }
            else
            {
                connectorGeneral.N.MinValue = 2;
            }
            connectorGeneral.N1.MinValue = 1;
            connectorGeneral.N2.MinValue = 1;

            // compute by formulas
            maxN = (element1.H - 2 * geom1.A4.MinValue) / geom1.A2.MinValue;
            // The first count fits rows across element1's height using edge distance A4 and
            // spacing A2. This count fits them along the inclined length using A3 and A1; for
            // example (200 − 72) / 48 ≈ 2.67 and (200 − 160) / 84 ≈ 0.48.
            maxN2 = (element1.H / System.Math.Sin(alpha) - 2 * geom2.A3.MinValue) / geom2.A1.MinValue;
            // The smaller count is kept, and the int cast truncates toward zero, so 2.67 becomes 2
            // and 0.48 becomes 0.
            connectorGeneral.N1.MaxValue = (int)((maxN > maxN2) ? maxN2 : maxN);

            maxN = (element2.H - 2 * geom2.A4.MinValue) / geom2.A2.MinValue;
            // Element2 mirrors this: geom2 gives its cross-height distances and geom1 gives its
            // along-length distances.
            maxN2 = (element2.H / System.Math.Sin(alpha) - 2 * geom1.A3.MinValue) / geom1.A1.MinValue;
            connectorGeneral.N2.MaxValue = (int)((maxN > maxN2) ? maxN2 : maxN);

            // The upper bound on the total count is the product of the two per-direction maxima.
            connectorGeneral.N.MaxValue = connectorGeneral.N1.MaxValue * connectorGeneral.N2.MaxValue;
        }

        /// <summary>
        /// Set-up given number of bolts in general.
        /// </summary>
        /// <param name="data"></param>
        public override void SetDefaultValueN(ConnectionData data)
        {
            // Only the base default connector count is applied.
            base.SetDefaultValueN(data);
        }

        /// <summary>
        /// Sets the distances by parsing all possibilities.
        /// </summary>
        /// <param name="data"></param>
        public override void SetDefaultValueA(ConnectionData data)
        {
            // Only the base default distances are applied.
            base.SetDefaultValueA(data);
        }
    }
}
