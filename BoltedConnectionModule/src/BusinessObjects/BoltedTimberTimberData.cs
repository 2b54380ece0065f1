/*
 * Holds the data of a bolted timber-to-timber connection on top of the shared timber-timber base.
 * Before the base wires its events, it installs the bolted connector type, general settings and
 * results objects. When any geometry tab changes, each non-master tab's spacings are derived from
 * the master tab through the sine of the element angle. A change to SpecificModulus or
 * ElementAngle recalculates A and N, applies the default N and resets the geometry defaults.
 */
using System;
using System.Linq;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using System.Runtime.Serialization;
using BoltedConnectionModule.BusinessObjects.Calculations;
using System.ComponentModel;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedTimberTimberData : TimberTimberData
    {
        public BoltedTimberTimberData(BaseConnectionModule.TimberTimberConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Data read from a file; the results object the stream does not hold is made as in
        /// InitializeCommonEvents.
        /// </summary>
        public BoltedTimberTimberData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // TimberConnectionResults casts this field, so it must hold a TimberTimberResults
            // after deserialization as well.
            ConnectionResults = new TimberTimberResults();
        }

        /// <summary>
        /// The bolted parts, as in the steel and deck variants, are assigned before the base call,
        /// so the base wires its events to them.
        /// </summary>
        public override void InitializeCommonEvents()
        {
            ConnectionType = new Connectors.BoltedConnectorType();
            ConnectionGeneral = new Connectors.BoltedConnectorGeneral();
            ConnectionResults = new TimberTimberResults();
            Results = new Results.BoltedGeneralResults();
            base.InitializeCommonEvents();
        }

        public TimberTimberResults TimberConnectionResults
        {
            get
            {
                // The hard cast throws InvalidCastException if ConnectionResults holds any other
                // type, and a null field comes back as null.
                return (TimberTimberResults)this.ConnectionResults;
            }
        }

        public TimberElement GetTimberElement(int index)
        {
            // The as cast returns null, rather than throwing, when the element at that index is
            // not a TimberElement.
            return Elements[index] as TimberElement;
        }

        protected override void SynchronizeMasterGeometry(ConnectorGeometry cgSender, string propertyName)
        {
            base.SynchronizeMasterGeometry(cgSender, propertyName);
        }

        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            // First throws InvalidOperationException if no geometry is marked MasterComponent. If
            // several are marked, only the first is used and the others are overwritten below.
            ConnectorGeometry masterCG = this.ConnectionGeometry.Where(a => a.MasterComponent).First();

            foreach (ConnectorGeometry otherCG in this.ConnectionGeometry)
            {
                if (!ReferenceEquals(otherCG, masterCG))
                {
                    // The values swap places (A1 with A2, A3 with A4) and are scaled by sin of the
                    // angle in radians. For example, at π/6 (sin 0.5), master A2 = 40 gives A1 =
                    // 80 here, and master A1 = 60 gives A2 = 30. An angle whose sine is zero makes
                    // the divisions infinite or NaN.
                    otherCG.A1.Value = masterCG.A2.Value / Math.Sin(this.GeneralElementInformation.ElementAngle);
                    otherCG.A2.Value = masterCG.A1.Value * Math.Sin(this.GeneralElementInformation.ElementAngle);
                    otherCG.A3.Value = masterCG.A4.Value / Math.Sin(this.GeneralElementInformation.ElementAngle);
                    otherCG.A4.Value = masterCG.A3.Value * Math.Sin(this.GeneralElementInformation.ElementAngle);
                }
            }
        }

        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.element_PropertyChanged(sender, e);
        }

        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EventMethodName stackframe = EventMethodName.GeneralElementInformation_PropertyChanged;
            // PreEventAction and PostEventAction are called as a pair around the whole handler
            // with the same frame tag, so PostEventAction runs only after the recalculation below.
            PreEventAction(e.PropertyName, stackframe, "Pre GeneralElementInformation_PropertyChanged");

            // The base handler runs first, so its own handling of the change is done before the
            // bolted recalculation.
            base.GeneralElementInformation_PropertyChanged(sender, e);

            // For the two cases below, calculations must be a BoltedTimberTimberCalculations.
            // Otherwise this is null and SetDefaultValueN throws NullReferenceException.
            var boltedCalculations = this.calculations as BoltedTimberTimberCalculations;
            switch (e.PropertyName)
            {
                case "SpecificModulus":
                case "ElementAngle":
                    // The order is A, then N, then the default N, then the geometry defaults.
                    // SetDefaults reads the entries at index 0 and 1, so at least two geometries
                    // must exist.
                    this.calculations.CalculateA(this);
                    this.calculations.CalculateN(this);
                    boltedCalculations.SetDefaultValueN(this);
                    this.ConnectionGeometry.SetDefaults(this.ConnectionGeometry[0], this.ConnectionGeometry[1]);
                    break;
                default:
                    break;
            }

            PostEventAction(e.PropertyName, stackframe, "Post GeneralElementInformation_PropertyChanged");
        }

        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ConnectionType_PropertyChanged(sender, e);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
