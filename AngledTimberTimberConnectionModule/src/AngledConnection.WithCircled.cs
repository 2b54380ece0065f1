/*
 * Defines the angled timber-to-timber connection types. The base angled connection picks its logo
 * from an enabled flag. The circled variant takes its display and menu names from shared resource
 * strings, whether it is newly built or deserialized.
 */
using System;
using System.Runtime.Serialization;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using BIMCommonUtils;

namespace AngledTimberTimberConnectionModule
{
    [Serializable]
    public class AngledConnection : TimberTimberConnection
    {
        public AngledTypeEnum AngleType { get; set; }

        public override void SetImage(bool enabled)
        {
            // An enabled connection gets the regular timber-timber logo and a disabled one gets
            // the disabled variant, both stored in _connectionLogo.
            if (enabled)
                _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberComponentLogo;
            else 
                _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberDisabledComponentLogo;
        }
    }

    [Serializable]
    public class AngledCircledConnection : AngledConnection
    {
        public AngledCircledConnection(ConnectionGroup group, Norm norm)
            : base(group, norm)
        {
            ConnectionName = BaseConnectionModule.Resources.CommonStrings.AngledWoodWoodType;
            ConnectionMenuName = BaseConnectionModule.Resources.CommonStrings.ShapeTypeKatowa;
        }

        /// <summary>
        /// This is the deserialization constructor. The names are assigned after base(info,
        /// context), so these resource values replace anything the base set, and both constructors
        /// give the same names.
        /// </summary>
        public AngledCircledConnection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ConnectionName = BaseConnectionModule.Resources.CommonStrings.AngledWoodWoodType;
            ConnectionMenuName = BaseConnectionModule.Resources.CommonStrings.ShapeTypeKatowa;
        }
    }
}
