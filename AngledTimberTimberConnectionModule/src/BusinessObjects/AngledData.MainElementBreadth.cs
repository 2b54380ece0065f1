/*
 * Holds the data for an angled timber connection. After base setup it swaps in an angled
 * general-element object. It derives connector spacing and rotation from that object's element
 * angle. When the breadth or the angle changes, it reruns force and geometry calculations.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using BIMCommonUtils;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    [Serializable]
    public class AngledData : ConnectionData
    {
        protected AngledCalculations AngledCalculations
        {
            // The as cast gives null instead of throwing when calculations holds some other type.
            get { return calculations as AngledCalculations; }
        }

        protected override void Initialize()
        {
            base.Initialize();
            // This runs after base.Initialize, so the angled object replaces whatever the base
            // assigned. GetConnectorLocationsData casts back to AngledElementGeneral and depends
            // on that.
            GeneralElementInformation = new AngledElementGeneral();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override ConnectorLocationsInputData GetConnectorLocationsData()
        {
            ConnectorLocationsInputData clid = base.GetConnectorLocationsData();

            var ged = GeneralElementInformation as AngledElementGeneral;
            clid.DistanceBetweenColumnConnectors = ConnectionGeometry[0].A2.Value;
            // Only the first geometry entry is read, and the row spacing is projected by the sine
            // of the angle in radians. For example, A1 = 100 and angle = π/6 give 100 × 0.5 = 50,
            // while A2 passes through unchanged.
            clid.DistanceBetweenRowConnectors = ConnectionGeometry[0].A1.Value * Math.Sin(ged.ElementAngle);
            clid.RotationInRad = ged.ElementAngle;

            return clid;
        }

        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, CommonStrings.MethodName);
            base.GeneralElementInformation_PropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                // Only a change of main element breadth or element angle triggers forces and geometry
                // recalculation here. Other properties get only the base handling.
                case (CommonStrings.MainElementBreadth):
                case (nameof(AngledElementGeneral.ElementAngle)):
                    {
                        // This runs after the base handler, so forces and then geometry are
                        // recomputed from already-updated state.
                        AngledCalculations.CalculateForces(this);
                        AngledCalculations.CalculateGeometry(this);
                        break;
                    }
            }
            PostEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, CommonStrings.Null3);
        }
    }
}
