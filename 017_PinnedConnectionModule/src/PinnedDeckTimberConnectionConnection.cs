using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Joints;
using BaseConnectionModule.Enums;
using BIMCommonUtils.CoordinateTransform;

namespace PinnedConnectionModule
{
	/// <summary>
	/// Pinned deck-to-timber joint; unlike the steel-timber type, its constructor takes no norm and
	/// passes nothing to the base.
	/// </summary>
	public class PinnedDeckTimberConnectionConnection : DeckTimberConnection
    {
        /// <summary>
        /// An pinned DeckTimber Connection. 
        /// </summary>
        public PinnedDeckTimberConnectionConnection():base()
		{
		}
    }
}
