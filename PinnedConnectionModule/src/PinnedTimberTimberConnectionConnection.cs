using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;


namespace PinnedConnectionModule
{
    /// <summary>
    /// A class for a simple pinned timber/timber connection.
    /// </summary>
	public class PinnedTimberTimberConnectionConnection : TimberTimberConnection
	{
        /// <summary>
        /// A pinned timber/timber connection
        /// </summary>
		public PinnedTimberTimberConnectionConnection(Norm norm) : base(ConnectionGroup.Pinned, norm)
		{
		}
    }
}
