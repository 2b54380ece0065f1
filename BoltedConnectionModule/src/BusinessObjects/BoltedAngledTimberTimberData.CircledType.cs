/*
 * Restricts the bolt count of a circled angled timber-timber connection to whole numbers that fit
 * the circle's geometry. After the base geometry sync, it checks the angle type taken from the
 * parent connection and, only for the Circled type, sets the minimum and maximum of N from the
 * radius and the bolt diameter. The other overrides only forward to the base class.
 */
using System;
using System.Windows;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedAngledTimberTimberData : AngledTimberTimberConnectionModule.BusinessObjects.AngledTimberTimberData
    {
        #region Import/Export Methods

        #endregion
        #region Private Methods

        #endregion
        #region Public Methods

        protected override void SynchronizeMasterGeometry(BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry sender, string propertyName)
        {
            // The base sync runs first, so the limits below are computed from geometry that has
            // already been updated.
            base.SynchronizeMasterGeometry(sender, propertyName);
            AngledTimberTimberConnectionModule.Enums.AngledTypeEnum componentType = this.GetComponentType();
            if (componentType == AngledTimberTimberConnectionModule.Enums.AngledTypeEnum.Circled)
            {
                CircledConnectorGeneral general = this.ConnectionGeneral as CircledConnectorGeneral;
                // Only the first entry of ConnectionGeometry supplies the radius R.
                AngledTimberTimberConnectionModule.BusinessObjects.Connectors.CircledConnectorGeometry geometry =
                    this.ConnectionGeometry[0] as AngledTimberTimberConnectionModule.BusinessObjects.Connectors.CircledConnectorGeometry;
                // Number of bolts on the circle: at least two, at most what fits on the circumference
                general.N.MinValue = 2.0;
                // The maximum is πR/(2D), for example R = 100 and D = 12 give 314.16 / 24 ≈ 13.09,
                // which the next line floors to 13.
                general.N.MaxValue = geometry.R.Value * Math.PI / (2 * this.ConnectionType.D);
                general.N.MaxValue = Math.Floor(general.N.MaxValue);
                // The current value is rounded down to a whole bolt count but is not compared with
                // the new limits here.
                general.N.Value = Math.Floor(general.N.Value);
            }
        }

        #region Files

        #endregion
        #endregion
        public override AngledTimberTimberConnectionModule.Enums.AngledTypeEnum GetComponentType()
        {
            // The angle type comes from the parent connection cast to AngledConnection.
            AngledTimberTimberConnectionModule.AngledConnection connection = this.ParentConnection as AngledTimberTimberConnectionModule.AngledConnection;
            return connection.AngleType;
        }

        protected override void ConnectionData_OnCalculationsChanged()
        {
            base.ConnectionData_OnCalculationsChanged();
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }



    }
}
