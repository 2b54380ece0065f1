/*
 * Computes a bolt length and the characteristic and design capacities of a two-member bolted
 * timber connection, writing every result into the results objects carried by ConnectionData
 * rather than into the class. The characteristic-capacity method takes the lowest of several
 * failure-mode formulas, which differ between single-shear and other work types. It reads Betta,
 * fh1k and fh2k from the common results without setting them, so those must be filled in before it
 * runs. The splitting check reads the connector layout and the axial force, and works only on C
 * (solid timber) members under a non-zero axial force.
 */
using System;
using System.Linq;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.Resources;

namespace BoltedConnectionModule.BusinessObjects.Calculations {
    /// <summary>
    /// Klasa zwierająca wzory wykorzysytwane przy obliczeniach dla połączeń ciesielskich
    /// </summary>
    public class BoltedCalculations : BaseCalculations {

        /// <summary>
        /// Obliczenie długości śruby
        /// </summary>
        /// <param name="el1"></param>
        /// <param name="el2"></param>
        /// <param name="diameter"></param>
        /// <returns>Długość śruby zaokrąglona do góry w celu dobrania śruby o zwymiarowanej długości</returns>
        public double CalculateBoltsLength(BaseConnectionModule.BusinessObjects.Elements.Element el1, BaseConnectionModule.BusinessObjects.Elements.Element el2, double diameter) {
            double wynik1 = 0, d;

            // The raw length sums B*L of both elements plus 1.6 bolt diameters.
            wynik1 = el1.B * el1.L + el2.B * el2.L + 1.6 * diameter;
            // The length is rounded up to a multiple of 5. For 123, 12.3 ceils to 13; the gap of
            // 0.7 exceeds 0.5, so d becomes 12.5 and the result is 125. For 127, the gap is 0.3,
            // so the result stays 130.
            d = Math.Ceiling(wynik1 / 10);
            if (ValueConversionUtils.Gt(Math.Abs(d - wynik1 / 10.0), 0.5))
                d -= 0.5;

            return d * 10.0;
        }

