/*
 * Defines the angled timber-to-timber connection types. The base angled connection sets its
 * display name and logo, and switches the logo between the enabled and disabled images. The
 * circled and continuous variants each fix AngleType to their own kind. They assign it in both the
 * normal and the deserialization constructor, after the base constructor runs, so a restored
 * object carries the same type as a newly built one.
 */
using System;
using System.Runtime.Serialization;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;

namespace AngledTimberTimberConnectionModule
{
    [Serializable]
    public class AngledConnection : TimberTimberConnection
    {
        public AngledTypeEnum AngleType { get; set; }

        /// <summary>
        /// A new connection starts with the general angled name and the enabled logo; the
        /// deserialization constructor below sets neither, leaving both to what the base restores.
        /// </summary>
        public AngledConnection(ConnectionGroup group, Norm norm) : base(group, norm)
        {
            ConnectionName = CommonStrings.AngledWoodWoodType;
            _connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
        }

        public AngledConnection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Chooses the enabled or disabled timber-timber logo from the flag; the continuous variant
        /// overrides this with the same choice.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            }
            else
            {
                _connectionLogo = CommonImagesSources.TimberTimberDisabledComponentLogo;
            }
        }
    }

    [Serializable]
    public class AngledCircledConnection : AngledConnection
    {
        public AngledCircledConnection(ConnectionGroup group, Norm norm) : base(group, norm)
        {
            AngleType = AngledTypeEnum.CIRCLED;
        }

        public AngledCircledConnection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Runs after the base deserialization constructor, so the circled type holds for
            // restored objects whatever the base restored.
            AngleType = AngledTypeEnum.CIRCLED;
        }
    }

    /// <summary>
    /// Continuous variant.
    /// </summary>
    [Serializable]
    public class AngledContinousConnection : AngledConnection
    {
        /// <summary>
        /// Returns the continuous wording instead of ConnectionName, which the inherited
        /// constructor set to the general angled string.
        /// </summary>
        public override string GetConnectionName()
        {
            return CommonStrings.AngledContinousWoodWoodType;
        }

        public AngledContinousConnection(ConnectionGroup group, Norm norm) : base(group, norm)
        {
            AngleType = AngledTypeEnum.CONTINUOUS;
        }

        public AngledContinousConnection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            AngleType = AngledTypeEnum.CONTINUOUS;
        }

        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            }
            else
            {
                _connectionLogo = CommonImagesSources.TimberTimberDisabledComponentLogo;
            }
        }
    }
}
