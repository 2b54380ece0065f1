/*
 * Reuses the angled element general data unchanged for storage and serialization, and differs from
 * it only in its default element angle.
 */
using System;
using System.Xml.Schema;
using BIMCommonUtils;
using BIMCommonUtils.ReportingServices;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Elements
{
    [Serializable]
    public class CircledAngledElementGeneral : AngledElementGeneral
    {
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public CircledAngledElementGeneral()
        {
        }

        public CircledAngledElementGeneral(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // This runs after the parent's defaults, so it replaces the parent's π/4 angle, while
            // the second element type keeps its parent default.
            base.ElementAngle = 1.7453292519943295;
        }
    }
}
