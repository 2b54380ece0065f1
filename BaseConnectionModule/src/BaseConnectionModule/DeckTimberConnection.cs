/*
 * Specialises the base connection for the deck timber type. It passes its connection type to the
 * base constructor, supplies a display name and an enabled or disabled logo, and creates its own
 * data and calculation objects through factory overrides.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.Resources;
using System;
using System.Windows;

namespace BaseConnectionModule
{
    [Serializable]
    public class DeckTimberConnection : BaseConnection
    {
        public DeckTimberConnection(Enums.ConnectionGroup group, Norm norm)
            : base(Enums.ConnectionTypeEnum.DeckTimber, group, norm)
        {
        }

        /// <summary>
        /// Deserialization constructor. This type declares no fields of its own, so the base class
        /// restores all state.
        /// </summary>
        public DeckTimberConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public override string GetConnectionName()
        {
            return CommonStrings.DeckWoodType;
        }

        /// <summary>
        /// Stores the chosen image in the inherited logo field, so the same instance can switch
        /// between the enabled and disabled logos.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = CommonImagesSources.DeckTimberComponentLogo;
            }
            else
            {
                _connectionLogo = CommonImagesSources.DeckTimberDisabledComponentLogo;
            }
        }

        /// <summary>
        /// Each call returns a new data object that holds a reference to this connection.
        /// </summary>
        protected override ConnectionData CreateDataObject()
        {
            return new DeckTimberData(this);
        }

        /// <summary>
        /// Writes only the base state, which matches the deserialization constructor reading
        /// nothing extra.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        protected override BaseCalculations CreateCalculationObject()
        {
            return new DeckTimberCalculations();
        }
    }
}