        /// <summary>
        /// Nośność charakterystyczna
        /// </summary>
        /// <param name="data"></param>
        public void CalculateNosnoscCharakterystyczna(ConnectionData data, BaseConnectionModule.BusinessObjects.Elements.Element t1element) {
            // Both casts use `as`, so a results object of the wrong type becomes null and triggers
            // the ArgumentException below.
            BoltedCommonResults results = (data.Results as GeneralResults).Common as BoltedCommonResults;
            BaseTimberElement elem1 = t1element as BaseTimberElement;
            BoltedConnectorType connectorType = data.ConnectionType as BoltedConnectorType;

            if (results == null || elem1 == null) throw new ArgumentException(BaseConnectionModule.Resources.CommonStrings.ErrorNullArgument);

            // Elements[0] and Elements[1] are taken as the two timber members, so the list needs
            // at least two entries.
            BaseTimberElement timber1 = data.Elements[0] as BaseTimberElement;
            BaseTimberElement timber2 = data.Elements[1] as BaseTimberElement;
            double t1 = data.ConnectionGeneral.T1.Value;
            double t2 = data.ConnectionGeneral.T2.Value;

            //wspolczynnik Betta
            double Betta = results.Betta;

            // MyRk carries a 1e-9 scale, which the 1e9 factor in the Ed, Ee and Ej terms cancels.
            results.MyRk = 0.3 * connectorType.Fuk * Math.Pow(connectorType.D, 2.6) * Math.Pow(10, -9);

            //nosnosc na wyciaganie sruby
            results.F1axRk = connectorType.Fuk * connectorType.Abt * Math.Pow(10, -6);
            // Washer bearing uses the weaker fc90k of the two members; the axial capacity is the
            // smaller of this and the bolt's tensile capacity Fuk*Abt.
            results.F2axRk = 3 * Math.Min(timber1.Fc90k, timber2.Fc90k) * connectorType.Aw * Math.Pow(10, -6);
            results.FaxRk = Math.Min(results.F1axRk, results.F2axRk);
            // A quarter of the axial capacity is passed to VerifyFvRk_x together with each mode's
            // sum for c–f and j–k; modes a, b, g and h get no such term.
            double FaxRk4 = results.FaxRk / 4;
            results.Fc90k12Min = Math.Min(timber1.Fc90k, timber2.Fc90k);

            if (data.ConnectionGeneral.WorkType == ConnectorWorkTypeEnum.JEDNOCIETE) {
                results.FvRka = results.fh1k * t1 * connectorType.D * Math.Pow(10, -6);
                results.FvRkb = results.fh2k * t2 * connectorType.D * Math.Pow(10, -6);

                // C grows with the thickness ratio; with t2 equal to t1 it is 1+1+1 = 3.
                double C = 1 + t2 / t1 + Math.Pow(t2 / t1, 2);
                double D = Betta + 2 * Math.Pow(Betta, 2) * C + Math.Pow(Betta, 3) * Math.Pow(t2 / t1, 2);
                double Dc = Math.Sqrt(D) - Betta * (1 + t2 / t1);
                double Fc = results.fh1k * t1 * connectorType.D / (1 + Betta) * Math.Pow(10, -6);
                results.FvRkc = VerifyFvRk_x(Fc * Dc + FaxRk4, FaxRk4);

                double Ed = 4 * Betta * (2 + Betta) * results.MyRk / (results.fh1k * connectorType.D * Math.Pow(t1, 2)) * Math.Pow(10, 9);
                double Dd = Math.Sqrt(2 * Betta * (1 + Betta) + Ed) - Betta;
                double Fd = results.fh1k * t1 * connectorType.D / (2 + Betta) * Math.Pow(10, -6);
                double Ad = 1.05 * Fd * Dd;
                results.FvRkd = VerifyFvRk_x(Ad + FaxRk4, FaxRk4);

                double Ee = 4 * Betta * (1 + 2 * Betta) * results.MyRk / (results.fh1k * connectorType.D * Math.Pow(t2, 2)) * Math.Pow(10, 9);
                double De = Math.Sqrt(2 * Math.Pow(Betta, 2) * (1 + Betta) + Ee) - Betta;
                double Fe = results.fh1k * t2 * connectorType.D / (1 + 2 * Betta) * Math.Pow(10, -6);
                double Ae = 1.05 * Fe * De;
                results.FvRke = VerifyFvRk_x(Ae + FaxRk4, FaxRk4);

                double Mf = Math.Sqrt(2 * results.MyRk * results.fh1k * connectorType.D * Math.Pow(10, -3));
                double Bf = Math.Sqrt(2 * Betta / (1 + Betta));
                double Af = 1.15 * Bf * Mf;
                results.FvRkf = VerifyFvRk_x(Af + FaxRk4, FaxRk4);

                // The single-shear characteristic capacity is the lowest of the six modes a–f.
                results.FvRk = new double[] { results.FvRka.Value, results.FvRkb.Value, results.FvRkc.Value, results.FvRkd.Value, results.FvRke.Value, results.FvRkf.Value }.Min();
            } else {
                // Outside single shear, F2axRk and FaxRk are recomputed from one member's fc90k,
                // chosen by TSwitched, overwriting the min-of-both values; Fc90k12Min keeps the
                // minimum of both members.
                double fc90k = timber1.Fc90k;
                if (data.ConnectionGeneral.TSwitched) {
                    fc90k = timber2.Fc90k;
                }

                results.F2axRk = 3 * fc90k * connectorType.Aw * Math.Pow(10, -6);
                results.FaxRk = Math.Min(results.F1axRk, results.F2axRk);
                FaxRk4 = results.FaxRk / 4;

                results.FvRkg = results.fh1k * t1 * connectorType.D * Math.Pow(10, -6);
                // Mode h takes half of fh2k*t2*D, unlike mode b in the single-shear branch.
                results.FvRkh = 0.5 * results.fh2k * t2 * connectorType.D * Math.Pow(10, -6);

                double Ej = 4 * Betta * (2 + Betta) * results.MyRk / (results.fh1k * connectorType.D * Math.Pow(t1, 2)) * Math.Pow(10, 9);
                double Dj = Math.Sqrt(2 * Betta * (1 + Betta) + Ej) - Betta;
                double Fj = results.fh1k * t1 * connectorType.D / (2 + Betta) * Math.Pow(10, -6);
                double Aj = 1.05 * Fj * Dj;
                results.FvRkj = VerifyFvRk_x(Aj + FaxRk4, FaxRk4);

                double Mk = Math.Sqrt(2 * results.MyRk * results.fh1k * connectorType.D * Math.Pow(10, -3));
                double Bk = Math.Sqrt(2 * Betta / (1 + Betta));
                double Ak = 1.15 * Bk * Mk;
                results.FvRkk = VerifyFvRk_x(Ak + FaxRk4, FaxRk4);

                // The characteristic capacity here is the lowest of the four modes g, h, j and k.
                results.FvRk = new double[] { results.FvRkg.Value, results.FvRkh.Value, results.FvRkj.Value, results.FvRkk.Value }.Min();
            }
        }

