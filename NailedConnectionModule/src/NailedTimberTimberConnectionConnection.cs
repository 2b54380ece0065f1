/*
 * Nailed variant of TimberTimberConnection: construction fixes the group to ConnectionGroup.Nailed
 * with the caller's norm and sets the display texts from Strings, while SetImage stores the
 * timber-timber logo from ImagesSources.
 */
using System.Runtime.CompilerServices;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    /// <summary>
    /// Nailed timber timber connection
    /// </summary>
    public class NailedTimberTimberConnectionConnection : TimberTimberConnection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            this._connectionLogo = ImagesSources.DisabledStraightTT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NailedTimberTimberConnectionConnection(Norm norm)
            : base(ConnectionGroup.Nailed, norm)
        {
            // Uses this rather than base, but this class declares no members of these names, so
            // both reach the same inherited properties.
            this.ConnectionMenuName = Strings.NailedTimberTimberName;
            this.ConnectionDescription = Strings.NailedTimberTimberDesc;
        }
    }
}
