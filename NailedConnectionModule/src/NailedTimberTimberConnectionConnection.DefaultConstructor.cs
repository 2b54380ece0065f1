/*
 * Specializes TimberTimberConnection for the nailed variant, pairing a resource logo set by
 * SetImage with a localized menu name and description.
 */
using BaseConnectionModule;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    public class NailedTimberTimberConnectionConnection : TimberTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            _connectionLogo = ImagesSources.DisabledStraightTT;
        }

        public NailedTimberTimberConnectionConnection()
        {
            // The base constructor has already run here, so these assignments override whatever
            // the base set for these texts.
            ConnectionMenuName = Strings.NailedTimberTimberName;
            ConnectionDescription = Strings.NailedTimberTimberDesc;
        }
    }
}
