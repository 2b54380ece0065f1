using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Members;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Helpers.Generation;
using BaseConnectionModule.Helpers.Timber;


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
		public PinnedTimberTimberConnectionConnection():base()
		{
		}
    }
}
