/*
 * Nailed variant of DeckTimberConnection: the constructor places it in ConnectionGroup.Nailed
 * under the given norm and takes its menu name and description from Strings, while SetImage picks
 * its logo from ImagesSources.
 */
using System.Runtime.CompilerServices;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    /// <summary>
    /// Nailed deck timber connection
    /// </summary>
	public class NailedDeckTimberConnectionConnection : DeckTimberConnection
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
		{
			this._connectionLogo = ImagesSources.DisabledStraightPT;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NailedDeckTimberConnectionConnection(Norm norm)
            : base(ConnectionGroup.Nailed, norm)
		{
			// These are assigned only after the base constructor has run with the group and norm.
			base.ConnectionMenuName = Strings.NailedDeckTimberName;
			base.ConnectionDescription = Strings.NailedDeckTimberDesc;
		}
	}
}
