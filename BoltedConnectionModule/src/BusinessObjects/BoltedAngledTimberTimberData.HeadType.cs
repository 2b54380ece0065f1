/*
 * Supplies bolted-connector data for angled timber-to-timber connections. When master geometry is
 * synchronized and the parent connection's angle type is Head, it bounds the connector count N
 * between 2 and the whole number that fits R·π/(2·D), then rounds N's current value down. The
 * component type is read from the parent connection. The calculation-change and serialization
 * overrides defer to the base class.
 */
#region Using Directives
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;

using AngledTimberTimberConnectionModule;
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.Enums;

using CircledConnectorGeometry = AngledTimberTimberConnectionModule.BusinessObjects.Connectors.CircledConnectorGeometry;

#endregion Using Directives

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable()]
    public class BoltedAngledTimberTimberData : AngledTimberTimberData
    {
        protected override void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
        {
            // The base synchronization runs first, so the Head limits below are applied on top of
            // it.
            base.SynchronizeMasterGeometry(sender, propertyName);
            AngledTypeEnum type = this.GetComponentType();
            if (type == AngledTypeEnum.Head)
            {
                CircledConnectorGeneral circledGeneral = this.ConnectionGeneral as CircledConnectorGeneral;
                // With R = 100 and D = 12, 100·π/24 ≈ 13.09, so N's maximum becomes 13.
                CircledConnectorGeometry circledConnectorGeometry = (this.ConnectionGeometry)[0] as CircledConnectorGeometry;
                ((ConnectorGeneral)circledGeneral).N.MinValue = 2;
                ((ConnectorGeneral)circledGeneral).N.MaxValue = circledConnectorGeometry.R.Value * System.Math.PI / (2.0 * this.ConnectionType.D);
                ((ConnectorGeneral)circledGeneral).N.MaxValue = Math.Floor(((ConnectorGeneral)circledGeneral).N.MaxValue);
                ((ConnectorGeneral)circledGeneral).N.Value = Math.Floor(((ConnectorGeneral)circledGeneral).N.Value);
            }
        }

        public override AngledTimberTimberConnectionModule.Enums.AngledTypeEnum GetComponentType()
        {
            // ParentConnection must be an AngledConnection for AngleType to be read.
            AngledConnection conn = this.ParentConnection as AngledConnection;

            return conn.AngleType;
        }
        protected override void ConnectionData_OnCalculationsChanged()
        {
            base.ConnectionData_OnCalculationsChanged();
        }

        /// <summary>
        /// No fields are added beyond those the base writes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

    }
}
