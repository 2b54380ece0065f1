/*
 * Extends the base connector geometry with a range R that is observable, serializable and written
 * into reports. Changes raised by the range are forwarded to the base handler, and assigning a new
 * R raises a change notification named R. Both constructors subscribe to the range, so a geometry
 * that is built fresh or restored from serialization reacts to range changes. The validity of the
 * geometry depends on R alone.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Connectors
{
    [Serializable]
    public class CircledConnectorGeometry : ConnectorGeometry
    {
        private Range _r;

        public Range R
        {
            get { return _r; }
            set
            {
                _r = value;
                NotifyPropertyChanged("R");
            }
        }

        /// <summary>
        /// Routes R's change events into the base class handler Ax_PropertyChanged, so R is handled
        /// the same way as the changes that handler already covers.
        /// </summary>
        private void ConnectorGeometry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Ax_PropertyChanged(sender, e);
        }

        public CircledConnectorGeometry(string elementIndex)
            : base(elementIndex)
        {
            _r = new Range("R");
            _r.PropertyChanged += ConnectorGeometry_PropertyChanged;
        }

        public CircledConnectorGeometry(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _r = (Range)info.GetValue("R", typeof(Range));
            _r.PropertyChanged += ConnectorGeometry_PropertyChanged;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key "R" must match what the deserializing constructor reads back, or the range
            // is lost on restore.
            BIMCommonUtils.Utils.Serialize(info, context, "R", R);
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // The minimum, maximum and current values of R are each converted with
            // S.ElementSectionUnit and published as strings under the d2 keys.
            parser["d2,min"] = UnitsHelper.GetDisplay(R.MinValue, S.ElementSectionUnit).ToString();
            parser["d2,max"] = UnitsHelper.GetDisplay(R.MaxValue, S.ElementSectionUnit).ToString();
            parser["d2"] = UnitsHelper.GetDisplay(R.Value, S.ElementSectionUnit).ToString();
        }

        public override bool IsValid()
        {
            // The base class's validity is not consulted here; R's IsValid alone decides the
            // result.
            return R.IsValid;
        }
    }
}
