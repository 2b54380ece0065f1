/*
 * Derives a plate connector geometry that adds the boolean flag IsKorozja to the A32 and A42
 * ranges it inherits, while construction, defaults, report parameters and serialization are all
 * passed straight to the base class.
 */
using System;
using System.Runtime.Serialization;
using BIMCommonUtils;
using System.Windows;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
	/// <summary>
	/// Geometry for flange junction plate (do not have end plate)
	/// </summary>
	[Serializable]
	public class SteelPlateConnectorGeometry : CommonPlateConnectorGeometry
	{
        private bool _isKorozja;

        public bool IsKorozja
        {
            get
            {
                return _isKorozja;
            }
            set
            {
                _isKorozja = value;
                // Listeners are notified on every assignment, even if the value is unchanged,
                // since no comparison is made first.
                NotifyPropertyChanged(Dictionary.PIsKorozja);
            }
        }

        #region constructor
        /// <summary>
        /// Basic object constructor
        /// </summary>
        /// <param name="elementIndex">Index of element to create object for</param>
        public SteelPlateConnectorGeometry(string elementIndex)
            : base(elementIndex)
        {
        }

        /// <summary>
        /// Relies on the base constructor to restore A32 and A42 and to attach their change
        /// handlers.
        /// </summary>
        public SteelPlateConnectorGeometry(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
