/*
 * Specializes DeckTimberConnection for the nailed variant, taking its logo in SetImage and its
 * menu name and description from the Strings resources.
 */
using BaseConnectionModule;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    public class NailedDeckTimberConnectionConnection : DeckTimberConnection
    {
        public override void SetImage(bool enabled)
        {
            _connectionLogo = ImagesSources.DisabledStraightPT;
        }

        public NailedDeckTimberConnectionConnection()
        {
            // Runs after the base parameterless constructor, so these texts replace any values the
            // base set.
            ConnectionMenuName = Strings.NailedDeckTimberName;
            ConnectionDescription = Strings.NailedDeckTimberDesc;
        }
    }
}
