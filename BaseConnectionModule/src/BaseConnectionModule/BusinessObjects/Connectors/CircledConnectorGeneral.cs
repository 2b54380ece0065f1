using System;
using System.Runtime.Serialization;
using BIMCommonUtils;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.Resources;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    [Serializable]
    public class CircledConnectorGeneral : ConnectorGeneral
    {
        private double gamma;

        /// <summary>
        /// Gets or sets the angle between symmetrical planes.
        /// </summary>
        public double Gamma
        {
            get { return gamma; }
            set 
            {
                gamma = value;
                NotifyPropertyChanged(Strings.Gamma);
                // A change of angle also raises the element-count notification, so anything
                // listening to N re-evaluates when Gamma moves.
                NotifyNValueChanged(N, Strings.N);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CircledConnectorGeneral"/> class.
        /// </summary>
        public CircledConnectorGeneral()
        {
            N.Value = 5;
        }

        /// <summary>
        /// A connector read from a file, under the keys that GetObjectData writes.
        /// </summary>
        public CircledConnectorGeneral(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            gamma = info.GetDouble(Strings.Gamma);
        }

        #region XML Serialization

        /// <summary>
        /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the connector.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data</param>
        /// <param name="context">The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) for ths serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Gamma is saved under the same key name as its change notification.
            info.AddValue(Strings.Gamma, Gamma);
        }
        /// <summary>
        /// Prepares the report parameters.
        /// </summary>
        /// <param name="parser">The <see cref="IParserParameters"/> for report.</param>
        /// <param name="paramer">The parameter, identifier.</param>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // The report shows the angle converted to the user's angle unit, while the stored
            // value stays in the internal unit.
            parser.Add(Strings.Gamma, Gamma.GetDisplay(S.AngleUnit).ToString());
        }


        #endregion
        /// <summary>
        /// Initializes default values for the connector.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Setting through the property rather than the field raises the change notifications
            // for Gamma and N.
            Gamma = 0;
            N.Value = 5;
            // N1 and N2 have validation turned off because a circular connector uses only N; their
            // values are left unchecked.
            N1.DisableValidation = true;
            N2.DisableValidation = true;
        }
        /// <summary>
        /// Validates the connection.
        /// </summary>
               public override bool IsValid()
        {
            // Validity depends only on the element count; Gamma, N1 and N2 are not checked here,
            // so a zero angle still passes.
            return N.IsValid;
        }
    }
}
