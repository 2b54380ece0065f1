/*
 * Represents the four-member truss variant of the bolted angled timber joint. It inherits Side,
 * its serialization and the side-dependent geometry synchronization from the three-member data. It
 * changes only the reported component type and repeats the result-change handler with the same
 * rules.
 */
using System;
using System.Runtime.Serialization;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable()]
    public class Truss4BoltedAngledTimberTimberData : Truss3BoltedAngledTimberTimberData
    {
        public Truss4BoltedAngledTimberTimberData(BaseConnectionModule.BaseConnection parentConnection) : base(parentConnection) { }

        /// <summary>
        /// Side is restored by the base constructor, and this class adds no fields of its own.
        /// </summary>
        public Truss4BoltedAngledTimberTimberData(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing beyond the base data is written, which matches the deserialization
            // constructor above.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The joint of a four-member truss node.
        /// </summary>
        public override AngledTimberTimberConnectionModule.Enums.AngledTypeEnum GetComponentType()
        {
            return AngledTimberTimberConnectionModule.Enums.AngledTypeEnum.Truss4;
        }

        protected override void Results_OnResultElementModified(object sender, string propertyName)
        {
            BaseConnectionModule.BusinessObjects.Results.ElementResults changedResultElement = sender as BaseConnectionModule.BusinessObjects.Results.ElementResults;

            if (changedResultElement != null)
            {
                try
                {
                    switch (propertyName)
                    {
                        // Recalculates after a total shear force change only when An is
                        // user-defined; index "3" selects the second element's results and any
                        // other index the first.
                        case nameof(TotalShearForce):
                            if (changedResultElement.UserDefinedAn == true)
                            {
                                if (changedResultElement.Index == "3")
                                    calculations.CalculateEl2Results(this);
                                else
                                    calculations.CalculateEl1Results(this);
                            }

                            break;
                        case nameof(AvailableFastenerStrength):

                            // For available fastener strength the rule is reversed: a user-defined
                            // An stops recalculation.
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

            // The notification fires on every call, even when the sender is not an ElementResults.
            NotifyOnResultElementModified(sender, this.ConnectionIdentifier);
        }
    }
}
