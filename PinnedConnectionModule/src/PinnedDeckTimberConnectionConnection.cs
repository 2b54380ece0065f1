using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;

namespace PinnedConnectionModule
{
	/// <summary>
	/// Pinned deck-to-timber joint.
	/// </summary>
	public class PinnedDeckTimberConnectionConnection : DeckTimberConnection
    {
        /// <summary>
        /// An pinned DeckTimber Connection. 
        /// </summary>
        public PinnedDeckTimberConnectionConnection(Norm norm) : base(ConnectionGroup.Pinned, norm)
		{
		}
    }
}
