/*
 * Specializes SteelTimberConnection for the nailed variant: SetImage stores its logo in the
 * inherited field, and the constructor fills the menu text from Strings.
 */
using BaseConnectionModule;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    public class NailedSteelTimberConnectionConnection : SteelTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            // Writes the resource image for this connection kind into the inherited
            // _connectionLogo field.
            _connectionLogo = ImagesSources.DisabledStraightST;
        }

        public NailedSteelTimberConnectionConnection()
        {
            ConnectionMenuName = Strings.NailedSteelTimberName;
            ConnectionDescription = Strings.NailedSteelTimberDesc;
        }
    }
}
