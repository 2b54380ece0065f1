/*
 * Computes results and geometry for the first element of a connection. CalculateEl1Results derives
 * net area, tension stress and strength, then calls the shear routine to find the governing
 * cumulative fastener force and turns it into shear stresses on the net and gross section. The
 * shear routine groups connectors by X, combines a moment share proportional to distance from the
 * eccentricity Ex with an even share of Vz, and accumulates row sums from each end.
 * CalculateGeometry computes the A and N inputs, rebuilds the connector locations and sets N to
 * their count. SetDefaultValueA derives default and maximum spacings A1 and A2 from element sizes
 * and connector diameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using System.Windows;
using BaseConnectionModule.BusinessObjects.Forces;
using System.Runtime.CompilerServices;
using BIMCommonUtils;
using CommunicationComponents;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public partial class BaseCalculations
    {
        #region Geometry
        #region 2.26
        /// <summary>
        /// Calculates the parameter Fv-V,dmax.
        /// </summary>
        /// <param name="data">Data Object, which stores all needed data</param>
        /// <param name="elementResult">The Element Result Object, the results will be stored here</param>
        /// <param name="elementIndex">indicates the fastener's element</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalculateMaxSilaScinajacaWzlaczu(ConnectionData data, ElementResults elementResult, String elementIndex)
        {
            var locs = GetConnectorsInElementContext(data, elementResult, elementIndex);
            // With no connectors in this element's context, or no X groups below, the method
            // returns and the shear result keeps whatever values it already held.
            if (locs.Count == 0)
                return;
            var discrete = locs.GetDiscreteX();
            if (discrete.Count == 0)
                return;
            var shearResult = elementResult.shearCapacityResult;
            // Each discrete entry groups connectors sharing one X, with their count; the first
            // group seeds both the single-fastener case and the walk from the front.
            int firstCount = discrete[0].Count;
            // When N1 and N2 are both 1, no moment share is added: the result is the first group's
            // even share of Vz, with k and both counts fixed at 1.
            if (ValueConversionUtils.ComplexEq(data.ConnectionGeneral.N1.Value, 1d) && ValueConversionUtils.ComplexEq(data.ConnectionGeneral.N2.Value, 1d))
            {
                // Unlike the general path, this uses data.Forces.VzForce directly rather than
                // GetAppropriateVzForce, so overrides of that method have no effect here.
                shearResult.F1vVd = firstCount * data.Forces.VzForce / data.ConnectionGeneral.N.Value;
                shearResult.xr1 = discrete[0].X - data.ConnectionType.Ex;
                shearResult.kValue = 1;
                shearResult.F1vVdmax = shearResult.F1vVd;
                shearResult.Nr1 = 1;
                shearResult.Nrmax = 1d;
                return;
            }
            // Moment share per connector is nsp times the total moment My+Myad, divided by the sum
            // of squared distances from (Ex, Ez), times this group's X distance from Ex; the even
            // shear share is then subtracted per connector.
            double firstForce = data.Results.Common.nsp * (data.Forces.MyForce + data.Forces.Myad) / locs.SumSquaredLocations(data.ConnectionType.Ex, data.ConnectionType.Ez) * Math.Abs(discrete[0].X - data.ConnectionType.Ex);
            double shareOfShear = 1d / data.ConnectionGeneral.N.Value * GetAppropriateVzForce(data, elementIndex);
            // For example, with Ex = 0, nsp = 1, My+Myad = 1000, squared sum 200, Vz/N = 10 and
            // groups of 2 at X = -10, 0, 10: the first sum is 2*(50-10) = 80, the group at 0 adds
            // 2*(0-10) giving 60, and the group at 10 stops the walk, so kValue = 2 and the
            // maximum is 80.
            double firstSum = firstCount * (firstForce - shareOfShear);
            List<double> Fs = new List<double>();
            List<double> counts = new List<double>();
            Fs.Add(firstSum);
            counts.Add(firstCount);
            int lastIndex = 0;
            // Walks forward while groups lie at or before Ex; Fs[k] holds the running sum of the
            // first k+1 groups, which is why Fs[k-1] is the previous total.
            for (int k = 1; k < discrete.Count; k++)
            {
                if (discrete[k].X - data.ConnectionType.Ex > 0d)
                    break;
                int count = discrete[k].Count;
                double force = data.Results.Common.nsp * (data.Forces.MyForce + data.Forces.Myad) / locs.SumSquaredLocations(data.ConnectionType.Ex, data.ConnectionType.Ez) * Math.Abs(discrete[k].X - data.ConnectionType.Ex);
                Fs.Add(Fs[k - 1] + count * (force - shareOfShear));
                counts.Add(count);
                lastIndex = k;
            }
            double firstDistance = discrete[0].X - data.ConnectionType.Ex;
            int rowsFromStart = lastIndex + 1;
            double maxSum = Fs.Max();
            // Fs and counts are filled in step, and IndexOf returns the first position of the
            // maximum, so on equal sums the earlier group's count is taken.
            double countAtMax = counts[Fs.IndexOf(maxSum)];
            // With no eccentricity in either direction, only the front-side walk is reported.
            if (ValueConversionUtils.ComplexEq(data.ConnectionType.Ex, 0d) && ValueConversionUtils.ComplexEq(data.ConnectionType.Ez, 0d))
            {
                shearResult.F1vVd = firstSum;
                shearResult.xr1 = firstDistance;
                shearResult.kValue = rowsFromStart;
                shearResult.F1vVdmax = maxSum;
                shearResult.Nr1 = firstCount;
                shearResult.Nrmax = countAtMax;
                return;
            }
            int lastCount = discrete[discrete.Count - 1].Count;
            double lastForce = data.Results.Common.nsp * (data.Forces.MyForce + data.Forces.Myad) / locs.SumSquaredLocations(data.ConnectionType.Ex, data.ConnectionType.Ez) * Math.Abs(discrete[discrete.Count - 1].X - data.ConnectionType.Ex);
            double lastSum = lastCount * (lastForce - shareOfShear);
            List<double> Fv_vdmax = new List<double>();
            List<double> endCounts = new List<double>();
            Fv_vdmax.Add(lastSum);
            endCounts.Add(lastCount);
            int rowsFromEnd = 1;
            // The back walk mirrors the front one from the last group and stops at the first group
            // lying before Ex; entries are appended, so the running total is always the last
            // element.
            for (int i = discrete.Count - 2; i > -1; i--)
            {
                if (discrete[i].X - data.ConnectionType.Ex < 0d)
                    break;
                int count = discrete[i].Count;
                double force = data.Results.Common.nsp * (data.Forces.MyForce + data.Forces.Myad) / locs.SumSquaredLocations(data.ConnectionType.Ex, data.ConnectionType.Ez) * Math.Abs(discrete[i].X - data.ConnectionType.Ex);
                Fv_vdmax.Add(Fv_vdmax[Fv_vdmax.Count - 1] + count * (force - shareOfShear));
                endCounts.Add(count);
                rowsFromEnd++;
            }
            double lastDistance = discrete[discrete.Count - 1].X - data.ConnectionType.Ex;
            double maxEndSum = Fv_vdmax.Max();
            double endCountAtMax = endCounts[Fv_vdmax.IndexOf(maxEndSum)];
            // The end side wins only when its maximum is strictly greater; equal maxima keep the
            // front-side results.
            if (maxEndSum > maxSum)
            {
                shearResult.F1vVd = lastSum;
                shearResult.xr1 = lastDistance;
                shearResult.kValue = rowsFromEnd;
                shearResult.F1vVdmax = maxEndSum;
                shearResult.Nr1 = lastCount;
                shearResult.Nrmax = endCountAtMax;
            }
            else
            {
                shearResult.F1vVd = firstSum;
                shearResult.xr1 = firstDistance;
                shearResult.kValue = rowsFromStart;
                shearResult.F1vVdmax = maxSum;
                shearResult.Nr1 = firstCount;
                shearResult.Nrmax = countAtMax;
            }
        }
        #endregion
        #region 2.27
        /// <summary>
        /// Calculates the appropriate Vz force to the fastener
        /// </summary>
        /// <param name="data">Data Object, which stores all needed data</param>
        /// <param name="index">the index of the element</param>
        /// <returns>the appropriate Vz force</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetAppropriateVzForce(ConnectionData data, String index)
        {
            // The base version returns the total Vz for any index; overrides can supply a
            // different value, which the general shear path and Tbd then use.
            return data.Forces.VzForce;
        }
        #endregion
        #region 3.11
        /// <summary>
        /// Calculates the tension and shear results for the internal element (Element 1)
        /// </summary>
        /// <param name="data">Data Object, which stores all needed data</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalculateEl1Results(ConnectionData data)
        {
            var timberElement = data.Elements[0] as BaseTimberElement;
            // Nothing is calculated when element 0 is not a timber element.
            if (timberElement == null)
                return;
            var element1Results = data.Results.Element1;
            if (!element1Results.UserDefinedAn)
            {
                // Net area is taken at the current connector locations with a hole size of D + 1;
                // a user-defined An is left untouched.
                ANetto aNetto = CalculateANetto(data.ConnectionType.Locations, data.ConnectionType.D + 1d, timberElement.H, timberElement.B, timberElement.L, 0d);
                element1Results.An = aNetto.Area;
            }
            // Only a positive N counts as tension; otherwise the stress is 0 and the result is
            // marked NA further down, after ft0d has still been computed.
            if (ValueConversionUtils.ComplexGt(data.Forces.NForce, 0d))
                element1Results.stretchCapacityResult.Sigmat0d = Math.Abs(data.Forces.NForce) / element1Results.An * Math.Pow(10d, 6d);
            else
                element1Results.stretchCapacityResult.Sigmat0d = 0d;
            // kh and kSys default to 1 and are applied only when their flags are enabled; kh is
            // read only from a TimberElement.
            double kh = 1d;
            var timber = timberElement as TimberElement;
            if (timber != null && timber.KhEnabled)
                kh = timber.Kh;
            double kSys = 1d;
            if (timberElement.KlEnabled)
                kSys = timberElement.Kl;
            element1Results.stretchCapacityResult.ft0d = data.Forces.KmodFactor * kh * kSys * timberElement.Ftk / timberElement.Ym;
            if (!ValueConversionUtils.ComplexGt(data.Forces.NForce, 0d))
                element1Results.stretchCapacityResult.Result = ConnectionResultEnum.NA;
            // Must run before Tcd, since it fills F1vVdmax and Nrmax; the same index is passed to
            // GetAppropriateVzForce for Tbd.
            CalculateMaxSilaScinajacaWzlaczu(data, element1Results, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(636));
            var shearResult = element1Results.shearCapacityResult;
            // Uses 3V/(2A) with the height reduced by Nrmax holes of D + 1: for L = 1, B = 100, H
            // = 200, D = 12, Nrmax = 2 and F1vVdmax = 0.01, the net height is 174 and Tcd =
            // 3*0.01*10^6/(2*100*174) ≈ 0.862.
            shearResult.Tcd = 3d * Math.Abs(shearResult.F1vVdmax) * Math.Pow(10d, 6d) / (2 * timberElement.L * timberElement.B * (timberElement.H - shearResult.Nrmax * (data.ConnectionType.D + 1d)));
            // Tbd applies the same formula to the full height H, without hole reduction.
            shearResult.Tbd = 3d * Math.Abs(GetAppropriateVzForce(data, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(636))) * Math.Pow(10d, 6d) / (2 * timberElement.L * timberElement.B * timberElement.H);
            // The design shear stress is the larger of the gross and net values.
            shearResult.Td = new double[] { shearResult.Tbd, shearResult.Tcd }.Max();
            shearResult.Fvd = data.Forces.KmodFactor * timberElement.Fvk / timberElement.Ym;
        }
        #endregion
        #endregion
        #region Initial Values
        /// <summary>
        /// Calculates the geometry data like connector location for a specifiec connection type
        /// </summary>
        /// <param name="data">Data Object, which stores all needed data</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalculateGeometry(ConnectionData data)
        {
            this.CalculateA(data);
            this.CalculateN(data);
            // Notifications on N are suspended while locations are cleared and rebuilt, and
            // re-enabled after N is set. This order keeps listeners from reacting
            // to a half-built layout.
            data.ConnectionGeneral.EnableNNotification = false;
            data.ConnectionType.Locations.Clear();
            this.SetDefaultValueA(data);
            data.ConnectionType.Locations.AddCollection(this.CreateConnectorLocations(data));
            // N takes the count of locations actually created, so it matches the rebuilt layout.
            data.ConnectionGeneral.N.Value = data.ConnectionType.Locations.Count;
            data.ConnectionGeneral.EnableNNotification = true;
        }
        /// <summary>
        /// Sets the default spacing values A1 and A2
        /// </summary>
        /// <param name="data">Data Object, which stores all needed data</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetDefaultValueA(ConnectionData data)
        {
            var geometry = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;
            var elementGeneral = data.GeneralElementInformation as StraightElementGeneral;
            // Gap counts are N2-1 columns and N1-1 rows, floored at 1 so that a single row or
            // column does not divide by zero.
            double columns = data.ConnectionGeneral.N2.Value - 1d;
            if (columns < 1d)
                columns = 1d;
            double rows = data.ConnectionGeneral.N1.Value - 1d;
            if (rows < 1d)
                rows = 1d;
            if (elementGeneral != null)
            {
                // A1 spreads the length left after the minimum end distances A3/A32 evenly over
                // the column gaps, capped at 40D. For example, a length of 500, minimum end
                // distances of 60 each and 3 columns give (500-120)/2 = 190. With D = 4 the cap of
                // 160 applies.
                double a1Value = (elementGeneral.Lz - geometry.A3.MinValue - geometry.A32.MinValue) / columns;
                if (ValueConversionUtils.ComplexGt(a1Value, 40d * data.ConnectionType.D))
                    a1Value = 40d * data.ConnectionType.D;
                geometry.A1.Value = a1Value;
                // A2 defaults to 20D, capped by the thinner element's height less two minimum edge
                // distances per row gap; element 0 uses A4, and element 1, also on equal heights,
                // uses A42. For example, D = 12 gives 240, while H = 200, an A4 minimum of 40 and
                // 2 gaps give (200-80)/2 = 60.
                double a2Value = 20d * data.ConnectionType.D;
                if (ValueConversionUtils.ComplexLt(data.Elements[0].H, data.Elements[1].H))
                {
                    double val = (data.Elements[0].H - 2d * geometry.A4.MinValue) / rows;
                    if (ValueConversionUtils.ComplexLt(val, a2Value))
                        a2Value = val;
                }
                else
                {
                    double val = (data.Elements[1].H - 2d * geometry.A42.MinValue) / rows;
                    if (ValueConversionUtils.ComplexLt(val, a2Value))
                        a2Value = val;
                }
                geometry.A2.Value = a2Value;
            }
            if (geometry != null && elementGeneral != null)
            {
                // Maximum spacings use the same formulas as the defaults, without the 40D and 20D
                // caps.
                geometry.A1.MaxValue = (elementGeneral.Lz - geometry.A3.MinValue - geometry.A32.MinValue) / columns;
                if (data.Elements[0].H < data.Elements[1].H)
                    geometry.A2.MaxValue = (data.Elements[0].H - 2d * geometry.A4.MinValue) / rows;
                else
                    geometry.A2.MaxValue = (data.Elements[1].H - 2d * geometry.A42.MinValue) / rows;
            }
            // A single row or column sets the matching spacing's maximum to 0 and makes it
            // read-only; otherwise the spacing becomes editable again.
            if (data.ConnectionGeneral.N1.Value == 1d)
            {
                geometry.A2.MaxValue = 0d;
                geometry.A2.IsReadOnly = true;
            }
            else
                geometry.A2.IsReadOnly = false;
            if (data.ConnectionGeneral.N2.Value == 1d)
            {
                geometry.A1.MaxValue = 0d;
                geometry.A1.IsReadOnly = true;
            }
            else
                geometry.A1.IsReadOnly = false;
            // Validation runs after the spacing values and limits have been updated.
            VerifyGeometry(data);
        }
        /// <summary>
        /// Veryfies geometry
        /// </summary>
        /// <param name="data">Data Object, which stores all needed data</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void VerifyGeometry(ConnectionData data)
        {
            this.ValidateGeometry(data);
        }
        /// <summary>
        /// Calculates number of shear planes
        /// </summary>
        /// <param name="data">Data Object, which stores all needed data</param>
        /// <returns>value of number of shear planes</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual int CalculateShearPlates(ConnectionData data)
        {
            int result = 1;
            // Two shear planes are returned when the product of both elements' L values exceeds 1,
            // e.g. L = 2 and 1; L = 1 and 1 gives one.
            if (data.Elements[0].L * data.Elements[1].L > 1)
                result = 2;
            return result;
        }
        #endregion
    }
}
