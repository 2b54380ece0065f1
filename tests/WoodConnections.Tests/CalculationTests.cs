using System;
using System.Runtime.CompilerServices;
using System.IO;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.DB;
using BaseConnectionModule.Enums;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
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
            // Members 100x300 at 90 degrees, the default N = 5 bolts on a circle of radius 60 (it fits:
            // <= (H - a4) / 2 of both members).
            var data = new CircledAngledData();
            data.Calculations = new BoltedAngledCircledTTCalculations();
            data.GeneralElementInformation.ElementAngle = Math.PI / 2;
            data.Elements[0].H = 300;
            data.Elements[1].H = 300;
            ((CircledConnectorGeometry)data.ConnectionGeometry[0]).R.Value = 60;
            data.Forces.NForce = 10000;
            data.Calculations.CalculateSteps(data);

            Assert.Equal(5, data.ConnectionType.Locations.Count);
            Assert.All(data.ConnectionType.Locations, l => Assert.Equal(60, Math.Sqrt(l.X * l.X + l.Z * l.Z), 6));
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

        [StorageFact]
        public void SpacingBelowItsMinimumFailsTheGeometry()
        {
            var data = TimberTimber(20000);

            // a2 = 30 < 4 d = 48 (EN 1995-1-1 table 8.4)
            data.ConnectionGeometry[0].A2.Value = 30;
            data.Calculations.ValidateGeometry(data);

            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, data.Results.GeometryControl);
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, data.Results.Result);
        }
    }
}
