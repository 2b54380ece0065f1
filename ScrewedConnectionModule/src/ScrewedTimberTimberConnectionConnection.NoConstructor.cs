/*
 * Timber-timber connection whose SetImage override sets the logo to the disabled straight TT
 * image, whatever enabled is.
 */
using BaseConnectionModule;

namespace ScrewedConnectionModule
{
    public class ScrewedTimberTimberConnectionConnection : TimberTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            this._connectionLogo = Resources.ImagesSources.DisabledStraightTT;
        }
    }
}
