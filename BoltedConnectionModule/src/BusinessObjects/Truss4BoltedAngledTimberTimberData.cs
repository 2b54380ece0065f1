/*
 * Represents the four-member truss variant of the bolted angled timber-timber data and reports
 * Truss4 as its component type. It inherits Side, CenterElement and the side-dependent geometry
 * synchronization unchanged. It also repeats the result-change handling, so El1 or El2 results are
 * recalculated before the change is forwarded with this connection's identifier.
 */
using System;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.Enums;
using System.Runtime.Serialization;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class Truss4BoltedAngledTimberTimberData : Truss3BoltedAngledTimberTimberData
    {
        public Truss4BoltedAngledTimberTimberData(BaseConnectionModule.BaseConnection parentConnection) : base(parentConnection) { }

        /// <summary>
        /// The base constructor restores Side, and this type adds no fields of its own to the
        /// stream.
        /// </summary>
        public Truss4BoltedAngledTimberTimberData(SerializationInfo info, StreamingContext context) : base(info, context) { }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the base data, including Side, is written, which matches what the
            // deserialization constructor reads back.
            base.GetObjectData(info, context);
        }


        public override AngledTypeEnum GetComponentType()
        {
            return AngledTypeEnum.Truss4;
        }


        protected override void Results_OnResultElementModified(object sender, string propertyName)
        {
            ElementResults element = sender as ElementResults;
            if (element != null)
            {
                try
                {
                    switch (propertyName)
                    {
                        // Inertia changes are recalculated only when An is user defined. Index "3"
                        // selects the El2 results and any other index selects El1.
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
                        // Phi changes are recalculated only when An is not user defined, the
                        // reverse of the inertia rule above.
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

            // This line is reached whether recalculation ran, was skipped or threw, so this method
            // always raises the notification.
            this.NotifyOnResultElementModified(sender, this.ConnectionIdentifier);
        }




    }
}
