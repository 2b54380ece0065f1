/*
 * Specializes connection data for a plate connection. When the secondary roll, pitch or top level
 * changes, it recalculates the geometry with EnableNNotification switched off and then passes the
 * event to the base handler. It also adjusts the base connector-layout input with a quarter-turn
 * rotation, and takes the row and column spacing from the first geometry entry.
 */
using BaseConnectionModule.BusinessObjects.Connectors;
using System;
using System.ComponentModel;
using System.Windows;
using System.Runtime.Serialization;
using CommonControls;
using BaseConnectionModule.BusinessObjects.Calculations;

namespace BaseConnectionModule.BusinessObjects
{
    [Serializable()]
    public class CommonPlateData : ConnectionData
    {
        public CommonPlateData(BaseConnection connection)
            : base(connection)
        {

        }

        /// <summary>
        /// Deserialization constructor; it hands all reading to the base class and adds no fields
        /// of its own.
        /// </summary>
        public CommonPlateData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        protected override void SynchronizeMasterGeometry(Connectors.ConnectorGeometry sender, string propertyName)
        {
            base.SynchronizeMasterGeometry(sender, propertyName);
        }
        
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //Updates Connection Secondary Position and Orientation by TopLevel value.
            if (e.PropertyName == "SecondaryRoll" || e.PropertyName == "SecondaryPitch" || e.PropertyName == "TopLevel")
            {
                // EnableNNotification is cleared only for the duration of CalculateGeometry and
                // restored before the base handler sees the event.
                ConnectionGeneral.EnableNNotification = false;
                calculations.CalculateGeometry(this);
                ConnectionGeneral.EnableNNotification = true;
            }

            base.GeneralElementInformation_PropertyChanged(sender, e);
        }

        public override ConnectorLocationsInputData GetConnectorLocationsData()
        {
            ConnectorLocationsInputData connectorLocationsInputData = base.GetConnectorLocationsData();

            // The rotation and back rotation are opposite quarter turns (+90° and -90°), so
            // applying one after the other returns to the original orientation.
            connectorLocationsInputData.RotationInRad = Math.PI / 2;
            connectorLocationsInputData.BackRotationInRad = -Math.PI / 2;

            // Requires at least one ConnectionGeometry entry; for example, A1 = 100 and A2 = 60
            // give row connectors 100 apart and column connectors 60 apart.
            connectorLocationsInputData.DistanceBetweenRowConnectors = ConnectionGeometry[0].A1.Value;
            connectorLocationsInputData.DistanceBetweenColumnConnectors = (ConnectionGeometry[0].A2.Value);

            return connectorLocationsInputData;
        }
    }
}
