/*
 * Models a bolted connector that adds a timber plate shape setting to the general connector,
 * defaulting it to steel and carrying it through change notification and custom serialization. The
 * parameterless constructor applies defaults, while the serialization constructor restores base
 * state and then reads the shape under the key GetObjectData writes.
 */
using System;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Enums;
using BIMCommonUtils.ReportingServices;

namespace BoltedConnectionModule.BusinessObjects.Connectors
{
    [Serializable]
    public class BoltedConnectorGeneral : ConnectorGeneral
    {
        public BoltedConnectorGeneral()
        {

  this.SetDefaultValues();
        }

        #region BaseConnectorObject members

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
                // Assigned through the property, so a change notification fires even during
                // construction.
                this.TimberPlatesShape = TimberPlateShapeEnum.Steel;
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
        }
        #endregion

        #region Appearance

        private TimberPlateShapeEnum _TimberPlatesShape;
        public TimberPlateShapeEnum TimberPlatesShape
        {
            get { return _TimberPlatesShape; }
            set
            {
                _TimberPlatesShape = value;
                // The same name constant is the serialization key, so notifications and stored
                // data share one identifier.
                NotifyPropertyChanged(BimCommonNames.TIMBER_PLATES_SHAPE);
            }
        }
        #endregion

        #region Serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(BimCommonNames.TIMBER_PLATES_SHAPE, this.TimberPlatesShape);
        }

        public BoltedConnectorGeneral(SerializationInfo info, StreamingContext context)
        {
            // Base fields are restored through SetObjectData rather than a base serialization
            // constructor.
            base.SetObjectData(info, context);

            // GetValue throws SerializationException if the key is absent.
            this.TimberPlatesShape = (TimberPlateShapeEnum)info.GetValue(BimCommonNames.TIMBER_PLATES_SHAPE, typeof(TimberPlateShapeEnum));
        }
        #endregion
    }
}
