/*
 * Deck-timber connection whose SetImage override sets the logo to the disabled straight PT image,
 * whatever enabled is.
 */
using BaseConnectionModule;

namespace ScrewedConnectionModule
{
    public class ScrewedDeckTimberConnectionConnection : DeckTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            this._connectionLogo = Resources.ImagesSources.DisabledStraightPT;
        }
    }
}
