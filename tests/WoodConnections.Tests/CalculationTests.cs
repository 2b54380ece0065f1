using System;
using System.Runtime.CompilerServices;
using System.IO;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.DB;
using BaseConnectionModule.Enums;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.Enums;
using AngledTimberTimberConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.Enums;
using BoltedConnectionModule.BusinessObjects.Calculations.Angled;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// The EN 1995-1-1 calculation of the bolted connections. The licence condition of
    /// BaseCalculations.Calculate refuses here, so the tests run the steps it guards
    /// (CalculateSteps) and then ValidateGeometry, as ConnectionData.Recalculate does. Data and
    /// calculation objects are made as the connection classes make them, with the catalogue
    /// defaults of the shipped database (timber C24 100x200, bolt M12 4.6 with its washer).
    /// </summary>
    [Collection("Database")]
    public class CalculationTests
    {
        static CalculationTests()
        {
            UseTestDatabase();
        }

        /// <summary>
        /// The data folder holding a copy of the shipped database, as StorageTests sets it up.
        /// </summary>
        internal static void UseTestDatabase()
        {
            RuntimeHelpers.RunClassConstructor(typeof(StorageTests).TypeHandle);
        }

        private static T Calculate<T>(T data, double n, double n1, double n2, Action<T> layout = null) where T : ConnectionData
        {
            data.Forces.NForce = n;
            data.Forces.VzForce = 0;
            data.Forces.MyForce = 0;
            data.ConnectionGeneral.N1.Value = n1;
            data.ConnectionGeneral.N2.Value = n2;
            // The counts set the default spacings; the layout then places the bolts.
            if (layout != null)
                layout(data);
            data.Calculations.CalculateSteps(data);
            data.Calculations.ValidateGeometry(data);
            return data;
        }

        // Two C24 members 100x200 (t1 = t2 = 100, one shear plane), 2 x 2 bolts M12, tension N along the grain.
        private static BoltedTimberTimberData TimberTimber(double n)
        {
            var data = new BoltedTimberTimberData((TimberTimberConnection)null);
            data.Calculations = new BoltedTimberTimberCalculationsECx();
            return Calculate(data, n, 2, 2);
        }

        [StorageFact]
        public void TimberTimberJointCarriesItsLoadWithTheCapacitiesOfEc5()
        {
            // By hand (EN 1995-1-1, 8.5.1 and 8.2.2 single shear), d = 12, load parallel to the grain:
            // fh,0,k = 0.082 (1 - 0.01 d) rho_k = 0.082 * 0.88 * 350 = 25.256 N/mm2 (8.32), beta = 1
            // My,Rk = 0.3 fu,k d^2.6 = 0.3 * 400 * 12^2.6 = 76 745 Nmm (8.30)
            // Fax,Rk = min(fu,k As, 3 fc,90,k Awasher) = min(400 * 84.3, 3 * 2.5 * 1377.4) = 10 330 N
            // (a), (b) fh t d = 30 307 N; (c) 12 554 + Fax/4 = 15 136 N; (d), (e) 11 399 + Fax/4 = 13 981 N;
            // (f) 1.15 sqrt(2 My fh d) = 7844 N, rope effect capped at 25 %: 1.25 * 7844 = 9804 N = Fv,Rk
            // Fv,Rd = kmod Fv,Rk / gamma_M = 0.8 * 9804 / 1.3 = 6033 N; Fv,Ed = 20 000 / 4 = 5000 N
            // nef = min(n, n^0.9 (a1 / 13 d)^0.25) = min(2, 2^0.9 (332 / 156)^0.25) = 2 (8.34)
            // net section 100 (200 - 2 * 13) = 17 400 mm2: sigma_t,0,d = 1.15 <= ft,0,d = 0.8 * 14.5 / 1.3 = 8.92 N/mm2
            var data = TimberTimber(20000);
            var common = data.Results.Common;

            Assert.Equal(25.256e6, common.fh1k, 0);
            Assert.Equal(9804.4, common.FvRk, 1);
            Assert.Equal(6033.5, common.FvRd, 1);
            Assert.Equal(5000, common.Fd, 6);
            Assert.Equal(2, common.nef, 6);
            Assert.Equal(6033.5, common.FvRdH, 1);
            Assert.Equal(17400, data.Results.Element2.An, 6);
            Assert.Equal(8.923, data.Results.Element2.stretchCapacityResult.ft0d / 1e6, 3);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.GeometryControl);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.Result);
        }

        [StorageFact]
        public void TimberTimberJointFailsOnTheLoadCarryingCapacityOfItsBolts()
        {
            // 30 000 / 4 = 7500 N per bolt > Fv,Rd = 6033 N (see above); the members still carry the tension.
            var data = TimberTimber(30000);

            Assert.Equal(7500, data.Results.Common.Fd, 6);
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, data.Results.Common.ObciazeniePodKatemDoWlokien);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.Element2.stretchCapacityResult.Result);
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, data.Results.Result);
        }

        [StorageFact]
        public void MemberOneShearCheckIsComputed()
        {
            // C30 side members 2 x 75x200 (member 1) around a C30 120x240, 2 x 3 bolts M16 5.6, a1 = 120, N = 40 kN:
            // member 1's fv,d = kmod fv,k / gamma_M = 0.8 * 4.0 / 1.3 = 2.462 N/mm2, its net depth less Nr,max = 2 holes.
            var data = new BoltedTimberTimberData((TimberTimberConnection)null);
            data.Calculations = new BoltedTimberTimberCalculationsECx();
            var bolts = new BoltStorage();
            var bolt = (BoltedConnectorType)data.ConnectionType;
            bolt.Bolt = bolts.GetBolt("{1ECA33B2-D1DF-4DB1-882C-403ECA42400A}");
            bolt.BoltClass = bolts.GetBoltClass("{265F30DE-E294-4CED-AB33-83A2FE947260}");
            foreach (TimberElement element in data.Elements)
                element.Wood = new MaterialStorage().GetMaterial("{48663330-ED7B-4777-B1E9-6275D5E83A5B}");
            data.Elements[0].B = 75;
            data.Elements[0].L = 2;
            data.Elements[1].B = 120;
            data.Elements[1].H = 240;
            var shear = Calculate(data, 40000, 2, 3, d => d.ConnectionGeometry[0].A1.Value = 120).Results.Element1.shearCapacityResult;

            Assert.Equal(2.462, shear.Fvd / 1e6, 3);
            Assert.Equal(2, shear.Nrmax, 6);
            Assert.Equal(ConnectionResultEnum.VERIFIED, shear.Result);
        }

        [StorageFact]
        public void SteelTimberJointWithAThickPlate()
        {
            // Steel plate 15 >= d = 12 (thick, 8.2.3), C24 member t1 = 100, single shear, 2 x 2 bolts, a1 = 100:
            // Fax,Rk = 3 fc,90,k pi / 4 (dw^2 - (d + 1)^2), dw = min(12 t, 4 d) = 48: 12 576 N, Fax / 4 = 3144 N
            // (c) fh t1 d (sqrt(2 + 4 My / (fh d t1^2)) - 1) + Fax / 4 = 13 626 + 3144 = 16 770 N
            // (d) 2.3 sqrt(My fh d) = 11 092 N, rope effect capped: 1.25 * 11 092 = 13 866 N = Fv,Rk; (e) fh t1 d = 30 307 N
            var data = new BoltedSteelTimberData((SteelTimberConnection)null);
            data.Calculations = new BoltedSteelTimberCalculations();
            Calculate(data, 20000, 2, 2, d => d.ConnectionGeometry[0].A1.Value = 100);
            var common = data.Results.Common;

            Assert.Equal(CommonResults.PlateThicknessTypeEnum.GRUBA, common.PlateThicknessType);
            Assert.Equal(CommonResults.BrittleFailureEnum.d, common.BrittleFailure);
            Assert.Equal(13865.5, common.FvRk, 1);
            Assert.Equal(8532.6, common.FvRd, 1);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.Result);
        }

        [StorageFact]
        public void SteelTimberJointChecksItsPlateAndBlockShear()
        {
            // Plate 15x250 S235, 4 staggered bolts (3 x 3 grid), a1 = 200, a2 = 64, d0 = 14, N = 20 kN: the
            // straight path deducts t npmax d0 = 15 * 2 * 14 = 420 mm2 (> 15 (3 * 14 - 2 * 100^2 / (4 * 64))), An = 3330 mm2;
            // c / t = 250 / 15 = 16.7 < 72 eps: class 1. Block shear, mode (c): tef = t1 (sqrt(2 + 4 My / (fh d t1^2)) - 1)
            // = 100 (sqrt(2 + 4 * 76 745 / (25.256 * 12 * 100^2)) - 1) = 44.96 mm.
            // A plate 4x400 under N = -20 kN: c / t = 100, class 3 in bending (83 eps) and 4 in compression (42 eps).
            foreach (var n in new[] { 20000d, -20000d })
            {
                var data = new BoltedSteelTimberData((SteelTimberConnection)null);
                data.Calculations = new BoltedSteelTimberCalculations();
                data.ConnectionGeneral.SetType = ConnectionSetTypeEnum.PRZESTAWIONY;
                if (n < 0)
                {
                    data.Elements[0].B = 4;
                    data.Elements[0].H = 400;
                }
                var plate = (SteelElementResults)Calculate(data, n, 3, 3, d => d.ConnectionGeometry[0].A1.Value = 200).Results.Element1;

                if (n > 0)
                {
                    Assert.Equal(3330, plate.An, 6);
                    Assert.Equal(1, plate.bendingCapacityResult.BendingClass);
                    Assert.Equal(44.96, data.Results.Element2.blockShearCapacityResult.tef, 2);
                }
                else
                {
                    Assert.Equal(3, plate.bendingCapacityResult.BendingClass);
                    Assert.Equal(4, plate.compressiveCapacityResult.CompressionClass);

                    // A negative moment twice the plate's capacity fails its bending check.
                    data.Forces.MyForce = -2 * plate.bendingCapacityResult.McRd;
                    data.Calculations.CalculateSteps(data);
                    Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, ((SteelElementResults)data.Results.Element1).bendingCapacityResult.Result);
                }
            }
        }

        [StorageFact]
        public void DeckTimberJointEmbedsTheBoltsInThePanel()
        {
            // OSB/3 15 mm on C24, single shear, 2 x 2 bolts: fh,1,k = 50 d^-0.6 t^0.2 = 19.35 N/mm2 (8.22),
            // fh,2,k = 25.256 N/mm2, beta = 1.305; mode (a) fh,1,k t1 d = 19.35 * 15 * 12 = 3483 N governs
            // ((c) 12 573, (d) 5941, (e) 13 430, (f) 9132 N); Fv,Rd = 0.8 * 3483 / 1.3 = 2143 N > 6000 / 4 = 1500 N
            var data = new BoltedDeckTimberData((BaseConnection)null);
            data.Calculations = new BoltedDeckTimberCalculations();
            Calculate(data, 6000, 2, 2);
            var common = data.Results.Common;

            Assert.Equal(19.35, common.fh1k / 1e6, 2);
            Assert.Equal(3483.0, common.FvRk, 1);
            Assert.Equal(common.FvRk, common.FvRka.Value, 6);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.Result);
        }

        // The angled joint takes its kind (simple, continuous, circled) from its connection, a WPF
        // object; this one is a simple angled joint.
        private class SimpleAngledData : BoltedAngledTimberTimberData
        {
            public SimpleAngledData() : base((BaseConnection)null) { }

            public override AngledTypeEnum GetComponentType()
            {
                return AngledTypeEnum.SIMPLE;
            }
        }

        // Two C24 members 100x300 at 90 degrees, two bolts 100 apart across member 1 (along
        // member 2), end and edge distances 100. Each member's spacings are entered on its own tab
        // (the tabs are synchronised only behind the obfuscator's guard).
        private static T Angled<T>(T data, BaseCalculations calculations, double n) where T : ConnectionData
        {
            data.Calculations = calculations;
            data.GeneralElementInformation.ElementAngle = Math.PI / 2;
            data.Elements[0].H = 300;
            data.Elements[1].H = 300;
            return Calculate(data, n, 2, 1, d =>
            {
                foreach (var geometry in d.ConnectionGeometry)
                {
                    geometry.A3.Value = 100;
                    geometry.A4.Value = 100;
                }
                d.ConnectionGeometry[0].A2.Value = 100;
                d.ConnectionGeometry[1].A1.Value = 100;
            });
        }

        [StorageFact]
        public void AngledJointEmbedsTheCrossingMemberAcrossTheGrain()
        {
            // N along member 1 loads member 2 at 90 degrees to its grain (t1 = t2 = 100): fh,2,k = fh,0,k / k90 =
            // 25.256 / (1.35 + 0.015 d) = 16.507 N/mm2 (8.31), beta = 0.654, t1 = t2 = 100, 2 bolts:
            // (a) 30 307, (b) 19 809, (c) 12 888, (d) 13 078, (e) 10 303 N; (f) 1.15 sqrt(2 beta / (1 + beta))
            // sqrt(2 My fh,1 d) = 6974 N, rope effect capped: 8717 N = Fv,Rk; Fv,Rd = 0.8 * 8717 / 1.3 = 5364 N > 5000 N
            var data = Angled(new SimpleAngledData(), new BoldedAngledTTCalculations(), 10000);
            var common = data.Results.Common;

            Assert.Equal(16.507, common.fh2k / 1e6, 3);
            Assert.Equal(8717.2, common.FvRk, 1);
            Assert.Equal(5000, common.Fd, 6);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.Result);
        }

        [StorageFact]
        public void AngledJointEndDistanceFollowsTheAngleOfTheForceToTheGrain()
        {
            // Table 8.4, d = 12: tension at 120 degrees and compression at 60 degrees (force at 240 degrees)
            // load no end: a3,c = (1 + 6 |sin|) d = 74.35, not a3,t = max(7 d, 80) = 84.
            foreach (var load in new[] { Tuple.Create(10000d, 2 * Math.PI / 3), Tuple.Create(-10000d, Math.PI / 3) })
            {
                var data = new SimpleAngledData();
                data.Calculations = new BoldedAngledTTCalculations();
                data.GeneralElementInformation.ElementAngle = load.Item2;
                data.Forces.NForce = load.Item1;
                data.Forces.VzForce = 0;
                data.Forces.MyForce = 0;
                data.Calculations.CalculateA(data);

                Assert.Equal(74.354, data.ConnectionGeometry[0].A3.MinValue, 3);
            }
        }

        [StorageFact]
        public void ContinuousAngledJointStressesTheChordWithItsOwnForce()
        {
            // A brace (member 1) of 8 kN on a continuous chord (member 2) of 35 kN on both sides (the data object
            // is the angled one; its kind shapes only a circled joint): the chord's net section 100 (300 - 13) =
            // 28 700 mm2 takes the larger chord force, sigma_t,0,d = 35 000 / 28 700 = 1.220 N/mm2.
            var data = new SimpleAngledData();
            data.Forces.NVForces[1].NForce = 35000;
            data.Forces.NVForces[2].NForce = 35000;
            Angled(data, new BoldedAngledContinuousTTCalculations(), 8000);

            Assert.Equal(28700, data.Results.Element2.An, 6);
            Assert.Equal(1.220, data.Results.Element2.stretchCapacityResult.Sigmat0d / 1e6, 3);
        }

        // A circled angled joint: its bolts stand on a circle of radius R.
        private class CircledAngledData : BoltedAngledTimberTimberData
        {
            public CircledAngledData() : base((BaseConnection)null) { }

            public override AngledTypeEnum GetComponentType()
            {
                return AngledTypeEnum.CIRCLED;
            }
        }

        [StorageFact]
        public void CircledAngledJointPlacesItsBoltsOnTheCircle()
        {
            // Members 100x300 at 90 degrees, N = 5 bolts on a circle of radius 60 (it fits:
            // <= (H - 2 a4) / 2 of both members, a4 = 84 here); a radius of 70 leaves no room.
            foreach (var r in new[] { 60d, 70d })
            {
                var data = new CircledAngledData();
                data.Calculations = new BoltedAngledCircledTTCalculations();
                data.GeneralElementInformation.ElementAngle = Math.PI / 2;
                data.Elements[0].H = 300;
                data.Elements[1].H = 300;
                ((CircledConnectorGeometry)data.ConnectionGeometry[0]).R.Value = r;
                data.ConnectionGeneral.N.Value = 5;
                data.Forces.NForce = 10000;
                data.Calculations.CalculateSteps(data);

                Assert.Equal(r < 66 ? 5 : 0, data.ConnectionType.Locations.Count);
                Assert.All(data.ConnectionType.Locations, l => Assert.Equal(r, Math.Sqrt(l.X * l.X + l.Z * l.Z), 6));
            }
        }

        [StorageFact]
        public void CircledAngledJointCarriesASmallLoadAndFailsALargeOne()
        {
            // 6 bolts on R = 70 in members 100x400 at 90 degrees: Fv,Rd = 5364 N as in the angled joint above.
            // Along the grain the circle's n = N = 6 bolts count (8.34), with a1 = 2R = 140 entered (the tabs'
            // spacings are synchronised only behind the obfuscator's guard, so a1 would stay 0 here):
            // nef = min(6, 6^0.9 (140 / 156)^0.25) = 4.88, Fv,Rd,H = nef / n Fv,Rd = 4365 N.
            // 6 kN: Fd = 1000 N passes both; 36 kN: Fd = 6000 N fails both.
            foreach (var n in new[] { 6000d, 36000d })
            {
                var data = new CircledAngledData();
                data.Calculations = new BoltedAngledCircledTTCalculations();
                data.GeneralElementInformation.ElementAngle = Math.PI / 2;
                data.Elements[0].H = 400;
                data.Elements[1].H = 400;
                ((CircledConnectorGeometry)data.ConnectionGeometry[0]).R.Value = 70;
                data.ConnectionGeneral.N.Value = 6;
                data.ConnectionGeometry[0].A1.Value = 140;
                data.Forces.NForce = n;
                data.Forces.VzForce = 0;
                data.Forces.MyForce = 0;
                data.Calculations.CalculateSteps(data);
                data.Calculations.ValidateGeometry(data);

                Assert.Equal(4.882, data.Results.Common.nef, 3);
                Assert.Equal(4364.7, data.Results.Common.FvRdH, 1);
                Assert.Equal(n / 6, data.Results.Common.Fd, 6);
                Assert.Equal(n < 10000 ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED, data.Results.Result);
            }
        }

        [StorageFact]
        public void TrussNodeMemberWithoutAxialForceHasNoTensionCheck()
        {
            // The centre node of a three-member truss, as BoltedTrussTTData makes it: the second
            // member's axial force is the second force pair, here 0.
            var node = new Truss3BoltedAngledTimberTimberData(null);
            node.Forces.NVForces[1].NForce = 0;
            var data = Angled(node, new InternalBolted3ElementsTrussTTCalculations(SideEnum.CenterElement), 10000);

            Assert.Equal(ConnectionResultEnum.NA, data.Results.Element2.stretchCapacityResult.Result);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.Element1.stretchCapacityResult.Result);
            Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.Result);
        }

        // A side joint of a truss node, linked to the node's centre joint as BoltedTrussTTData links them: the
        // diagonal (member 1) at 45 degrees on the chord (member 2), the centre's vertical at 90 degrees, C24 100x200,
        // two bolts M12 a1 = 100 apart along the diagonal; the chord's loaded edge needs a4 >= (2 + 2 sin 45) d = 41
        // (table 8.4): a4 = 48. Fv,Rk = 9213 N (mode f with fh,2,k = fh,0,k / (k90 sin^2 45 + cos^2 45) = 19.97
        // N/mm2), Fv,Rd = 5670 N.
        private static ConnectionData TrussSideJoint(Truss3BoltedAngledTimberTimberData center, Truss3BoltedAngledTimberTimberData side, Func<SideEnum, BaseCalculations> calculations, double n)
        {
            center.Calculations = calculations(SideEnum.CenterElement);
            center.GeneralElementInformation.ElementAngle = Math.PI / 2;
            side.Side = SideEnum.RightElement;
            side.CenterElement = center;
            side.Calculations = calculations(side.Side);
            side.GeneralElementInformation.ElementAngle = Math.PI / 4;
            return Calculate(side, n, 1, 2, d =>
            {
                d.ConnectionGeometry[0].A1.Value = 100;
                d.ConnectionGeometry[1].A4.Value = 48;
            });
        }

        [StorageFact]
        public void ThreeMemberTrussNodeCarriesASmallLoadAndFailsALargeOne()
        {
            // N1 and N2 may reach 2 each, so N <= 4. 5 kN: Fd = 2500 N <= 5670 N; 50 kN: Fd = 25 000 N.
            foreach (var n in new[] { 5000d, 50000d })
            {
                var data = TrussSideJoint(new Truss3BoltedAngledTimberTimberData(null), new Truss3BoltedAngledTimberTimberData(null), s => new InternalBolted3ElementsTrussTTCalculations(s), n);

                Assert.Equal(4, data.ConnectionGeneral.N.MaxValue, 6);
                Assert.Equal(ConnectionResultEnum.VERIFIED, data.Results.GeometryControl);
                Assert.Equal(n < 10000 ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED, data.Results.Result);
            }
        }

        [StorageFact]
        public void FourMemberTrussNodeSplitsTheChordFromItsOwnAxis()
        {
            // A compressed diagonal, no shear. The bolts nearest the chord's edge stand z = 100 - 48 = 52 off the
            // chord's axis: he = 100 + 52 = 152 < h = 200, F90,Rd = 0.8 * 14 * 100 sqrt(152 / (1 - 152 / 200)) / 1.3
            // = 21 682 N (8.4). -5 kN passes, -50 kN fails on the bolts (Fd = 25 000 N > 5670 N).
            foreach (var n in new[] { -5000d, -50000d })
            {
                var data = TrussSideJoint(new Truss4BoltedAngledTimberTimberData(null), new Truss4BoltedAngledTimberTimberData(null), s => new InternalBolted4ElementsTrussTTCalculations(s), n);
                var crack = data.Results.Element2.crackCapacityResult;

                Assert.Equal(152, crack.he, 6);
                Assert.Equal(21681.6, crack.F90Rd, 1);
                Assert.Equal(ConnectionResultEnum.VERIFIED, crack.Result);
                Assert.Equal(n > -10000 ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED, data.Results.Result);
            }
        }

        [StorageFact]
        public void SpacingBelowItsMinimumFailsTheGeometry()
        {
            var data = TimberTimber(20000);

            // a2 = 30 < 4 d = 48 (EN 1995-1-1 table 8.4)
            data.ConnectionGeometry[0].A2.Value = 30;
            data.Calculations.ValidateGeometry(data);

            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, data.Results.GeometryControl);
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, data.Results.Result);

            // A lap shorter than its two end distances holds no row of bolts.
            data = TimberTimber(20000);
            ((StraightElementGeneral)data.GeneralElementInformation).Lz = 100;
            data.Calculations.CalculateN(data);

            Assert.Equal(0, data.ConnectionGeneral.N2.MaxValue);
        }

        [Fact]
        public void ValuesMatchOnlyWithinThePrecision()
        {
            Assert.True(BaseConnectionModule.MathT.Helper.compareDouble(10, 10.05, 0.1));
            Assert.False(BaseConnectionModule.MathT.Helper.compareDouble(10, 20, 0.1));
            Assert.False(BaseConnectionModule.MathT.Helper.compareDouble(20, 10, 0.1));
        }
    }
}
