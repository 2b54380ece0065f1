/*
 * Nailed variant of SteelTimberConnection, built like the deck-timber one: the constructor passes
 * ConnectionGroup.Nailed and the norm to the base class, then sets the menu name and description
 * from Strings, and SetImage chooses the steel-timber logo.
 */
using System.Runtime.CompilerServices;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    /// <summary>
    /// Nailed steel timber connection
    /// </summary>
    public class NailedSteelTimberConnectionConnection : SteelTimberConnection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            // Writes the inherited _connectionLogo field directly.
            this._connectionLogo = ImagesSources.DisabledStraightST;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NailedSteelTimberConnectionConnection(Norm norm)
            : base(ConnectionGroup.Nailed, norm)
        {
            base.ConnectionMenuName = Strings.NailedSteelTimberName;
            base.ConnectionDescription = Strings.NailedSteelTimberDesc;
        }
    }
}
