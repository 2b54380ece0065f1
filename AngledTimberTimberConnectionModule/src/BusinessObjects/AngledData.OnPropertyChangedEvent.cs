/*
 * Extends the shared connection data with an element angle. It installs angled element
 * information, takes connector spacing and rotation from the first geometry entry and that angle,
 * and recalculates forces and then geometry whenever the angle changes. The base handler runs
 * between PreEventAction and PostEventAction.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseConnectionModule;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    [Serializable()]
    public class AngledData : BaseConnectionModule.BusinessObjects.ConnectionData
    {
        /// <summary>
        /// Yields null unless calculations is an AngledCalculations instance.
        /// </summary>
        protected AngledCalculations AngledCalculations => calculations as AngledCalculations;
        protected override void Initialize()
        {
            base.Initialize();
            // Installs angled element information, so the cast below and the ElementAngle events
            // work on the angled type.
            GeneralElementInformation = new Elements.AngledElementGeneral();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        public override ConnectorLocationsInputData GetConnectorLocationsData()
        {
            var connectorLocation = (ConnectorLocationsInputData)base.GetConnectorLocationsData();
            var elementGeneral = GeneralElementInformation as Elements.AngledElementGeneral;

            connectorLocation.DistanceBetweenColumnConnectors = ConnectionGeometry[0].A2.Value;
            // Row spacing is A1 scaled by the sine of the angle in radians. For example, A1 = 100
            // at π/6 gives 50.
            connectorLocation.DistanceBetweenRowConnectors = ConnectionGeometry[0].A1.Value * Math.Sin(elementGeneral.ElementAngle);
            connectorLocation.RotationInRad = elementGeneral.ElementAngle;

            return connectorLocation;
        }
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.OnPropertyChanged);

            base.GeneralElementInformation_PropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case "ElementAngle":
                    // Forces are computed before geometry. Other property names only reach the
                    // base handler.
                    AngledCalculations.CalculateForces(this);
                    AngledCalculations.CalculateGeometry(this);
                    break;
            }

            PostEventAction(e.PropertyName, EventMethodName.OnPropertyChanged);
        }
    }
}
