using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;

namespace PinnedConnectionModule
{
    /// <summary>
    /// The BimConnection for SteelTimber connections. This distinction was necessary because there isn't a one to one
    /// correspondence between a BIMCollection and a TrussConnection object.
    ///
    /// A truss can have one or more BRCoordinates. In the Truss Creator, the user may have chosen to create the
    /// truss using guide lines. In this case, as only a single location is present, there will be a single
    /// connection object and 1 or more BRCoordinates tied to that specific truss connection. If the user has instead
    /// chosen to create BR lines, there may be an N to N relationship between the number of TrussConnections and the
    /// number of BRCoordinates.
    ///
    /// In order to handle this, a Connection Definition will be supplied for SteelTimberConnections. The ConnectionDefinition
    /// contains both a TrussConnection and a BRPoint object. The Connection Module is responsible for ensuring that
    /// correct connection module will be created for each TrussConnection. In the case where connection types differ between
    /// connection BRPoints for a given BR line, those connections will need to be exploded out into their own ConnectionDefinitions.
    ///
    /// The Connection Module is then responsible for choosing the correct connection location within the connection definition
    /// and corresponding geometry.
    /// </summary>
	public class PinnedSteelTimberConnectionConnection : SteelTimberConnection
	{
        /// <summary>
        /// A pinned SteelTimber connection
        /// </summary>
        /// <param name="norm">Norm used to design the connection</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PinnedSteelTimberConnectionConnection(BaseConnectionModule.BusinessObjects.Norm norm) : base(ConnectionGroup.Pinned, norm)
        {
        }
    }
}
