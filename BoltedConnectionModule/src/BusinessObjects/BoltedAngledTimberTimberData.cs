/*
 * Adds bolts to angled timber-to-timber connection data by supplying a bolted connector type and
 * bolted results. It also bounds the bolt count of circled joints whenever master geometry is
 * synchronized. The connector diameter D and radius R come from the shared ConnectionType and
 * ConnectionGeometry state.
 */
using AngledTimberTimberConnectionModule;
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Results;
using System;
using System.Runtime.Serialization;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedAngledTimberTimberData : AngledTimberTimberData
    {
        public BoltedAngledTimberTimberData(BaseConnection parentConnection)
            : base(parentConnection)
        {
        }

        /// <summary>
        /// Deserialization constructor; all state is restored by the base.
        /// </summary>
        public BoltedAngledTimberTimberData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The bolted connector type and results, as in the straight bolted variants, are assigned
        /// before the base call, so the base wires its events to them.
        /// </summary>
        public override void InitializeCommonEvents()
        {
            ConnectionType = new Connectors.BoltedConnectorType();
            Results = new Results.BoltedGeneralResults();
            base.InitializeCommonEvents();
        }

        protected override void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
        {
            // The base runs first, so the bound below reads R as the base leaves it.
            base.SynchronizeMasterGeometry(sender, propertyName);

            AngledTypeEnum angle = GetComponentType();

            if (angle == AngledTypeEnum.CIRCLED)
            {
                // A CIRCLED angle type is expected to come with circled general and geometry
                // objects; otherwise these as-casts yield null and the next lines throw.
                CircledConnectorGeneral joint = ConnectionGeneral as CircledConnectorGeneral;
                CircledConnectorGeometry geometry = ConnectionGeometry[0] as CircledConnectorGeometry;

                // A circled joint always needs at least two bolts.
                joint.N.MinValue = 2;
                // For example, R = 100 and D = 12 give 100·π/24 ≈ 13.09, which is floored to 13
                // bolts.
                joint.N.MaxValue = ((geometry.R.Value * Math.PI) / (2 * ConnectionType.D));
                joint.N.MaxValue = Math.Floor(joint.N.MaxValue);
                // Flooring the current value keeps the bolt count whole.
                joint.N.Value = Math.Floor(joint.N.Value);
            }
        }

        public override AngledTimberTimberConnectionModule.Enums.AngledTypeEnum GetComponentType()
        {
            // The parent must be an AngledConnection, or the cast yields null and reading
            // AngleType throws.
            AngledConnection connection = ParentConnection as AngledConnection;
            return connection.AngleType;
        }

        protected override void ConnectionData_OnCalculationsChanged()
        {
            base.ConnectionData_OnCalculationsChanged();
        }

        /// <summary>
        /// This type adds no fields, so serialization is left entirely to the base.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

    }
}
