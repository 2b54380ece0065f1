/*
 * Holds bolted angled timber-to-timber connection data for one side of a three-member truss node
 * and keeps it consistent as inputs change. The Side value decides the behaviour and is persisted
 * through custom serialization. On angled sides the second connector geometry is derived from the
 * first through the element angle, and master geometry sync is skipped. The external side defers
 * to the base class. Edits to result elements recalculate one of two element result sets and then
 * raise a change notification.
 */
using System;
using System.Runtime.Serialization;
using TrussConnectionModule.Enums;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable()]
    public class Truss3BoltedAngledTimberTimberData : BoltedAngledTimberTimberData
    {
        /// <summary>
        /// Selects the geometry-synchronization path, and it is the only value this class adds to
        /// the serialized data.
        /// </summary>
        public SideEnum Side { get; set; }

        /// <summary>
        /// Neither GetObjectData nor the deserialization constructor handles this property, so it
        /// is not restored with the object.
        /// </summary>
        public BaseConnectionModule.BusinessObjects.ConnectionData CenterElement { get; set; }

        public Truss3BoltedAngledTimberTimberData(BaseConnectionModule.BaseConnection parentConnection) : base(parentConnection) { }

        /// <summary>
        /// Reads Side under the same key that GetObjectData writes, so renaming the property
        /// changes the key and stops previously stored data from being read.
        /// </summary>
        public Truss3BoltedAngledTimberTimberData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Side = (SideEnum)info.GetValue(nameof(Side), typeof(SideEnum));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(nameof(Side), this.Side);
        }

        /// <summary>
        /// The joint of a three-member truss node; the Truss4 subclass returns Truss4.
        /// </summary>
        public override AngledTimberTimberConnectionModule.Enums.AngledTypeEnum GetComponentType()
        {
            return AngledTimberTimberConnectionModule.Enums.AngledTypeEnum.Truss3;
        }

        protected override void Results_OnResultElementModified(object sender, string propertyName)
        {
            BaseConnectionModule.BusinessObjects.Results.ElementResults changedResultElement = sender as BaseConnectionModule.BusinessObjects.Results.ElementResults;

            // Senders of any other type skip recalculation but still reach the notification at the
            // end.
            if (changedResultElement != null)
            {
                try
                {
                    switch (propertyName)
                    {
                        // A changed total shear force recalculates only when the result element's
                        // An value is user-defined; otherwise nothing is recomputed.
                        case nameof(TotalShearForce):
                            if (changedResultElement.UserDefinedAn == true)
                            {
                                // Index "3" routes to the second element's calculation, and every
                                // other index, including null, goes to the first.
                                if (changedResultElement.Index == "3")
                                    calculations.CalculateEl2Results(this);
                                else
                                    calculations.CalculateEl1Results(this);
                            }

                            break;
                        // The rule is reversed here: a changed available fastener strength
                        // recalculates only when UserDefinedAn is not true.
                        case nameof(AvailableFastenerStrength):
                            if (changedResultElement.UserDefinedAn == true)
                                break;

                            if (changedResultElement.Index == "3")
                                calculations.CalculateEl2Results(this);
                            else
                                calculations.CalculateEl1Results(this);

                            break;
                    }
                }
                catch (Exception ex)
                {

                }
            }

            // Raised on every call, whatever the sender type or property, and tagged with this
            // connection's identifier.
            NotifyOnResultElementModified(sender, this.ConnectionIdentifier);
        }

        protected override void SynchronizeGeometryWithOtherGeometryTabs(BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry sender, string propertyName)
        {
            BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry geometryConnector0 = null, geometryConnectorSecond = null;

            AngledTimberTimberConnectionModule.BusinessObjects.Elements.AngledElementGeneral angledCenterElement = null;

            switch (Side)
            {
                case SideEnum.Angled1Side:
                case SideEnum.Angled2Side:
                    {
                        geometryConnector0 = this.ConnectionGeometry[0];

                        geometryConnectorSecond = this.ConnectionGeometry[1];

                        angledCenterElement = this.GeneralElementInformation as AngledTimberTimberConnectionModule.BusinessObjects.Elements.AngledElementGeneral;

                        // The second connector's A1 is the first connector's A2 divided by the
                        // sine of the element angle, in radians as Math.Sin expects, and its A2 is
                        // the first's A1 times that sine. For example, an angle of π/6 gives a
                        // sine of 0.5, so A2 = 40 yields A1 = 80 and A1 = 60 yields A2 = 30. The
                        // sender and property name are not consulted.
                        geometryConnectorSecond.A1.Value = geometryConnector0.A2.Value / Math.Sin(angledCenterElement.ElementAngle);

                        geometryConnectorSecond.A2.Value = geometryConnector0.A1.Value * Math.Sin(angledCenterElement.ElementAngle);

                        break;
                    }
                case SideEnum.ExternalSide:
                    {
                        base.SynchronizeGeometryWithOtherGeometryTabs(sender, propertyName);

                        break;
                    }
            }
        }

        protected override void SynchronizeMasterGeometry(BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry sender, string propertyName)
        {
            // Angled sides keep their own derived geometry and do not push changes to the master
            // geometry, while the external side uses the base behaviour.
            switch (Side)
            {
                case SideEnum.ExternalSide:
                    base.SynchronizeMasterGeometry(sender, propertyName);

                    break;
                case SideEnum.Angled1Side:
                case SideEnum.Angled2Side:

                    return;
            }
        }
    }
}
