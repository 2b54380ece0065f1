/*
 * Holds a circular connector's geometry as one Range R on top of the base connector geometry,
 * writes R after the base data when serialized, sends its three values to report parameters, and
 * judges validity by R alone.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Connectors
{
    [System.Serializable]
    public class CircledConnectorGeometry : ConnectorGeometry
    {

        #region Public Properties

        private Range r;
        public Range R
        {
            get { return r; }
            // The value is stored before the "R" change notification is raised.
            set { r = value; NotifyPropertyChanged("R"); }
        }


        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Ax_PropertyChanged(sender, e);
        }


        #endregion


        #region Serialization/Deserialization

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Base data is written first, then R under the key "R".
            Utils.Serialize(info, context, "R", R);
        }


        #endregion


        #region IReportable overrides

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);

            // Each range value is converted to display units using S.ElementSectionUnit and stored
            // as a string, so R must be set.
            parser["Circled_Geometry_MinValue"] = UnitsHelper.GetDisplay(R.MinValue, S.ElementSectionUnit).ToString();
            parser["Circled_Geometry_MaxDiameter"] = UnitsHelper.GetDisplay(R.MaxValue, S.ElementSectionUnit).ToString();
            parser["Circled_Geometry_MinDiameter"] = UnitsHelper.GetDisplay(R.Value, S.ElementSectionUnit).ToString();
        }


        #endregion

        public override bool IsValid()
        {
            // The base geometry is not checked here.
            return this.R.IsValid;
        }

    }

}
