/*
 * Holds the data for a bolted timber-to-timber connection and adds typed access to its results and
 * timber elements. Four of its overrides only forward to the base class. The real added logic is
 * in the general element information handler. It brackets the base handling between PreEventAction
 * and PostEventAction. When the reinforcement strip or the existing bolted thickness changes, it
 * recomputes the A and N values through the norm's calculation object and resets the defaults of
 * the first two geometry entries.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Calculations;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedTimberTimberData : TimberTimberData
    {
        /// <summary>
        /// This is a direct cast, so it throws InvalidCastException if ConnectionResults holds
        /// anything other than TimberTimberResults; a null result passes through as null.
        /// </summary>
        public TimberTimberResults TimberConnectionResults => (TimberTimberResults ) base.ConnectionResults;

        /// <summary>
        /// The `as` cast returns null instead of throwing when the element at that index is not a
        /// TimberElement, so callers must check for null.
        /// </summary>
        public TimberElement GetTimberElement(int index) => (base.Elements[index] as TimberElement);

        protected override void SynchronizeMasterGeometry(ConnectorGeometry cgSender, string propertyName)
        {
            base.SynchronizeMasterGeometry(cgSender, propertyName);
        }

        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            if(false)
            {
                //। Find the master geometry
                ConnectorGeometry a = ConnectionGeometry.Where(g => g.MasterComponent).First();

                foreach (var cg in ConnectionGeometry)
                {
                    if (cg != a)
                    {
                        //। Identify Slave timber and update properties
                        cg.A1.Value = a.A2.Value / Math.Sin(GeneralElementInformation.ElementAngle);
                        cg.A2.Value = a.A1.Value * Math.Sin(GeneralElementInformation.ElementAngle);
                        cg.A3.Value = a.A4.Value / Math.Sin(GeneralElementInformation.ElementAngle);
                        cg.A4.Value = a.A3.Value * Math.Sin(GeneralElementInformation.ElementAngle);
                    }
                    
                }
                
            }
        }

        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.element_PropertyChanged(sender, e);
        }

        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PreEventAction runs before the base handler and PostEventAction runs after the
            // recalculations, so the whole update, including the base work, falls between the two
            // calls.
            if(true)
            {
                // First call the command to indicate that the start of the event.
                PreEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, "");

                BaseCalculations calculations = this.ConnectionNorm.CalculationBase;

                base.GeneralElementInformation_PropertyChanged(sender, e);

                // Run any methods that calculate the 'A' values recall any user-defined force settings.
                BoltedTimberTimberCalculations c = calculations as BoltedTimberTimberCalculations;

                // Only these two property names trigger the recalculation; any other change gets
                // only the base handling and the Pre/Post bracket.
                if (e.PropertyName == "AddedReinforcementStrip" || e.PropertyName == "ElementExistingBoltedThickness")
                {
                    // The steps run in this order: A values, then N, then the default N, then the
                    // geometry defaults.
                    calculations.CalculateA(this);

                    // Force the basecalculations module to re-evaluate itself.
                    calculations.CalculateN(this);

                    // Force the basecalculations module to re-evaluate itself for area
                    c.SetDefaultValueN(this);

                    // This indexes entries 0 and 1 directly, so ConnectionGeometry must hold at
                    // least two geometries here.
                    ConnectionGeometry.SetDefaults(ConnectionGeometry[0], ConnectionGeometry[1]);
                }

                // Indicate the end of the event.
                PostEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, "");
            }
        }

        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ConnectionType_PropertyChanged(sender, e);
        }

        /// <summary>
        /// Adds no fields of its own, so the serialized state is exactly what the base class
        /// writes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
