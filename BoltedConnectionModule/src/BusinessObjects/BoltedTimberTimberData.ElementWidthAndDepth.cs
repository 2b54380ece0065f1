/*
 * Holds the data for a bolted timber-to-timber connection and keeps it consistent when inputs
 * change. Results and elements are read back through typed casts of base-class members. When
 * geometry is synchronised, every geometry entry other than the master is rederived from the
 * master entry using the sine of the element angle. When the element width or depth changes, the
 * calculations object recomputes A and N, the bolted default for N is applied, and geometry
 * defaults are reset from the first two geometry entries, all between PreEventAction and
 * PostEventAction.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Calculations;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedTimberTimberData : TimberTimberData
    {
        /// <summary>
        /// The direct cast throws InvalidCastException when ConnectionResults holds any other
        /// results type.
        /// </summary>
        public TimberTimberResults TimberConnectionResults
        {
            get { return (TimberTimberResults)ConnectionResults; }
        }
    
        public TimberElement GetTimberElement(int index)
        {
            TimberElement timberElement;

            // The as-cast yields null when the element at that index is not a TimberElement.
            timberElement = Elements[index] as TimberElement;

            return timberElement;
        }

        protected override void SynchronizeMasterGeometry(ConnectorGeometry cgSender, string propertyName)
        {
            base.SynchronizeMasterGeometry(cgSender, propertyName);
        }
       
        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            ConnectorGeometry mc;
            {
                Func<ConnectorGeometry, bool> func = a => a.MasterComponent;

                // First throws InvalidOperationException when no entry is flagged MasterComponent;
                // with several, only the first is used.
                mc = ConnectionGeometry.Where(func).First();
            }

            foreach (ConnectorGeometry cg in ConnectionGeometry)
            {
                // The master is skipped so its values stay as they are. Math.Sin takes radians: at
                // π/6 the sine is 0.5, so a master A2 of 40 gives A1 = 80, and a master A1 of 40
                // gives A2 = 20.
                if (cg != mc)
                {
                    { cg.A1.Value = mc.A2.Value/Math.Sin(GeneralElementInformation.ElementAngle); }
                    { cg.A2.Value = mc.A1.Value*Math.Sin(GeneralElementInformation.ElementAngle); }
                    { cg.A3.Value = mc.A4.Value/Math.Sin(GeneralElementInformation.ElementAngle); }
                    { cg.A4.Value = mc.A3.Value*Math.Sin(GeneralElementInformation.ElementAngle); }
                }
            }
        }
        
        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.element_PropertyChanged(sender, e);
        }
       
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The pre and post actions bracket the base handling and every recalculation below.
            PreEventAction(e.PropertyName, EventMethodName.GeneralElementInformationPropertyChanged, "GeneralElementInformation_PropertyChanged");

            base.GeneralElementInformation_PropertyChanged(sender, e);

            // Width and depth changes need calculations to be BoltedTimberTimberCalculations;
            // otherwise this is null and SetDefaultValueN throws NullReferenceException.
            BoltedTimberTimberCalculations boltedCalculations = calculations as BoltedTimberTimberCalculations;

            switch (e.PropertyName)
            {
                case ("ElementWidth"):
                    // A is recomputed, then N, then the bolted default for N is applied.
                    // ConnectionGeometry must hold at least two entries.
                    calculations.CalculateA(this);
                    calculations.CalculateN(this);
                    boltedCalculations.SetDefaultValueN(this);
                    ConnectionGeometry.SetDefaults(ConnectionGeometry[0], ConnectionGeometry[1]);
                    break;

                case ("ElementDepth"):
                    calculations.CalculateA(this);
                    calculations.CalculateN(this);
                    boltedCalculations.SetDefaultValueN(this);
                    ConnectionGeometry.SetDefaults(ConnectionGeometry[0], ConnectionGeometry[1]);
                    break;
            }

            PostEventAction(e.PropertyName, EventMethodName.GeneralElementInformationPropertyChanged, "GeneralElementInformation_PropertyChanged");
        }

        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ConnectionType_PropertyChanged(sender, e);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

    }
}
