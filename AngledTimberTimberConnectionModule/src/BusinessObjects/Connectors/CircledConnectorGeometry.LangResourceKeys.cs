/*
 * Extends connector geometry with a range R whose minimum, maximum and current values go into
 * reports and alone decide validity. The setter raises a change notification, GetObjectData writes
 * R after the base fields, and reporting converts each value with the section unit of S.
 */
using System;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Connectors;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using Range = BaseConnectionModule.BusinessObjects.Connectors.Range;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Connectors
{
    [Serializable]
    public class CircledConnectorGeometry : ConnectorGeometry
    {
        private Range _r;

        public Range R
        {
            get
            {
                return _r;
            }
            set
            {
                _r = value;
                // The notification uses the RAD key, while serialization below stores R under the
                // R key.
                NotifyPropertyChanged(LangResource.RAD);
            }
        }

        private void R_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.Ax_PropertyChanged(sender, e);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Base data is written first, then R is added under its own key.
            Utils.Serialize(info, context, LangResource.R, R);
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // R must be set before this runs; each of its three values is converted to display
            // units with the element section unit of S.
            parser[LangResource.D_min] = UnitsHelper.GetDisplay(R.MinValue, S.ElementSectionUnit).ToString();
            parser[LangResource.D_Big] = UnitsHelper.GetDisplay(R.MaxValue, S.ElementSectionUnit).ToString();
            parser[LangResource.SHANK_D] = UnitsHelper.GetDisplay(R.Value, S.ElementSectionUnit).ToString();
        }

        public override bool IsValid()
        {
            // Base validity is not consulted; only the range's own check counts.
            return R.IsValid;
        }
    }
}
