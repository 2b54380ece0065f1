/*
 * Supplies the angled connection's data. It swaps in angle-aware general element information,
 * derives connector spacing and rotation from the element angle, and reruns force and geometry
 * calculations when that angle changes. The property-change handler wraps both the base handling
 * and the recalculation between paired pre- and post-event actions, each tagged as a
 * connector-location event.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using BIMCommonUtils;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    [Serializable]
    public class AngledData : ConnectionData
    {
        /// <summary>
        /// Yields null when calculations is not an AngledCalculations.
        /// </summary>
        protected AngledCalculations AngledCalculations => calculations as AngledCalculations;

        protected override void Initialize()
        {
            base.Initialize();

            // Replaces the general information set up by the base with the angled kind, which
            // GetConnectorLocationsData casts back to read ElementAngle.
            GeneralElementInformation = new AngledElementGeneral();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override ConnectorLocationsInputData GetConnectorLocationsData()
        {
            var connData = base.GetConnectorLocationsData();

            connData.DistanceBetweenColumnConnectors = ConnectionGeometry[0].A2.Value;
            var angle = GeneralElementInformation as AngledElementGeneral;
            // Math.Sin takes radians, so ElementAngle is used in radians, matching RotationInRad
            // below. Row spacing is A1 projected by the angle: A1 = 100 at π/6 gives 100 × 0.5 =
            // 50. Only the first geometry entry is read, so at least one must exist.
            connData.DistanceBetweenRowConnectors = ConnectionGeometry[0].A1.Value * Math.Sin(angle.ElementAngle);
            connData.RotationInRad = angle.ElementAngle;
            return connData;
        }

        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.SetConnectorLocation, "GeneralElementInformation_PropertyChanged-Angle");
            base.GeneralElementInformation_PropertyChanged(sender, e);
            // Only an angle change triggers recalculation, which runs after the base handler, with
            // forces computed before geometry.
            if (e.PropertyName == nameof(GeneralElementInformation.ElementAngle))
            {
                AngledCalculations.CalculateForces(this);
                AngledCalculations.CalculateGeometry(this);
            }
            PostEventAction(e.PropertyName, EventMethodName.SetConnectorLocation, "GeneralElementInformation_PropertyChanged-Angle");
        }
    }
}
