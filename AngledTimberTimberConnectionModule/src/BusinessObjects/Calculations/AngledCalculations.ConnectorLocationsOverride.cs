/*
 * Connector locations for an angled connection are rebuilt from input data that the connection
 * itself supplies. For AngledData, this means the spacing and rotation come from its
 * ElementAngle-based override.
 */
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Enums.Drawing3D;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Calculations
{
    public class AngledCalculations : BaseCalculations
    {
        protected override void CreateConnectorLocations(ConnectionData data)
        {
            data.connectorLocations = new ConnectorLocations(data.GetConnectorLocationsData());
        }

    }
}
