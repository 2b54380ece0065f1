/*
 * Defines an angled connection variant that, when built from a group and norm, labels itself with
 * the angled wood-wood type name, the timber-timber logo and its own menu name; deserialized
 * instances keep only what the base restores.
 */
using System;
using BaseConnectionModule.Resources;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects;
using System.Runtime.Serialization;

namespace AngledTimberTimberConnectionModule
{
    [Serializable]
    public class AngledCircledConnection : AngledConnection
    {
        public AngledCircledConnection(ConnectionGroup group, Norm norm):base(group, norm)
        {
            ConnectionName = CommonStrings.AngledWoodWoodType;
            ConnectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            ConnectionMenuName = CommonStrings.ShapeTypeKatowa;
        }

        /// <summary>
        /// Serialization constructor
        /// </summary>
        public AngledCircledConnection(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