        /// <summary>
        /// Nosnosc na pekanie
        /// </summary>
        /// <param name="data"></param>

        public void CalculateNosnoscNaPekanie(ConnectionData data, BaseConnectionModule.BusinessObjects.Elements.Element element) {
            BaseConnectionModule.BusinessObjects.Results.ElementResults elementResults;
            BaseConnectionModule.BusinessObjects.Elements.TimberElement timberElement;
            double? maxZ;

            // This is a direct cast, so a Results object that is not GeneralResults throws; a null
            // Element2 returns without touching any result.
            elementResults = (BaseConnectionModule.BusinessObjects.Results.ElementResults)(data.Results as BaseConnectionModule.BusinessObjects.Results.GeneralResults).Element2;
            if (elementResults == null)
                return;

            timberElement = element as TimberElement;
            if (timberElement == null)
                return;

            // Splitting is checked only for C (solid timber) wood under a non-zero axial force. Any
            // other case is marked NA.
            if (timberElement.WoodType != WoodMaterialThermEnum.C || ValueConversionUtils.Eq(data.Forces.NForce, 0)) {
                elementResults.crackCapacityResult.Result = ConnectionResultEnum.NA;
                return;
            }

            // The connectors stand in the axes of member 1; turned by the angle between the members
            // they stand in the axes of this member, so z is measured from its own axis.
            ConnectorLocationsCollection connectorLocColl = ((ConnectorLocationsCollection)data.ConnectionType.Locations).RotateCoordinates(data.GeneralElementInformation.ElementAngle, 0, 0);
            // The sign of the axial force selects the edge: a non-negative N uses the smallest
            // active z, and a negative N uses the largest.
            if (data.Forces.NForce >= 0) {
                maxZ = connectorLocColl?.GetMinActiveZ();
            }
            else {
                maxZ = connectorLocColl?.GetMaxActiveZ();
            }

            // With no active connector found, or no location collection, the method returns and
            // leaves the splitting result as it was.
            if (!maxZ.HasValue)
                return;

            double height = timberElement.H;
            // he is half the depth plus the connector offset. With H = 200 and z = -40, he = 140,
            // so he/H = 0.7 and the root is sqrt(140/0.3) ≈ 21.6. The formula needs he below H.
            elementResults.crackCapacityResult.he = height / 2 + Math.Abs(maxZ.Value);

            //wyliczenie nosnosci elementu na powstanie "pekniecia"
            elementResults.crackCapacityResult.F90Rk = 14 * timberElement.L * timberElement.B * timberElement.W * Math.Sqrt(elementResults.crackCapacityResult.he / (1 - elementResults.crackCapacityResult.he / height));

            //nosnosc na pekanie drewna z uwzglednieniem wspolczynnikow modyfikacyjnych
            elementResults.crackCapacityResult.F90Rd = data.Forces.KmodFactor * elementResults.crackCapacityResult.F90Rk / timberElement.Ym;
        }
    }
}
