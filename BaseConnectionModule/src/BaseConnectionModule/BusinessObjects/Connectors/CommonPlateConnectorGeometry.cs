/*
 * Extends the base connector geometry with two Range values, A32 and A42, which are created with
 * the object, written and read back through custom serialization, added to the report and included
 * in the validity check. Both constructors assign the two fields before calling CreateEvent, which
 * hooks each Range's PropertyChanged to Ax_PropertyChanged. PrepareReportParameters and IsValid
 * each call the base version first and then add the results for A32 and A42.
 */
using System;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;
using BIMCommonUtils;
using System.Windows;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
	/// <summary>
	/// Geometry model for Plate-Plate connection which is used as head plate or end plate connection
    /// In some cases also called and used as bracket.
	/// </summary>
	[Serializable]
	public partial class CommonPlateConnectorGeometry : ConnectorGeometry
	{
        private Range _a32;
        private Range _a42;

        public Range A32
        {
            get
            {
                return _a32;
            }
            set
            {
                _a32 = value;
                NotifyPropertyChanged(Dictionary.A32);
            }
        }

        public Range A42
        {
            get
            {
                return _a42;
            }
            set
            {
                _a42 = value;
                NotifyPropertyChanged(Dictionary.A42);
            }
        }

        #region constructor
        public CommonPlateConnectorGeometry(string elementIndex)
            : base(elementIndex)
        {
            _a32 = new Range(Dictionary.A32);
            _a42 = new Range(Dictionary.A42);
            // Must run after both fields are assigned, because it subscribes through the A32 and
            // A42 getters and would dereference null otherwise.
            CreateEvent();
        }

        public CommonPlateConnectorGeometry(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads under the same PA32 and PA42 keys that GetObjectData writes; if a key is
            // missing from the stream, GetValue throws SerializationException.
            _a32 = (Range)info.GetValue(Dictionary.PA32, typeof(Range));
            _a42 = (Range)info.GetValue(Dictionary.PA42, typeof(Range));
            // Restored Ranges get the same subscription as newly built ones, so their changes
            // reach Ax_PropertyChanged too.
            CreateEvent();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
            // The keys must match the ones the deserialization constructor reads, or stored
            // objects can no longer be loaded.
            Utils.Serialize(info, context, Dictionary.PA32, A32);
            Utils.Serialize(info, context, Dictionary.PA42, A42);
		}
        /// <summary>Create Event For All Geometry Fields</summary>
        private void CreateEvent()
        {
            A32.PropertyChanged += Ax_PropertyChanged;
            A42.PropertyChanged += Ax_PropertyChanged;
        }
        #endregion

        /// <summary>
        /// Prepare related connection report paramers
        /// </summary>
        /// <param name="parser">Walidation parser</param>
        /// <param name="paramer">Report paramer prefix</param>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // Each Range adds three entries keyed RP + name + RPMin, RPValue or RPMax, six in all,
            // and each number is passed through GetDisplay with S.ElementSectionUnit before it
            // becomes text.
            parser[Dictionary.RP + Dictionary.PA32 + Dictionary.RPMin] = A32.MinValue.GetDisplay(S.ElementSectionUnit).ToString();
            parser[Dictionary.RP + Dictionary.PA32 + Dictionary.RPValue] = A32.Value.GetDisplay(S.ElementSectionUnit).ToString();
            parser[Dictionary.RP + Dictionary.PA32 + Dictionary.RPMax] = A32.MaxValue.GetDisplay(S.ElementSectionUnit).ToString();
            parser[Dictionary.RP + Dictionary.PA42 + Dictionary.RPMin] = A42.MinValue.GetDisplay(S.ElementSectionUnit).ToString();
            parser[Dictionary.RP + Dictionary.PA42 + Dictionary.RPValue] = A42.Value.GetDisplay(S.ElementSectionUnit).ToString();
            parser[Dictionary.RP + Dictionary.PA42 + Dictionary.RPMax] = A42.MaxValue.GetDisplay(S.ElementSectionUnit).ToString();
        }

        /// <summary>
        /// Id the connection is valid than return true
        /// </summary>
        /// <returns>If geometry is valid</returns>
        public override bool IsValid()
        {
            // Uses the non-short-circuit &, so all three checks run even after one fails, and the
            // result is true only when the base and both Ranges are valid.
            return base.IsValid() & A32.IsValid & A42.IsValid;
        }
    }
}
