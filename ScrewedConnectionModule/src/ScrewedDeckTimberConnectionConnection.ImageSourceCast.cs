/*
 * Overrides SetImage to store a resource image in the inherited _connectionLogo field.
 */
using System.Windows.Media;
using BaseConnectionModule;

namespace ScrewedConnectionModule
{
    public class ScrewedDeckTimberConnectionConnection : DeckTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            // The as cast stores null instead of throwing when the resource isn't an ImageSource.
            if (!enabled)
                _connectionLogo = Resources.ImagesSources.DisabledStraightPT as ImageSource;
            else
                _connectionLogo = Resources.ImagesSources.DisabledStraightPT as ImageSource;
        }
    }
}
