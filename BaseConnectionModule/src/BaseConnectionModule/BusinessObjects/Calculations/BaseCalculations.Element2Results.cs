/*
 * Computes timber-side results for a fastener connection: characteristic embedment strength of an
 * element from densities, fastener diameter and grain angle, and the tension and shear checks of
 * the second element. CalculateEl2Results takes the second element from data.Elements[1] and fills
 * data.Results.Element2 in order: net area (unless user-defined), tensile stress and design
 * tensile strength, then the result of CalculateMaxSilaScinajacaWzlaczu, whose F1vVdmax and Nrmax
 * must be set before the shear stresses are derived. GetSecondElementNForces supplies the axial
 * force and can be overridden. GetConnectorsInElementContext returns the connector locations
 * either as stored or rotated by the negated element angle.
 */
using System;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.ViewerElements;
using System.Windows;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public partial class BaseCalculations
    {
        protected virtual WytrzymaloscCharakterystyczna CalculateWytrzymaloscCharakterystyczna(Element element, double rhoE1, double rhoE2, double b1, ConnectorType type, double angle)
        {
            WytrzymaloscCharakterystyczna result = new WytrzymaloscCharakterystyczna();

            double rhoE = 0;

            BaseTimberElement timberElement = element as BaseTimberElement;
            TimberElement timberElementTimber = null;
            TimberMaterialEnum timberElementType = TimberMaterialEnum.Wood;

            // Non-timber elements get an empty result with every strength left at its default.
            if (timberElement == null)
            {
                return result;
            }

            timberElementType = timberElement.MaterialCategory;

            switch (timberElementType)
            {
                case TimberMaterialEnum.LVL:
                    rhoE = 0;
                    break;
                case TimberMaterialEnum.plywood:
                    // Plywood uses rhoE1 and returns straight away, with no grain angle; e.g. D =
                    // 8, rhoE1 = 500 gives 0.11 · 0.92 · 500 = 50.6, scaled to 50.6·10^6.
                    result.fhik = 0.11 * (1 - 0.01 * type.D) * rhoE1 * Math.Pow(10, 6);
                    return result;
                case TimberMaterialEnum.OSB:
                case TimberMaterialEnum.particleboard:
                    // Density does not enter here; e.g. D = 8, b1 = 18 gives 50 · 0.2872 · 1.783 ≈
                    // 25.6, scaled to about 25.6·10^6.
                    result.fhik = 50 * Math.Pow(type.D, -0.6) * Math.Pow(b1, 0.2) * Math.Pow(10, 6);
                    return result;
                case TimberMaterialEnum.MBH:
                case TimberMaterialEnum.HB:
                case TimberMaterialEnum.MDF:
                    result.fhik = 50 * Math.Pow(type.D, -0.6) * Math.Pow(b1, 0.2) * Math.Pow(10, 6);
                    return result;
                case TimberMaterialEnum.Wood:
                    rhoE = 0;
                    break;
                default:
                    return result;
            }

            // For D = 8, ki90 is 1.42 for plates and for wood types other than D and C, 1.02 for D
            // and 1.47 for C.
            if (timberElement is PlateTimberElement)
            {
                result.ki90 = 1.3 + 0.015 * type.D;
            }
            else
            {
                // Non-plate elements are cast to TimberElement so their WoodType can choose the
                // ki90 offset.
                timberElementTimber = timberElement as TimberElement;
                if (timberElementTimber.WoodType == WoodMaterialThermEnum.D)
                {
                    result.ki90 = 0.9 + 0.015 * type.D;
                }
                else if (timberElementTimber.WoodType == WoodMaterialThermEnum.C)
                {
                    result.ki90 = 1.35 + 0.015 * type.D;
                }
                else
                {
                    result.ki90 = 1.3 + 0.015 * type.D;
                }
            }

            // The element whose index matches the value looked up with key 618 takes rhoE1; any
            // other element takes rhoE2, replacing the zero set in the switch.
            if (element.ElementIndex == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(618))
            {
                rhoE = rhoE1;
            }
            else
            {
                rhoE = rhoE2;
            }

            // e.g. D = 8, rhoE = 450 gives 0.082 · 0.92 · 450 = 33.948, scaled to 33.948·10^6.
            result.fh0ik = 0.082 * (1 - 0.01 * type.D) * rhoE * Math.Pow(10, 6);
            // Embedment strength at an angle to the grain (EC5 8.31): fh0ik / (ki90·sin²α + cos²α),
            // with the angle in radians for Math.Cos and Math.Sin. At α = 0 this gives fh0ik; at
            // α = π/2 it gives fh0ik / ki90.
            result.fh_alpha_ik = result.fh0ik / (result.ki90 * Math.Pow(Math.Sin(angle), 2) + Math.Pow(Math.Cos(angle), 2));
            // For LVL and wood the angled value becomes the strength the caller reads as fhik.
            result.fhik = result.fh_alpha_ik;
            return result;
        }

        public virtual void CalculateEl2Results(ConnectionData data)
        {
            BaseTimberElement secondTimberElement = data.Elements[1] as BaseTimberElement;
            double factor = 1;
            double factor2 = 1;

            TimberElement timberElement = null; 

            if (secondTimberElement == null)
            {
                return;
            }

            ElementResults el2Results = data.Results.Element2;

            if (!el2Results.UserDefinedAn)
            {
                // Holes are taken as D + 1 wide, and the element angle is passed negated.
                ANetto secondElementAnetto = CalculateANetto(data.ConnectionType.Locations, data.ConnectionType.D + 1, secondTimberElement.H, secondTimberElement.B, secondTimberElement.L, -data.GeneralElementInformation.ElementAngle);
                el2Results.An = secondElementAnetto.Area;
            }

            // Forces within 1e-7 of zero are treated as absent, so An is not used as a divisor and
            // the stress is set to 0.
            if (Math.Abs(GetSecondElementNForces(data)) > 0.0000001)
            {
                el2Results.stretchCapacityResult.Sigmat0d = Math.Abs(GetSecondElementNForces(data)) / el2Results.An * Math.Pow(10, 6);
            }
            else
            {
                el2Results.stretchCapacityResult.Sigmat0d = 0;
            }

            if (secondTimberElement.KlEnabled)
            {
                factor = secondTimberElement.Kl;
            }

            timberElement = secondTimberElement as TimberElement;
            if (timberElement != null && timberElement.KhEnabled)
            {
                factor2 = timberElement.Kh;
            }

            // Kl and Kh stay 1 unless enabled; e.g. kmod 0.8, Ftk 14, Ym 1.3 gives 0.8 · 14 / 1.3
            // ≈ 8.62.
            el2Results.stretchCapacityResult.ft0d = data.Forces.KmodFactor * factor * factor2 * secondTimberElement.Ftk / secondTimberElement.Ym;

            if (!(Math.Abs(GetSecondElementNForces(data)) > 0.0000001))
            {
                // With no axial force the tension check is marked NA; otherwise Result is left as
                // it is here.
                el2Results.stretchCapacityResult.Result = ConnectionResultEnum.NA;
            }

            // Must run before the next line, which reads F1vVdmax and Nrmax from the shear result
            // it fills.
            CalculateMaxSilaScinajacaWzlaczu(data, el2Results, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(624));

            // The height is reduced by Nrmax rows of D + 1 holes; e.g. H = 200, Nrmax = 2, D = 12
            // leaves 200 − 26 = 174.
            el2Results.shearCapacityResult.Tcd = 3 * Math.Abs(el2Results.shearCapacityResult.F1vVdmax) * Math.Pow(10, 6) / (2 * secondTimberElement.L * secondTimberElement.B * (secondTimberElement.H - el2Results.shearCapacityResult.Nrmax * (data.ConnectionType.D + 1)));
            // Same 3V/(2A) form, but on the gross section L · B · H with the Vz force for this
            // element.
            el2Results.shearCapacityResult.Tbd = 3 * Math.Abs(GetAppropriateVzForce(data, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(630))) * Math.Pow(10, 6) / (2 * secondTimberElement.L * secondTimberElement.B * secondTimberElement.H);

            double[] shearStresses = new double[2];
            shearStresses[0] = el2Results.shearCapacityResult.Tcd;
            shearStresses[1] = el2Results.shearCapacityResult.Tbd;
            // The design shear stress is the larger of the net-section and gross-section values.
            el2Results.shearCapacityResult.Td = shearStresses.Max();

            el2Results.shearCapacityResult.Fvd = data.Forces.KmodFactor * secondTimberElement.Fvk / secondTimberElement.Ym;
        }

        protected virtual double GetSecondElementNForces(ConnectionData data)
        {
            return data.Forces.NForce;
        }

        protected virtual ConnectorLocationsCollection GetConnectorsInElementContext(ConnectionData data, ElementResults elementResult, string elementIdex)
        {
            ConnectorLocationsCollection result;

            // This index gets the stored collection itself, so changes made by the caller reach
            // data.ConnectionType.Locations.
            if (elementIdex == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(636))
            {
                return data.ConnectionType.Locations;
            }

            if (elementIdex != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(642))
            {
                // Any index other than the two checked values throws.
                throw new Exception(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(648));
            }

            result = new ConnectorLocationsCollection();

            foreach (ConnectorLocation location in data.ConnectionType.Locations)
            {
                ConnectorLocation locationWithAddedX;

                // Each result is a new ConnectorLocation, so the rotated X and Z are written to it
                // and the stored locations are only read.
                locationWithAddedX = new ConnectorLocation(0, 0);
                locationWithAddedX.Clone(location);
                // X and Z form the plane point, rotated by the negated element angle; the rotated
                // Y is stored back as Z.
                Point rotatedPoint = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(new Point(locationWithAddedX.X, locationWithAddedX.Z), -data.GeneralElementInformation.ElementAngle);
                locationWithAddedX.X = rotatedPoint.X;
                locationWithAddedX.Z = rotatedPoint.Y;
                result.Add(locationWithAddedX);
            }
            return result;
        }
    }
}
