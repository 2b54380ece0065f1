using System;
using System.Collections.Generic;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// Fastener spacing and distance geometry of a connection, one entry per element side.
    /// </summary>
    [Serializable]
    public class ConnectorsGeometryCollection : List<ConnectorGeometry>
    {
        [NonSerialized]
        private ConnectionData _data;

        public ConnectorsGeometryCollection(ConnectionData data)
        {
            _data = data;
        }

        /// <summary>
        /// Puts the given entries back to their default spacings (user-entered values are lost).
        /// </summary>
        public void SetDefaults(params ConnectorGeometry[] geometries)
        {
            foreach (ConnectorGeometry geometry in geometries)
            {
                geometry.SetDefaultValues();
            }
        }

        /// <summary>
        /// Passes the changes of the A values of every entry to the handler, which keeps the
        /// dependent spacings in step.
        /// </summary>
        public void InitSynchronization(ConnectionData.ConnectionGeometrySynchronizationDelegate handler)
        {
            foreach (ConnectorGeometry geometry in this)
            {
                geometry.AValueChanged += (sender, propertyName) => handler(sender, propertyName);
            }
        }
    }
}
