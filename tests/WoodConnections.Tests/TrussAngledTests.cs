using System;
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using TrussConnectionModule.BusinessObjects.Calculations;
using Xunit;

namespace WoodConnections.Tests
{
    // TrussConnectionModule's node geometry as BoltedConnectionModule's cut-element calculations read it (A, B, the R sections, the
    // connector area, Yn11), and AngledTimberTimberConnectionModule's fastener-count and spacing rules of an angled joint.
    [Collection("Database")]
    public class TrussAngledTests
    {
        // A diagonal 100 wide at 45 degrees meeting a vertical member 200 wide (3-member node).
        private static TrussGeometryUtilDataObject Node(double diagonalAngle)
        {
            return new TrussGeometryUtilDataObject
            {
                N2 = 3, N3 = 2,
                E2Height = 200, E3Height = 100, E4Height = 300,
                E2RotationInRad = Math.PI / 2, E3RotationInRad = diagonalAngle,
                A14 = 60, A23 = 50, A24 = 50, A33 = 50, A43 = 20, A44 = 40,
            };
        }

        [Fact]
        public void ThreeMemberNodeCornersLieOnTheEdgesOfTheFastenerBands()
        {
            var geometry = new FourElementsTrussGeometryUtil();
            var data = Node(Math.PI / 4);

            // The vertical member's band edge is x = 100 + 50 cos 45 = 135.355; the diagonal's band
            // (half width 100/2 - 20 = 30) has the edges y = x -/+ 30 / sin 45.
            Assert.Equal(82.426, geometry.CalculateA(data), 3);
            Assert.Equal(40, data.pA3.Y, 9);
            Assert.Equal(135.355, geometry.CalculateB(data), 3);
            Assert.Equal(135.355, data.pC3.X, 3);
            Assert.Equal(177.782, data.pC3.Y, 3);
            Assert.Equal(92.929, data.pD3.Y, 3);
            Assert.True(geometry.IsConnectorArea(data));
            // Above C3 the whole band width 60 / sin 45 counts; below it only the part beside
            // the vertical member.
            double[] r = geometry.CalculateRjs(data);
            Assert.Equal(new[] { 84.853, 84.853, 67.071 }, Array.ConvertAll(r, x => Math.Round(x, 3)));
            Assert.Equal(30, geometry.CalculateYn11(data), 6);
        }

        [Fact]
        public void DiagonalBandIsSampledAcrossItsOwnWidth()
        {
            var geometry = new FourElementsTrussGeometryUtil();
            // Called before any point is read, R2 is still the band's whole width 60 / sin 45.
            Assert.Equal(84.853, Node(Math.PI / 4).Equation_R2(), 3);
            var data = Node(Math.PI / 4);

            // Sampled in steps of one across the diagonal's band (|y| <= 100/2 - 20), the largest S
            // is the one that the sampling by A23 finds at the band's lower edge.
            Assert.Equal(236.274, geometry.CalculateS11Urojone(data), 3);
            Assert.Equal(geometry.CalculateS11(data), geometry.CalculateS11Urojone(data), 9);
        }

        [Fact]
        public void FourMemberNodeDiagonalOnTheRightIsMirroredOntoTheLeftGeometry()
        {
            var left = Node(Math.PI / 4);
            var right = Node(3 * Math.PI / 4);

            Assert.Equal(-1, right.IsRightSide);
            Assert.Equal(Math.PI / 4, right.E3RotInRadChanged, 12);
            Assert.Equal(left.pA3.X, right.pA3.X, 9);
            Assert.Equal(left.pC3.Y, right.pC3.Y, 9);
            Assert.Equal(left.pG3.X, right.pG3.X, 9);
        }

        // Two members of height h meeting at 90 degrees, bolts d = 12 with the minimum spacings
        // a1 = 7d, a2 = 4d, a3 = 7d, a4 = 3d on both members.
        private static AngledTimberTimberData Joint(double h)
        {
            CalculationTests.UseTestDatabase();
            var data = new AngledTimberTimberData((BaseConnection)null);
            data.GeneralElementInformation = new AngledElementGeneral { ElementAngle = Math.PI / 2 };
            data.ConnectionType.D = 12;
            data.Calculations = new AngledCalculations();
            data.Elements[0].H = h;
            data.Elements[1].H = h;
            for (int i = 0; i < 2; i++)
            {
                var geometry = data.ConnectionGeometry[i];
                geometry.A1.MinValue = 84;
                geometry.A2.MinValue = 48;
                geometry.A3.MinValue = 84;
                geometry.A4.MinValue = 36;
            }
            return data;
        }

        [StorageFact]
        public void AngledJointThatFitsGetsRowCountsAndSpacingsCappedAt40dAnd20d()
        {
            var data = Joint(600);
            var calculations = new AngledCalculations();

            calculations.CalculateN(data);

            Assert.Equal(7, data.ConnectionGeneral.N1.MaxValue);
            Assert.Equal(6, data.ConnectionGeneral.N2.MaxValue);
            Assert.Equal(42, data.ConnectionGeneral.N.MaxValue);
            // The default load carries a bending moment, so one bolt is not enough.
            Assert.Equal(2, data.ConnectionGeneral.N.MinValue);

            data.ConnectionGeneral.EnableNNotification = false;
            data.ConnectionGeneral.N1.Value = 2;
            data.ConnectionGeneral.N2.Value = 2;
            calculations.SetDefaultValueA(data);

            Assert.Equal(432, data.ConnectionGeometry[0].A1.MaxValue, 9);
            Assert.Equal(240, data.ConnectionGeometry[0].A2.MaxValue, 9);
            Assert.Equal(480, data.ConnectionGeometry[1].A1.MaxValue, 9);
            Assert.Equal(84, data.ConnectionGeometry[0].A2.Value, 9);
            Assert.Equal(84, data.ConnectionGeometry[0].A4.Value, 9);
        }

        [StorageFact]
        public void NegativeShearGivesTheSineEndDistanceOutsideTheMiddleSector()
        {
            // Unloaded end distance a3,c: (1 + 6 sin 45) d at 45 degrees, 4d between 60 and 120.
            foreach (var (angle, a3) in new[] { (Math.PI / 4, 62.912), (Math.PI / 2, 48.0) })
            {
                var data = Joint(600);
                data.GeneralElementInformation.ElementAngle = angle;
                data.Forces.NForce = 0;
                data.Forces.VzForce = -10000;
                data.Forces.MyForce = 0;

                new AngledCalculations().CalculateA(data);

                Assert.Equal(a3, data.ConnectionGeometry[0].A3.MinValue, 3);
            }
        }

        [StorageFact]
        public void AngledJointTooNarrowForOneRowAllowsNoFastener()
        {
            var data = Joint(60);

            new AngledCalculations().CalculateN(data);

            Assert.Equal(0, data.ConnectionGeneral.N1.MaxValue);
            Assert.Equal(0, data.ConnectionGeneral.N2.MaxValue);
            Assert.Equal(0, data.ConnectionGeneral.N.MaxValue);
        }
    }
}
