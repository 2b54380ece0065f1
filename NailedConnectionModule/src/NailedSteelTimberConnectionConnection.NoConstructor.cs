/*
 * Overrides SetImage so a nailed steel-timber connection gets one fixed logo, taken from
 * ImagesSources.
 */
using BaseConnectionModule;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    public class NailedSteelTimberConnectionConnection : SteelTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            // The same logo is stored whatever the value of enabled.
            _connectionLogo = ImagesSources.DisabledStraightST;
        }
    }
}
