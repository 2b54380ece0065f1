using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Enums;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule.Enums;
using System.Runtime.Serialization;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    /// <summary>
    /// Represents an angled-timber-timber connection, handling parameters, geometry, and calculations.
    /// </summary>
    [Serializable]
    public class AngledTimberTimberData : AngledData
    {
        /// <summary>
        /// Gets the type of the angled component, specifically 'SIMPLE'.
        /// </summary>
        /// <returns>AngledType enum indicating the component type.</returns>
        public virtual AngledTypeEnum GetComponentType()
        {

            return AngledTypeEnum.SIMPLE;
        }

        /// <summary>
        /// Gets the angled calculations associated with the connection.
        /// </summary>
        protected AngledCalculations AngledCalculations => calculations as AngledCalculations;

        /// <summary>
        /// Initializes a new instance of the AngledTimberTimberData class.
        /// </summary>
        /// <param name="parentConnection">The parent connection of the Data class.</param>
        public AngledTimberTimberData(BaseConnection parentConnection)
            : base(parentConnection)
        {
        }

    
        /// <inheritdoc />
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Initializes a new instance of the AngledTimberTimberData class during serialization.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public AngledTimberTimberData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Handles changes in forces to update calculations.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments containing property change info.</param>
        protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var str = e.PropertyName;
            if (str != null)
            {
                if (str == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(130) || str == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(146))
                {
                    AngledCalculations.CalculateForces(this);
                }
                else if (str == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(164) || str == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(182))
                {
                    AngledElementGeneral angledElementGeneral = GeneralElementInformation as AngledElementGeneral;
                    // A change to these two properties affects the forces only when the second
                    // member is inclined; for a vertical member no recalculation is made.
                    if (angledElementGeneral != null && angledElementGeneral.SecondElementType == ElementTypeEnum.INCLINED)
                        AngledCalculations.CalculateForces(this);
                }
            }
            // The base handler runs after the local recalculation, so it sees forces that are
            // already updated.
            base._forces_PropertyChanged(sender, e);
        }

        /// <summary>
        /// Sets the secondary element type parameter based on the connection type.
        /// </summary>
        protected virtual void SetSecondElementType()
        {
            // The result is used without a null check, so GeneralElementInformation must be an
            // AngledElementGeneral whenever the connection kind matches.
            AngledElementGeneral angledElementGeneral = GeneralElementInformation as AngledElementGeneral;
            // AngledContinousConnection is tested before AngledConnection. If
            // AngledContinousConnection derives from AngledConnection, swapping the order would
            // classify continuous joints as vertical.
            if (ParentConnection is AngledContinousConnection)
            {
                angledElementGeneral.SecondElementType = ElementTypeEnum.INCLINED;
                // The A3 edge check applies only when the second member is inclined; it is turned
                // off for the vertical case below.
                ConnectionGeometry[0].ValidateA3 = true;
                if (ParentConnection is AngledCircledConnection)
                    ConnectionGeometry[1].Validate = false;
            }
            else if (ParentConnection is AngledConnection)
            {
                angledElementGeneral.SecondElementType = ElementTypeEnum.VERTICAL;
                ConnectionGeometry[0].ValidateA3 = false;
            }
        }

        /// <summary>
        /// Handles actions to perform when geometry conditions are changed.
        /// </summary>
        /// <param name="sender">Connector geometry of the event.</param>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
            base.ConnectionGeometry_GeometryConditionsChanged(sender, propertyName);
        }

        /// <summary>
        /// Synchronizes the dimensions of the first connector geometry after one of them changed.
        /// <para> The counterpart of the changed dimension is recalculated from the element heights, the element angle and the connector counts. </para> 
        /// </summary>
        /// <param name="sender">Connector geometry of the event.</param>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected override void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
        {
            ConnectorGeometry connectorGeometry = ConnectionGeometry[0];
            AngledElementGeneral angledElementGeneral = GeneralElementInformation as AngledElementGeneral;
            double secondAngledOffset, inflateOffset, injectSides, angleOffset;

            // Each branch recomputes only the counterpart of the dimension that changed. Writing
            // the changed value back here would likely raise this event again and loop.
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(202))
            {
                secondAngledOffset = ConnectionGeneral.N2.Value - 1.0;
                // The multiplier is floored at 0 so a single connector (N2 = 1) subtracts no pitch
                // and a count below 1 does not subtract a negative amount.
                if (secondAngledOffset < 0.0)
                    secondAngledOffset = 0.0;
                // Distance across the second member along the first member's axis is H /
                // sin(angle); it holds (count - 1) pitches A1 plus two edge distances A3, so A3 =
                // (H / sin - (N2 - 1) * A1) / 2. Example: H = 200, angle = 90°, N2 = 3, A1 = 60
                // gives A3 = (200 - 120) / 2 = 40. An angle of zero or 180° makes sin zero and the
                // result infinite.
                connectorGeometry.A3.Value = (Elements[1].H / Math.Sin(angledElementGeneral.ElementAngle) - secondAngledOffset * connectorGeometry.A1.Value) / 2.0;
            }

            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(210))
            {
                inflateOffset = ConnectionGeneral.N1.Value - 1.0;
                if (inflateOffset < 0.0)
                    inflateOffset = 0.0;
                // The first member is not cut at an angle, so its full height H holds (N1 - 1)
                // pitches A2 plus two edge distances A4. Example: H = 240, N1 = 4, A2 = 60 gives
                // A4 = (240 - 180) / 2 = 30.
                connectorGeometry.A4.Value = (Elements[0].H - inflateOffset * connectorGeometry.A2.Value) / 2.0;
            }

            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(218))
            {
                injectSides = ConnectionGeneral.N2.Value - 1.0;
                if (injectSides < 1.0)
                    injectSides = 1.0;
                // Inverse of the A3 rule: A1 = (H / sin(angle) - 2 * A3) / (N2 - 1). The floor at
                // 1 above also keeps this from dividing by zero when N2 is 1. Example: H = 200,
                // angle = 90°, A3 = 40, N2 = 3 gives A1 = 60.
                connectorGeometry.A1.Value = (Elements[1].H / Math.Sin(angledElementGeneral.ElementAngle) - 2.0 * connectorGeometry.A3.Value) / injectSides;
            }

            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(226))
            {
                angleOffset = ConnectionGeneral.N1.Value - 1.0;
                if (angleOffset < 1.0)
                    angleOffset = 1.0;
                // Inverse of the A4 rule, with the divisor floored at 1 so N1 = 1 does not divide
                // by zero. Example: H = 240, A4 = 30, N1 = 4 gives A2 = 60.
                connectorGeometry.A2.Value = (Elements[0].H - 2.0 * connectorGeometry.A4.Value) / angleOffset;
            }
        }

        /// <summary>
        /// Synchronizes geometry with other geometry tabs by mirroring the first connector geometry onto the second one.
        /// <para> A1 and A3 of the second connector are derived from A2 and A4 of the first one divided by the sine of the element angle.</para> 
        /// <para> A2 and A4 of the second connector are derived from A1 and A3 of the first one multiplied by the sine of the element angle.</para> 
        /// </summary>
        /// <param name="sender">Connector Geometry of the event.</param>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            ConnectorGeometry leftConnectorGeometry = ConnectionGeometry[0];
            ConnectorGeometry rightConnectorGeometry = ConnectionGeometry[1];
            AngledElementGeneral angledElementGeneral = GeneralElementInformation as AngledElementGeneral;

            // The second tab sees the joint from the other member, so the roles swap: spacing
            // across the first member becomes spacing along the second, stretched by 1 /
            // sin(angle). At 90° both sides hold the same numbers. At 30°, A2 = 60 gives A1 = 120.
            rightConnectorGeometry.A1.Value = leftConnectorGeometry.A2.Value / Math.Sin(angledElementGeneral.ElementAngle);
            // This is the reverse projection, scaled by sin(angle), so mirroring the result back
            // returns the original value.
            rightConnectorGeometry.A2.Value = leftConnectorGeometry.A1.Value * Math.Sin(angledElementGeneral.ElementAngle);
            rightConnectorGeometry.A3.Value = leftConnectorGeometry.A4.Value / Math.Sin(angledElementGeneral.ElementAngle);
            rightConnectorGeometry.A4.Value = leftConnectorGeometry.A3.Value * Math.Sin(angledElementGeneral.ElementAngle);
        }
    }
}
