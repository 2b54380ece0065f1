/*
 * Overrides SetImage to store a resource image in the inherited _connectionLogo field.
 */
using System.Windows.Media;
using BaseConnectionModule;

namespace ScrewedConnectionModule
{
    public class ScrewedTimberTimberConnectionConnection : TimberTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            // The as cast yields null, not an exception, when the resource isn't an ImageSource.
            if (!enabled)
                _connectionLogo = Resources.ImagesSources.DisabledStraightTT as ImageSource;
            else
                _connectionLogo = Resources.ImagesSources.DisabledStraightTT as ImageSource;
        }
    }
}
