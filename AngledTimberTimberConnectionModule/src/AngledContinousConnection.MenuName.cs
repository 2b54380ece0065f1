/*
 * Describes the continuous variant of an angled wood-to-wood connection. It overrides the
 * AngledConnection base with a fixed type name and menu label from resource strings, and with a
 * logo chosen by enabled state.
 */
using System;
using System.Runtime.Serialization;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Connectors;
using BaseConnectionModule.Plotting;
using BaseConnectionModule.Resources;
using BIMCommonUtils;
using BIMCommonUtils.ReportingServices;

namespace AngledTimberTimberConnectionModule
{
    /// <summary>
    /// Represents angled wood to wood connection.
    /// </summary>
    [Serializable]
    public class AngledContinousConnection : AngledConnection
    {
        /// <summary>
        /// Returns a fixed resource string, so every instance reports the same type name.
        /// </summary>
        public override string GetConnectionName()
        {
            return CommonStrings.AngledContinousWoodWoodType;
        }

        public AngledContinousConnection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Runs after the base has restored its state, so the menu label comes from the
            // resource rather than from the stream.
            ConnectionMenuName = CommonStrings.ShapeTypeKatoweCiagle;
        }

        /// <summary>
        /// Stores the timber logo, or its disabled form, in the _connectionLogo field.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
                _connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            else
                _connectionLogo = CommonImagesSources.TimberTimberDisabledComponentLogo;
        }
    }
}
