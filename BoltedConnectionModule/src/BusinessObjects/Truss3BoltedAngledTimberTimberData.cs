/*
 * Holds the bolted angled timber-timber data for one member of a three-member truss, identified by
 * Side. Side is saved and restored with the base data. Changes to result elements trigger
 * recalculation of the El1 or El2 results, and the change is then forwarded. Geometry edits depend
 * on Side: the center element uses the base synchronization, and the left and right elements
 * derive the second connector geometry from the first.
 */
using System;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using AngledTimberTimberConnectionModule.Enums;
using TrussConnectionModule.Enums;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BoltedConnectionModule.BusinessObjects.Calculations.Truss;
using System.Runtime.Serialization;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class Truss3BoltedAngledTimberTimberData : BoltedAngledTimberTimberData
    {
        /// <summary>
        /// Chooses how geometry is synchronized: Center uses the base behaviour, Left and Right use
        /// the angle-based mapping, and any other value skips synchronization.
        /// </summary>
        public SideEnum Side { get; set; }

        public ConnectionData CenterElement { get; set; }

        public Truss3BoltedAngledTimberTimberData(BaseConnectionModule.BaseConnection parentConnection) : base(parentConnection) { }

        /// <summary>
        /// Data read from a file: Side is written here, CenterElement is not (the truss sets it).
        /// </summary>
        public Truss3BoltedAngledTimberTimberData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key "Side" must match the one written in GetObjectData, or the value cannot be
            // found when the object is read back.
            Side = (SideEnum)info.GetValue("Side", typeof(SideEnum));
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Side", Side);
        }

        public override AngledTypeEnum GetComponentType()
        {
            return AngledTypeEnum.Truss3;
        }

        protected override void Results_OnResultElementModified(object sender, string propertyName)
        {
            // A sender that is not an ElementResults skips recalculation but still reaches the
            // notification at the end.
            ElementResults element = sender as ElementResults;
            if (element != null)
            {
                try
                {
                    switch (propertyName)
                    {
                        // An inertia change is recalculated only when An is user defined. Index
                        // "3" is routed to the El2 results and every other index to El1.
                        case "ResultElementMomentOfInertia":
                            if (element.UserDefinedAn)
                            {
                                if (element.Index == "3")
                                {
                                    calculations.CalculateEl2Results(this);
                                }
                                else
                                {
                                    calculations.CalculateEl1Results(this);
                                }
                            }
                            break;
                        // This is the reverse of the inertia case: a phi change is recalculated
                        // only when An is not user defined.
                        case "ResultElementMaterialPhi":
                            if (element.UserDefinedAn)
                            {
                                break;
                            }
                            else
                            {
                                if (element.Index == "3")
                                {
                                    calculations.CalculateEl2Results(this);
                                }
                                else
                                {
                                    calculations.CalculateEl1Results(this);
                                }
                            }
                            break;
                    }
                }
                catch (Exception)
                { }
            }

            // This runs on every call, after any recalculation, so listeners see the updated
            // results tagged with this connection's identifier.
            this.NotifyOnResultElementModified(sender, this.ConnectionIdentifier);
        }

        protected override void SynchronizeGeometryWithOtherGeometryTabs(BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry sender, string propertyName)
        {
            switch (Side)
            {
                case SideEnum.RightElement:
                case SideEnum.LeftElement:
                    new InternalBoltedCuttedElementCalculationsUtil();
                    break;
                case SideEnum.CenterElement:
                    base.SynchronizeGeometryWithOtherGeometryTabs(sender, propertyName);
                    return;
                default:
                    return;
            }

            BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry geometry0 = ConnectionGeometry[0];
            BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry geometry1 = ConnectionGeometry[1];
            // GeneralElementInformation is expected to be an AngledElementGeneral. Its
            // ElementAngle is passed to Math.Sin, so it is in radians.
            AngledElementGeneral eGeneral1 = GeneralElementInformation as AngledElementGeneral;

            new TrussConnectionModule.BusinessObjects.Calculations.FourElementsTrussGeometryUtil();

            // For example, with ElementAngle = π/6 (sin = 0.5), geometry0.A2 = 40 gives
            // geometry1.A1 = 80, and geometry0.A1 = 60 gives geometry1.A2 = 30. Only geometry0 is
            // read, so the two assignments can run in either order.
            geometry1.A1.Value = geometry0.A2.Value / Math.Sin(eGeneral1.ElementAngle);
            geometry1.A2.Value = geometry0.A1.Value * Math.Sin(eGeneral1.ElementAngle);
        }


        protected override void SynchronizeMasterGeometry(BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry sender, string propertyName)
        {
            SideEnum sideToSynch = Side;

            // Only the center element propagates changes to the master geometry. Left, right and
            // any other side leave it unchanged.
            switch (sideToSynch)
            {
                case SideEnum.RightElement:
                case SideEnum.LeftElement:
                    break;
                case SideEnum.CenterElement:
                    base.SynchronizeMasterGeometry(sender, propertyName);
                    break;

                default:

                    break;

            }
        }




    }
}
