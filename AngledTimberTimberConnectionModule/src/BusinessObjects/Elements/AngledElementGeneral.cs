/*
 * Adds a second element type to the straight element's general data and supplies the angled
 * defaults. The type is stored under the key SecondElementType, restored by the deserializing
 * constructor, and written to reports as text through ElementTypeConverter. SetDefaultValues runs
 * the base defaults first and then resets the type to NIECIAGLY and the angle to π/4, so these
 * values override whatever the base set.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Schema;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Converters;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Elements
{
    [Serializable]
    public class AngledElementGeneral : StraightElementGeneral
    {
        private ElementTypeEnum _secondElementType = ElementTypeEnum.NIECIAGLY;

        public ElementTypeEnum SecondElementType
        {
            get { return _secondElementType; }
            set
            {
                _secondElementType = value;
                NotifyPropertyChanged("SecondElementType");
            }
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            var converter = new ElementTypeConverter();
            parser["ContentSecondElementType"] = converter.Convert(SecondElementType, typeof (string), null, null).ToString();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SecondElementType", SecondElementType);
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SecondElementType = ElementTypeEnum.NIECIAGLY;
            // Math.PI/4 is about 0.785, which is 45 degrees when the angle is read as radians.
            base.ElementAngle = Math.PI/4;
        }

        public AngledElementGeneral(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // This relies on GetObjectData having written the value under the same key; if the key
            // is missing, GetValue throws.
            SecondElementType = (ElementTypeEnum) info.GetValue("SecondElementType", typeof (ElementTypeEnum));
        }

        public AngledElementGeneral()
        {
        }
    }
}
