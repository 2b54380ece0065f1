/*
 * Computes bolt length, characteristic per-bolt shear capacity, steel plate resistances and timber
 * block shear for a bolted connection whose first element is a steel plate and second a timber
 * member. CalculateNosnoscCharakterystyczna fills the axial terms in the shared
 * BoltedCommonResults and then hands off to the single- or double-shear routine, which stores each
 * candidate as a nullable FvRk* value, takes the minimum and records its letter in BrittleFailure.
 * CalculateEl2Results later reads which of those nullable fields hold values to choose tef and
 * AnetV, so its block-shear numbers only mean something once the capacity step has run on the same
 * results object. CalculatePoints traces the outer bolt outline that CalculateLnetT and
 * CalculateLnetV turn into net tension and shear lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BIMCommonUtils.Logger;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// Steel-to-timber calculation for bolts, overriding the connector-length,
    /// characteristic-capacity and element-result hooks of SteelTimberCalculations.
    /// </summary>
    public class BoltedSteelTimberCalculations : SteelTimberCalculations
    {
        /// <summary>
        /// Does nothing unless the data is BoltedSteelTimberData. The minimum length comes from
        /// both elements and the bolt diameter, and Lb is then overwritten with that minimum, so
        /// any earlier Lb is discarded.
        /// </summary>
        public override void CalculateConnectorsLength(ConnectionData connectionData)
        {
            var data = connectionData as BoltedSteelTimberData;
            if (data == null) return;
            var connectorType = data.ConnectionType;

            var boltCalculations = new BoltedCalculations();
            connectorType.Lbmin = boltCalculations.CalculateBoltsLength(
                data.Elements[0], data.Elements[1], (connectorType).D);

            connectorType.Lb = connectorType.Lbmin;
        }

        /// <summary>
        /// Expects Common to be BoltedCommonResults, ConnectionType a BoltedConnectorType,
        /// Elements[0] a SteelElement and Elements[1] a TimberElement. The axial values (F1axRk,
        /// F2axRk, FaxRk, MyRk) must be set here before the shear routines run, because they read
        /// them through results.
        /// </summary>
        protected override void CalculateNosnoscCharakterystyczna(ConnectionData data, Element elementT1)
        {
            var results = data.Results.Common as BoltedCommonResults;
            var connectorType = data.ConnectionType as BoltedConnectorType;
            var steel = data.Elements[0] as SteelElement;
            var timberElement = data.Elements[1] as TimberElement;

            // Steel.B acts as plate thickness here. Example: B = 8, D = 16 gives min(96, 64) = 64.
            results.dw = new[] { 12.0 * steel.B, 4.0 * connectorType.D }.Min();
            // The 10^-9 factor scales MyRk. The shear routines multiply it back by 10^9 inside
            // thicknessTerm and the block-shear tef formulas.
            results.MyRk = 0.3 * data.ConnectionType.Fuk * Math.Pow(data.ConnectionType.D, 2.6) * Math.Pow(10, -9);
            results.F1axRk = connectorType.Fuk * connectorType.Abt * Math.Pow(10, -6);
            // Difference of squared diameters dw and D + 1. With dw = 64 and D = 16 this is 4096 −
            // 289 = 3807, and the π/4 on the next line turns it into a ring area.
            double washerArea = Math.Pow(results.dw, 2) - Math.Pow(connectorType.D + 1.0, 2);
            results.F2axRk = 3.0 * timberElement.Fc90k * Math.PI / 4.0 * washerArea * Math.Pow(10, -6);
            // The axial resistance is the smaller of the bolt-material limit and the timber
            // bearing limit under the washer.
            results.FaxRk = new[] { results.F1axRk, results.F2axRk }.Min();

            // Only DWUCIETE and JEDNOCIETE are handled. Any other work type leaves FvRk and
            // BrittleFailure as they were.
            switch (data.ConnectionGeneral.WorkType)
            {
                case ConnectorWorkTypeEnum.DWUCIETE:
                    CalculateDoubleShearCapacity(data, elementT1);
                    return;
                case ConnectorWorkTypeEnum.JEDNOCIETE:
                    CalculateSingleShearCapacity(data, elementT1);
                    return;
            }
        }

        /// <summary>
        /// Single-shear capacity using the timber embedment strength fh1k and thickness T1. T1 must
        /// hold a value, since .Value on an empty Nullable throws InvalidOperationException.
        /// </summary>
        private void CalculateSingleShearCapacity(ConnectionData data, Element elementT1)
        {
            var results = data.Results.Common as BoltedCommonResults;
            var connectorType = data.ConnectionType as BoltedConnectorType;
            var steel = data.Elements[0] as SteelElement;
            var connectorGeneral = (ConnectorGeneral)data.ConnectionGeneral;
            if (results == null) return;

            // Both lambdas take the diameter as a parameter so the SREDIA branch can pass 2·B or B
            // in place of D. bendingTerm is 2·MyRk·fh1k·d·10^-3.
            Func<double, double> bendingTerm = diameter =>
                2.0 * results.MyRk * results.fh1k * diameter * Math.Pow(10, -3);
            // sqrt(2 + 4·MyRk·10^9 / (fh1k·d·T1²)) − 1. The 10^9 undoes the 10^-9 applied to MyRk.
            Func<double, double> thicknessTerm = diameter =>
                Math.Sqrt(2.0 + 4.0 * results.MyRk * Math.Pow(10, 9) /
                          (results.fh1k * diameter * Math.Pow(connectorGeneral.T1.Value, 2))) - 1.0;

            // The plate class comes from the base class and is kept on results, so it stays
            // available after this call.
            results.PlateThicknessType = CheckSteelThickness(data);
            // A quarter of the axial resistance. It is passed to VerifyFvRk_x both inside the
            // total and as a separate argument.
            double ropeEffect = results.FaxRk / 4.0;
            double capacity;

            switch (results.PlateThicknessType)
            {
                case CommonResults.PlateThicknessTypeEnum.CIENKA:
                    // CIENKA: two candidates, a and b. The smaller one becomes FvRk.
                    results.FvRka = 0.4 * results.fh1k * connectorGeneral.T1.Value * connectorType.D * Math.Pow(10, -6);
                    capacity = 1.15 * Math.Sqrt(bendingTerm(connectorType.D));
                    results.FvRkb = VerifyFvRk_x(capacity + ropeEffect, ropeEffect);
                    results.FvRk = new[] { results.FvRka.Value, results.FvRkb.Value }.Min();
                    // A tie goes to mode a, because it is tested first with the tolerant
                    // ComplexEq.
                    results.BrittleFailure = ValueConversionUtils.ComplexEq(results.FvRka.Value, results.FvRk)
                        ? CommonResults.BrittleFailureEnum.a
                        : CommonResults.BrittleFailureEnum.b;
                    return;

                // SREDIA: the thin-plate result (FvRk1) and the thick-plate result (FvRk2) are
                // both computed, then blended according to where B sits between D/2 and D.
                case CommonResults.PlateThicknessTypeEnum.SREDIA:
                    {
                        // Equals ropeEffect whenever FaxRk was set as the same minimum earlier in
                        // the capacity step.
                        double axialLimit = new[] { results.F1axRk, results.F2axRk }.Min() / 4.0;

                        // Here 2·B stands in for the diameter in the thin-plate formulas.
                        results.FvRka = 0.4 * results.fh1k * connectorGeneral.T1.Value * steel.B * 2.0 * Math.Pow(10, -6);
                        capacity = 1.15 * Math.Sqrt(bendingTerm(steel.B * 2.0));
                        results.FvRkb = VerifyFvRk_x(capacity + axialLimit, axialLimit);
                        results.FvRk1 = new[] { results.FvRka.Value, results.FvRkb.Value }.Min();
                        var thinFailure = ValueConversionUtils.ComplexEq(results.FvRka.Value, results.FvRk1)
                            ? CommonResults.BrittleFailureEnum.a
                            : CommonResults.BrittleFailureEnum.b;

                        // The thick-plate set c, d, e is evaluated with B as the diameter
                        // argument.
                        capacity = results.fh1k * connectorGeneral.T1.Value * steel.B * Math.Pow(10, -6) * thicknessTerm(steel.B);
                        results.FvRkc = VerifyFvRk_x(capacity + axialLimit, axialLimit);
                        capacity = 2.3 * Math.Sqrt(0.5 * bendingTerm(steel.B));
                        results.FvRkd = VerifyFvRk_x(capacity + axialLimit, axialLimit);
                        results.FvRke = results.fh1k * connectorGeneral.T1.Value * steel.B * Math.Pow(10, -6);
                        results.FvRk2 = new[] { results.FvRkc.Value, results.FvRkd.Value, results.FvRke.Value }.Min();

                        CommonResults.BrittleFailureEnum thickFailure;
                        // Ties resolve in the order c, d, e.
                        if (ValueConversionUtils.ComplexEq(results.FvRkc.Value, results.FvRk2))
                            thickFailure = CommonResults.BrittleFailureEnum.c;
                        else if (ValueConversionUtils.ComplexEq(results.FvRkd.Value, results.FvRk2))
                            thickFailure = CommonResults.BrittleFailureEnum.d;
                        else
                            thickFailure = CommonResults.BrittleFailureEnum.e;

                        // The first two branches are the end points of the line in the third. The
                        // factor 2B/D − 1 is 0 at B = D/2 and 1 at B = D. Example: D = 16, B = 12
                        // gives 0.5, so FvRk lies midway between FvRk1 and FvRk2.
                        if (ValueConversionUtils.Eq(connectorType.D * 0.5, steel.B))
                        {
                            results.FvRk = results.FvRk1;
                            results.BrittleFailure = thinFailure;
                        }
                        else if (ValueConversionUtils.Eq(connectorType.D, steel.B))
                        {
                            results.FvRk = results.FvRk2;
                            results.BrittleFailure = thickFailure;
                        }
                        else
                        {
                            results.FvRk = results.FvRk1 + (results.FvRk2 - results.FvRk1) *
                                           (2.0 * steel.B / connectorType.D - 1.0);
                            // The reported mode belongs to whichever of the two blended capacities
                            // is smaller.
                            results.BrittleFailure = results.FvRk1 < results.FvRk2 ? thinFailure : thickFailure;
                        }
                        return;
                    }

                // GRUBA: only c, d, e, evaluated with the real diameter D.
                case CommonResults.PlateThicknessTypeEnum.GRUBA:
                    capacity = results.fh1k * connectorGeneral.T1.Value * connectorType.D * Math.Pow(10, -6) * thicknessTerm(connectorType.D);
                    results.FvRkc = VerifyFvRk_x(capacity + ropeEffect, ropeEffect);
                    capacity = 2.3 * Math.Sqrt(0.5 * bendingTerm(connectorType.D));
                    results.FvRkd = VerifyFvRk_x(capacity + ropeEffect, ropeEffect);
                    results.FvRke = results.fh1k * connectorGeneral.T1.Value * connectorType.D * Math.Pow(10, -6);
                    results.FvRk = new[] { results.FvRkc.Value, results.FvRkd.Value, results.FvRke.Value }.Min();

                    // Ties resolve in the order c, d, e, as in SREDIA.
                    if (ValueConversionUtils.ComplexEq(results.FvRkc.Value, results.FvRk))
                        results.BrittleFailure = CommonResults.BrittleFailureEnum.c;
                    else if (ValueConversionUtils.ComplexEq(results.FvRkd.Value, results.FvRk))
                        results.BrittleFailure = CommonResults.BrittleFailureEnum.d;
                    else
                        results.BrittleFailure = CommonResults.BrittleFailureEnum.e;
                    return;
            }
        }

        /// <summary>
        /// Double-shear capacity. Returns early when Common is not BoltedCommonResults.
        /// </summary>
        private void CalculateDoubleShearCapacity(ConnectionData data, Element elementT1)
        {
            var results = data.Results.Common as BoltedCommonResults;
            var connectorType = data.ConnectionType as BoltedConnectorType;
            var steel = data.Elements[0] as SteelElement;
            var connectorGeneral = (ConnectorGeneral)data.ConnectionGeneral;
            if (results == null) return;

            Func<double, double> bendingTerm = diameter =>
                2.0 * results.MyRk * results.fh1k * diameter * Math.Pow(10, -3);
            Func<double, double> thicknessTerm = diameter =>
                Math.Sqrt(2.0 + 4.0 * results.MyRk * Math.Pow(10, 9) /
                          (results.fh1k * diameter * Math.Pow(connectorGeneral.T1.Value, 2))) - 1.0;

            double ropeEffect = results.FaxRk / 4.0;
            double capacity;

            // Exact comparison with 1. This branch uses fh1k and T1, produces modes f, g, h and
            // skips the plate-thickness classification, so PlateThicknessType keeps whatever value
            // it had.
            if (steel.L == 1)
            {
                results.FvRkf = results.fh1k * connectorGeneral.T1.Value * connectorType.D * Math.Pow(10, -6);
                capacity = results.fh1k * connectorGeneral.T1.Value * connectorType.D * Math.Pow(10, -6) * thicknessTerm(connectorType.D);
                results.FvRkg = VerifyFvRk_x(capacity + ropeEffect, ropeEffect);
                capacity = 2.3 * Math.Sqrt(0.5 * bendingTerm(connectorType.D));
                results.FvRkh = VerifyFvRk_x(capacity + ropeEffect, ropeEffect);
                results.FvRk = new[] { results.FvRkf.Value, results.FvRkg.Value, results.FvRkh.Value }.Min();

                // Ties resolve in the order f, g, h.
                if (ValueConversionUtils.ComplexEq(results.FvRkf.Value, results.FvRk))
                    results.BrittleFailure = CommonResults.BrittleFailureEnum.f;
                else if (ValueConversionUtils.ComplexEq(results.FvRkg.Value, results.FvRk))
                    results.BrittleFailure = CommonResults.BrittleFailureEnum.g;
                else
                    results.BrittleFailure = CommonResults.BrittleFailureEnum.h;
                return;
            }

            // For other L values the plate class decides, and the formulas switch to fh2k and T2.
            results.PlateThicknessType = CheckSteelThickness(data);
            switch (results.PlateThicknessType)
            {
                case CommonResults.PlateThicknessTypeEnum.CIENKA:
                    // CIENKA: modes j and k. The 0.5 factor applies to the timber term only.
                    results.FvRkj = 0.5 * results.fh2k * connectorGeneral.T2.Value * connectorType.D * Math.Pow(10, -6);
                    capacity = 1.15 * Math.Sqrt(bendingTerm(connectorType.D));
                    results.FvRkk = VerifyFvRk_x(capacity + ropeEffect, ropeEffect);
                    results.FvRk = new[] { results.FvRkj.Value, results.FvRkk.Value }.Min();
                    results.BrittleFailure = ValueConversionUtils.ComplexEq(results.FvRkj.Value, results.FvRk)
                        ? CommonResults.BrittleFailureEnum.j
                        : CommonResults.BrittleFailureEnum.k;
                    return;

                // SREDIA: same interpolation scheme as in single shear, with modes j/k for the
                // thin end and l/m for the thick end.
                case CommonResults.PlateThicknessTypeEnum.SREDIA:
                    {
                        double axialLimit = new[] { results.F1axRk, results.F2axRk }.Min() / 4.0;

                        results.FvRkj = 0.5 * results.fh2k * connectorGeneral.T2.Value * steel.B * 2.0 * Math.Pow(10, -6);
                        capacity = 1.15 * Math.Sqrt(bendingTerm(steel.B * 2.0));
                        results.FvRkk = VerifyFvRk_x(capacity + axialLimit, axialLimit);
                        results.FvRk1 = new[] { results.FvRkj.Value, results.FvRkk.Value }.Min();
                        var thinFailure = ValueConversionUtils.ComplexEq(results.FvRkj.Value, results.FvRk1)
                            ? CommonResults.BrittleFailureEnum.j
                            : CommonResults.BrittleFailureEnum.k;

                        results.FvRkl = 0.5 * results.fh2k * connectorGeneral.T2.Value * steel.B * Math.Pow(10, -6);
                        capacity = 2.3 * Math.Sqrt(0.5 * bendingTerm(steel.B));
                        results.FvRkm = VerifyFvRk_x(capacity + axialLimit, axialLimit);
                        results.FvRk2 = new[] { results.FvRkl.Value, results.FvRkm.Value }.Min();
                        var thickFailure = ValueConversionUtils.ComplexEq(results.FvRkl.Value, results.FvRk2)
                            ? CommonResults.BrittleFailureEnum.l
                            : CommonResults.BrittleFailureEnum.m;

                        // Factor 2B/D − 1 runs from 0 at B = D/2 to 1 at B = D. The exact end
                        // points go through tolerant Eq.
                        if (ValueConversionUtils.Eq(connectorType.D * 0.5, steel.B))
                        {
                            results.FvRk = results.FvRk1;
                            results.BrittleFailure = thinFailure;
                        }
                        else if (ValueConversionUtils.Eq(connectorType.D, steel.B))
                        {
                            results.FvRk = results.FvRk2;
                            results.BrittleFailure = thickFailure;
                        }
                        else
                        {
                            results.FvRk = results.FvRk1 + (results.FvRk2 - results.FvRk1) *
                                           (2.0 * steel.B / connectorType.D - 1.0);
                            results.BrittleFailure = results.FvRk1 < results.FvRk2 ? thinFailure : thickFailure;
                        }
                        return;
                    }

                // GRUBA: only modes l and m. There is no counterpart to the single-shear c mode
                // here.
                case CommonResults.PlateThicknessTypeEnum.GRUBA:
                    results.FvRkl = 0.5 * results.fh2k * connectorGeneral.T2.Value * connectorType.D * Math.Pow(10, -6);
                    capacity = 2.3 * Math.Sqrt(0.5 * bendingTerm(connectorType.D));
                    results.FvRkm = VerifyFvRk_x(capacity + ropeEffect, ropeEffect);
                    results.FvRk = new[] { results.FvRkl.Value, results.FvRkm.Value }.Min();
                    results.BrittleFailure = ValueConversionUtils.ComplexEq(results.FvRkl.Value, results.FvRk)
                        ? CommonResults.BrittleFailureEnum.l
                        : CommonResults.BrittleFailureEnum.m;
                    return;
            }
        }

        /// <summary>
        /// Scans rows 0 to round(N2) − 1 and keeps the first row with the largest bolt count, since
        /// the test is strict. If every row is empty it returns 0 and npMaxRow stays at the
        /// caller's value.
        /// </summary>
        private int GetNpMax(ConnectionData data, ref int npMaxRow)
        {
            int npMax = 0;
            for (int row = 0; row < Math.Round(data.ConnectionGeneral.N2.Value, 0); row++)
            {
                int itemsInRow = data.ConnectionType.Locations.GetNumberOfItemsInRow(row);
                if (itemsInRow <= npMax) continue;
                npMax = itemsInRow;
                npMaxRow = row;
            }
            return npMax;
        }

        /// <summary>
        /// Adds the bolt count of a neighbouring column to npMax: column − 1 for a non-zero index,
        /// column 1 for index 0. Example: npMax = 3 and column 1 holding 2 bolts gives 5 when
        /// called with 0.
        /// </summary>
        private int EvaluateColumnNumber(ConnectionData data, int columnNumber, int npMax, ref int nbColumn)
        {
            int columnsCount = (int)Math.Round(data.ConnectionGeneral.N2.Value, 0);
            int total = npMax;
            if (columnNumber != 0 || columnNumber >= columnsCount)
                total += data.ConnectionType.Locations.GetNumberOfItemsInColumn(columnNumber - 1);
            else
                total += data.ConnectionType.Locations.GetNumberOfItemsInColumn(columnNumber + 1);
            return total;
        }

        /// <summary>
        /// Steel plate checks: tension or compression, shear and bending. Results are written into
        /// the sub-result objects of Element1's SteelElementResults.
        /// </summary>
        public override void CalculateEl1Results(ConnectionData data)
        {
            var element = data.Elements[0] as SteelElement;
            var results = data.Results.Element1 as SteelElementResults;
            var elementGeneral = data.GeneralElementInformation as SteelStraightElementGeneral;
            if (element == null) return;

            var stretchResult = results.stretchForcesCapacityResult;
            var compressiveResult = results.compressiveCapacityResult;

            // Both results start as NA with the absolute axial force. A positive force takes the
            // tension branch; zero or negative takes the compression branch.
            stretchResult.Nt = Math.Abs(data.Forces.NForce);
            compressiveResult.Nc = Math.Abs(data.Forces.NForce);
            compressiveResult.Result = ConnectionResultEnum.NA;
            stretchResult.Result = ConnectionResultEnum.NA;

            if (data.Forces.NForce > 0)
            {
                compressiveResult.Result = ConnectionResultEnum.NA;
                // Gross area L·B·H, where L multiplies a rectangular B·H section.
                results.A = element.L * element.B * element.H;
                stretchResult.NplRd = results.A * element.fy * Math.Pow(10, -6) / elementGeneral.Ym0;

                int npMaxRow = -1;
                stretchResult.npmax = GetNpMax(data, ref npMaxRow);
                // No row with bolts means the net section cannot be formed, so an error LogItem
                // tied to the connection is thrown.
                if (stretchResult.npmax == 0)
                {
                    var message = BaseConnectionModule.Resources.ErrorMessages.LocationError;
                    var logItem = new LogItem(LogItemTypes.Error, message, data.ConnectionIdentifier);

                    throw new CalculationArgumentException(logItem);
                }
                stretchResult.npmaxColumn = npMaxRow;
                // Hole diameter is the larger of D + 2 and 1.1·D. D = 16 gives max(18, 17.6) = 18;
                // D = 24 gives max(26, 26.4) = 26.4.
                stretchResult.d0 = new[] { data.ConnectionType.D + 2.0, 1.1 * data.ConnectionType.D }.Max();

                switch (data.ConnectionGeneral.SetType)
                {
                    // PRZESTAWIONY: the deduction is the larger of the straight section through
                    // the fullest row (Ad1) and the staggered path (Ad2).
                    case ConnectionSetTypeEnum.PRZESTAWIONY:
                        {
                            stretchResult.Ad1 = element.B * stretchResult.npmax * stretchResult.d0;
                            // Stagger pitch s is half of A1 from the first geometry entry.
                            stretchResult.s = data.ConnectionGeometry[0].A1.Value / 2.0;

                            int nbColumn = -1;
                            stretchResult.nb = EvaluateColumnNumber(data, stretchResult.npmaxColumn, stretchResult.npmax, ref nbColumn);
                            stretchResult.nbColumn = nbColumn;

                            double staggerReduction = 0;
                            // Each extra bolt on the staggered path, counted twice, subtracts
                            // s²/(4·A2). Example: nb − npmax = 1, s = 30, A2 = 45 gives 2·900/180
                            // = 10 off the deducted width.
                            for (int i = 0; i < (stretchResult.nb - stretchResult.npmax) * 2; i++)
                                staggerReduction += Math.Pow(stretchResult.s, 2) /
                                                    (4.0 * data.ConnectionGeometry[0].A2.Value);

                            stretchResult.Ad2 = element.B * (stretchResult.nb * stretchResult.d0 - staggerReduction);
                            stretchResult.Ad = new[] { stretchResult.Ad1, stretchResult.Ad2 }.Max();
                            results.An = element.L * (element.B * element.H - stretchResult.Ad);
                            break;
                        }
                    // PROSTOKATNY: when the user has supplied An it is kept unchanged. Other set
                    // types leave An as it already was.
                    case ConnectionSetTypeEnum.PROSTOKATNY:
                        if (!results.UserDefinedAn)
                            results.An = element.L * element.B * (element.H - stretchResult.npmax * stretchResult.d0);
                        break;
                }

                // Net-section resistance uses the 0.9 factor and Ym2, and the design tension is
                // the smaller of net and gross.
                stretchResult.NuRd = 0.9 * results.An * element.fu * Math.Pow(10, -6) / element.Ym2;
                stretchResult.NtRd = new[] { stretchResult.NuRd, stretchResult.NplRd }.Min();
            }
            else
            {
                stretchResult.Result = ConnectionResultEnum.NA;
                // Compression: only the class and the gross-section resistance are computed. An is
                // not recomputed in this branch.
                compressiveResult.CompressionClass = DetermineCompressionClass(element);
                results.A = element.L * element.B * element.H;
                compressiveResult.NcRd = results.A * element.fy * Math.Pow(10, -6) / elementGeneral.Ym0;
            }

            // Must run before the shear block, because shearCapacityResult.F1vVdmax is read right
            // after it.
            CalculateMaxSilaScinajacaWzlaczu(data, results, "");

            var shearResult = results.steelShearCapacityResult;
            // Two shear areas: gross A and net An. In the compression branch An carries whatever
            // value results already held.
            shearResult.Av1 = results.A;
            shearResult.VcRd1 = shearResult.Av1 * element.fy * Math.Pow(10, -6) / (Math.Sqrt(3) * elementGeneral.Ym0);
            shearResult.Av2 = results.An;
            shearResult.VcRd2 = shearResult.Av2 * element.fy * Math.Pow(10, -6) / (Math.Sqrt(3) * elementGeneral.Ym0);
            shearResult.FvVdMax = Math.Abs(results.shearCapacityResult.F1vVdmax);
            shearResult.Vz = Math.Abs(data.Forces.VzForce);

            var bendingResult = results.bendingCapacityResult;
            bendingResult.BendingClass = DetermineBendingClass(element);
            // Plastic and elastic moduli of a rectangle: B·H²/4 and B·H²/6, each scaled by L.
            bendingResult.Wpl = element.L * element.B * Math.Pow(element.H, 2) / 4.0;
            bendingResult.Wel = element.L * element.B * Math.Pow(element.H, 2) / 6.0;

            // Classes 1 and 2 use the plastic modulus; classes 3 and 4 use the elastic one.
            if (bendingResult.BendingClass == 1 || bendingResult.BendingClass == 2)
                bendingResult.McRd = bendingResult.Wpl * element.fy * Math.Pow(10, -9) / elementGeneral.Ym0;
            else
                bendingResult.McRd = bendingResult.Wel * element.fy * Math.Pow(10, -9) / elementGeneral.Ym0;

            bendingResult.My = data.Forces.MyForce;
            // Signed ratio of moment to resistance. A negative MyForce gives a negative usage.
            bendingResult.wBend = data.Forces.MyForce / bendingResult.McRd;
        }

        /// <summary>
        /// Classifies the plate in bending from H/B against limits 124ε, 83ε and 72ε. Only the top
        /// limit is strict; the lower two use tolerant Lt, so a ratio equal to a limit falls into
        /// the higher class.
        /// </summary>
        private int DetermineBendingClass(SteelElement steel)
        {
            // fy·10^-6 enters the formula directly. If that product is 355, ε ≈ 0.814 and the
            // class-4 limit is about 100.9.
            double epsilon = Math.Sqrt(235.0 / (steel.fy * Math.Pow(10, -6)));
            double ratio = steel.H / steel.B;

            if (ratio > 124.0 * epsilon)
                return 4;
            if (!ValueConversionUtils.Lt(ratio, 83.0 * epsilon))
                return 3;
            if (!ValueConversionUtils.Lt(ratio, 72.0 * epsilon))
                return 2;
            return 1;
        }

        /// <summary>
        /// Same scheme for compression with limits 42ε, 38ε and 33ε. Example: ε = 1, H = 100, B =
        /// 2.5 gives a ratio of 40, which is class 3.
        /// </summary>
        private int DetermineCompressionClass(SteelElement steel)
        {
            double epsilon = Math.Sqrt(235.0 / (steel.fy * Math.Pow(10, -6)));
            double ratio = steel.H / steel.B;

            if (ratio > 42.0 * epsilon)
                return 4;
            if (!ValueConversionUtils.Lt(ratio, 38.0 * epsilon))
                return 3;
            if (!ValueConversionUtils.Lt(ratio, 33.0 * epsilon))
                return 2;
            return 1;
        }

        /// <summary>
        /// Base timber results run first, then block shear is added to Element2's results.
        /// </summary>
        public override void CalculateEl2Results(ConnectionData data)
        {
            base.CalculateEl2Results(data);

            var element2Results = (ElementResults)data.Results.Element2;
            var blockShear = element2Results.blockShearCapacityResult;
            blockShear.Result = ConnectionResultEnum.NA;
            // Block shear is checked only when NForce is zero or positive. Compression leaves it
            // NA.
            if (data.Forces.NForce < 0) return;

            var results = data.Results.Common as BoltedCommonResults;
            var timberElement = data.Elements[1] as BaseTimberElement;
            // Returns with block shear left NA when the timber element or the bolted results are
            // missing.
            if (timberElement == null || results == null) return;

            blockShear.N = data.Forces.NForce;
            blockShear.LnetT = CalculateLnetT(data);
            blockShear.LnetV = CalculateLnetV(data);
            // Net tension area is LnetT times timber thickness B.
            blockShear.AnetT = blockShear.LnetT * timberElement.B;

            // Later checks overwrite earlier ones, so priority runs c/g over d/h over b over a.
            // When none of these is set, tef keeps its previous value.
            if (results.FvRka.HasValue)
                blockShear.tef = 0.4 * timberElement.B;
            if (results.FvRkb.HasValue)
                blockShear.tef = 1.4 * Math.Sqrt(results.MyRk * Math.Pow(10, 9) / (data.ConnectionType.D * results.fh2k));
            if (results.FvRkd.HasValue || results.FvRkh.HasValue)
                blockShear.tef = 2.0 * Math.Sqrt(results.MyRk * Math.Pow(10, 9) / (data.ConnectionType.D * results.fh2k));
            if (results.FvRkc.HasValue || results.FvRkg.HasValue)
            {
                var factor = 4.0 * results.MyRk * Math.Pow(10, 9) / (data.ConnectionType.D * results.fh2k * Math.Pow(timberElement.B, 2));
                blockShear.tef = timberElement.B * (Math.Sqrt(2.0 + factor) - 1.0);
            }

            // Modes e, f, j, k, l and m use the full thickness B for the shear area. All other
            // cases use the mean of LnetT and LnetT + 2·tef.
            if (results.FvRke.HasValue || results.FvRkf.HasValue || results.FvRkj.HasValue ||
                results.FvRkl.HasValue || results.FvRkk.HasValue || results.FvRkm.HasValue)
                blockShear.AnetV = blockShear.LnetV * timberElement.B;
            else
                blockShear.AnetV = blockShear.LnetV * (blockShear.LnetT + 2.0 * blockShear.tef) / 2.0;

            // The characteristic value is the larger of the tension term 1.5·AnetT·Ftk and the
            // shear term 0.7·AnetV·Fvk, scaled by 10^-6.
            blockShear.FbsRk =
                new[] { 1.5 * blockShear.AnetT * timberElement.Ftk, 0.7 * blockShear.AnetV * timberElement.Fvk }.Max() *
                Math.Pow(10, -6);
            // Design value is kmod·FbsRk / YmConn.
            blockShear.FbsRd = data.Forces.KmodFactor * blockShear.FbsRk /
                               ((ElementGeneral)data.GeneralElementInformation).YmConn;
        }

        /// <summary>
        /// Point.Y holds each location's Z. Only active locations become points, but minX and xMax
        /// come from all locations. Returns false with empty lists when there are no locations.
        /// </summary>
        private static bool CalculatePoints(ConnectionData data, out List<Point> topDownPoints,
            out List<Point> bottomUpPoints, out List<Point> lastColumnPoints, out double minX)
        {
            var locations = data.ConnectionType.Locations;
            topDownPoints = new List<Point>();
            bottomUpPoints = new List<Point>();
            lastColumnPoints = new List<Point>();
            minX = 0;
            if (locations == null || locations.Count == 0) return false;

            var points = locations.Where(a => a.IsActive).Select(a => new Point(a.X, a.Z)).ToList();
            minX = locations.Min(a => a.X);
            double xMax = locations.Max(a => a.X);

            double oldZ = double.MaxValue;
            double actualX = double.MinValue;
            double actualZ;
            // Top-down staircase: each pass takes the highest Z below the previous one among
            // points at or right of actualX, adds that row and moves actualX to the row's right
            // end, stopping at xMax. Example: a 2×2 grid at X, Z ∈ {0, 50} yields [(0,50),
            // (50,50)] in one pass.
            while (actualX < xMax)
            {
                actualZ = points.Where(p => p.Y < oldZ && p.X >= actualX).Max(p => p.Y);
                var row = points.Where(p => p.Y == actualZ && p.X >= actualX).ToList();
                actualX = row.Max(p => p.X);
                oldZ = actualZ;
                topDownPoints.AddRange(row);
            }

            oldZ = double.MinValue;
            actualX = oldZ;
            // Mirrored bottom-up staircase. On the same grid it yields [(0,0), (50,0)].
            while (actualX < xMax)
            {
                actualZ = points.Where(p => p.Y > oldZ && p.X >= actualX).Min(p => p.Y);
                var row = points.Where(p => p.Y == actualZ && p.X >= actualX).ToList();
                actualX = row.Max(p => p.X);
                oldZ = actualZ;
                bottomUpPoints.AddRange(row);
            }

            // Active points lying exactly on the largest X, compared by exact equality.
            lastColumnPoints = points.Where(p => p.X == xMax).ToList();
            return true;
        }

        /// <summary>
        /// Net tension length: vertical steps along both staircases, excluding each list's final
        /// point, plus the gap between the two last points, minus one bolt diameter per gap in the
        /// last column. For the 2×2 grid with D = 16: 0 + 0 + 50 − 16 = 34.
        /// </summary>
        public static double CalculateLnetT(ConnectionData data)
        {
            List<Point> topDownPoints, bottomUpPoints, lastColumnPoints;
            double minX;
            if (!CalculatePoints(data, out topDownPoints, out bottomUpPoints, out lastColumnPoints, out minX))
                return 0;

            double length = 0;
            for (int i = 1; i < topDownPoints.Count - 1; i++)
                length += Math.Abs(topDownPoints[i].Y - topDownPoints[i - 1].Y);
            for (int i = 1; i < bottomUpPoints.Count - 1; i++)
                length += Math.Abs(bottomUpPoints[i].Y - bottomUpPoints[i - 1].Y);
            length += Math.Abs(bottomUpPoints[bottomUpPoints.Count - 1].Y - topDownPoints[topDownPoints.Count - 1].Y);

            // A zero gross length returns 0 rather than a negative value after the deduction.
            if (length == 0) return 0;
            return length - data.ConnectionType.D * (lastColumnPoints.Count - 1);
        }

        /// <summary>
        /// Net shear length: two end distances A32 (only when the first geometry is
        /// CommonPlateConnectorGeometry) plus horizontal runs from minX along both staircases,
        /// minus D for each hole but one.
        /// </summary>
        public static double CalculateLnetV(ConnectionData data)
        {
            List<Point> topDownPoints, bottomUpPoints, lastColumnPoints;
            double minX;
            if (!CalculatePoints(data, out topDownPoints, out bottomUpPoints, out lastColumnPoints, out minX))
                return 0;

            double endDistance = 0;
            var geometry = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;
            if (geometry != null)
                endDistance = geometry.A32.Value;
            double length = 2.0 * endDistance;

            double previousX = minX;
            foreach (var point in topDownPoints)
            {
                length += Math.Abs(point.X - previousX);
                previousX = point.X;
            }

            previousX = minX;
            foreach (var point in bottomUpPoints)
            {
                length += Math.Abs(point.X - previousX);
                previousX = point.X;
            }

            // For the 2×2 grid with A32 = 80 and D = 16: 160 + 50 + 50 − 16·3 = 212.
            return length - data.ConnectionType.D * (topDownPoints.Count + bottomUpPoints.Count - 1);
        }
    }
}
