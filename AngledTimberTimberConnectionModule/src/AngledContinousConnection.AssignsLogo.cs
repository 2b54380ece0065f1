/*
 * Angled continuous connection variant that reports its own type name. When deserialized, it
 * relabels itself with that name, the timber-timber logo and its menu name, and it picks the
 * enabled or disabled logo the same way as the angled base.
 */
using System;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using AngledTimberTimberConnectionModule.Enums;
using System.Runtime.Serialization;

namespace AngledTimberTimberConnectionModule
{
    [Serializable]
    public class AngledContinousConnection : AngledConnection
    {
        public override string GetConnectionName()
        {
            return CommonStrings.AngledContinousWoodWoodType;
        }

        /// <summary>
        /// The base constructor restores state first, so the assignments below replace any name,
        /// logo or menu name it restored.
        /// </summary>
        public AngledContinousConnection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            ConnectionName = CommonStrings.AngledContinousWoodWoodType;
            ConnectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            ConnectionMenuName = CommonStrings.ShapeTypeKatoweCiagle;
        }

        public override void SetImage(bool enabled)
        {
            if (enabled)
                _connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            else
                _connectionLogo = CommonImagesSources.TimberTimberDisabledComponentLogo;
        }

    }
}
