using System.Windows;
using BaseConnectionModule.ViewerElements;
using Xunit;

namespace WoodConnections.Tests
{
    // Mathtom's rotations place the fasteners of the angled and truss joints (BoltedAngledCircledTTCalculations,
    // the truss cut-element calculations): they need WindowsBase only.
    public class ViewerElementsTests
    {
        [Fact]
        public void TurningTheAxesBackUndoesTheRotationOfAFastener()
        {
            var fastener = new Point(120, -35);

            Point rotated = fastener.RotationPoint(30, Mathtom.RotationMode.BothXY);
            Point back = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(rotated, System.Math.PI / 6);

            Assert.Equal(fastener.X, back.X, 9);
            Assert.Equal(fastener.Y, back.Y, 9);
        }
    }
}
