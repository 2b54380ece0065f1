/*
 * Holds the data for an angled timber-to-timber connection and keeps its dependent values in step.
 * Changes to force inputs trigger a force recalculation before the base handler runs. The parent
 * connection's type decides whether the second element is continuous or interrupted, and which
 * spacing checks apply. Editing one spacing of the first connector geometry recomputes its paired
 * spacing from element height and bolt count. The second geometry is rebuilt from the first
 * through the sine of the element angle. Serialization adds no fields beyond the base.
 */
using System;
using System.Runtime.Serialization;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;

using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using AngledTimberTimberConnectionModule.BusinessObjects.Containers.Defines;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.Enums;

using BaseConnectionModule;
using System.ComponentModel;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    [Serializable]
    public class AngledTimberTimberData : AngledData
    {
        #region Properties

        /// <summary>
        /// Virtual, so derived data classes can report another component type; this class reports
        /// SIMPLE.
        /// </summary>
        public virtual AngledTypeEnum GetComponentType() => AngledTypeEnum.SIMPLE;

        /// <summary>
        /// The `as` cast yields null when the inherited calculations object is of another type.
        /// </summary>
        protected AngledCalculations AngledCalculations => calculations as AngledCalculations;

        #endregion
        #region Constructors
        public AngledTimberTimberData( BaseConnection parentConnection ) : base( parentConnection )
        {

        }

        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
        }

        public AngledTimberTimberData( SerializationInfo info, StreamingContext context ) 
            : base( info, context )
        {
        }
        #endregion
        #region Events
        /// <summary>
        /// Reference type and angle changes always recalculate forces. Second-connected and
        /// diameter changes recalculate only when the second element is continuous. The base
        /// handler runs last in every case.
        /// </summary>
        protected override void _forces_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            string propertyName = e.PropertyName;

            if ( propertyName == InputAngledDefinitions.REFERENCE_FIRST_ELEMENT_TYPE || propertyName == InputAngledDefinitions.REFERENCE_ANGLE_TYPE )
            {
                AngledCalculations.CalculateForces( this );
            }
            else if ( propertyName == InputAngledDefinitions.REFERENCE_SECOND_CONNECTED || propertyName == InputAngledDefinitions.REFERENCE_Diameter )
            {
                AngledElementGeneral generalElement = GeneralElementInformation as AngledElementGeneral;

                if ( generalElement != null && generalElement.SecondElementType == ElementTypeEnum.CONTINUE )
                {
                    AngledCalculations.CalculateForces( this );
                }
            }

            base._forces_PropertyChanged( sender, e );
        }

        /// <summary>
        /// The continuous-connection check comes first. A circled continuous parent also turns off
        /// validation of the second geometry. A parent matching neither type leaves everything
        /// unchanged.
        /// </summary>
        protected virtual void SetSecondElementType()
        {
            AngledElementGeneral generalElement = GeneralElementInformation as AngledElementGeneral;

            if ( this.ParentConnection is AngledContinousConnection )
            {
                generalElement.SecondElementType = ElementTypeEnum.CONTINUE;
                ConnectionGeometry[ 0 ].ValidateA3 = true;

                if ( this.ParentConnection is AngledCircledConnection )
                {
                    ConnectionGeometry[ 1 ].Validate = false;
                }
            }
            else if ( this.ParentConnection is AngledConnection )
            {
                generalElement.SecondElementType = ElementTypeEnum.INTERRUPTED;
                ConnectionGeometry[ 0 ].ValidateA3 = false;
            }
        }

        protected override void ConnectionGeometry_GeometryConditionsChanged( object sender, string propertyName )
        {
            base.ConnectionGeometry_GeometryConditionsChanged( sender, propertyName );
        }

        /// <summary>
        /// Each spacing is paired with an edge spacing so that the row fills the element depth:
        /// H1/sin(angle) = k2·A1 + 2·A3 and H0 = k3·A2 + 2·A4. Math.Sin works in radians, so
        /// ElementAngle is taken in radians.
        /// </summary>
        protected override void SynchronizeMasterGeometry( ConnectorGeometry sender, string propertyName )
        {
            ConnectorGeometry geometry = ConnectionGeometry[ 0 ];   //  First connection (right connection)
            AngledElementGeneral generalElement = GeneralElementInformation as AngledElementGeneral;

            if ( propertyName == nameof( ConnectorGeometry.A1 ) )
            {
                // Clamping to 1 keeps a single bolt (N2 = 1, so k2 = 0) from dropping the A1 term
                // here and from dividing by zero at the A3 step. For example, H1 = 200, a right
                // angle, N2 = 3 (so k2 = 2) and A1 = 60 give A3 = (200 − 120) / 2 = 40.
                double k2 = ( ( Range ) ConnectionGeneral.N2 ).Value - 1;    //  Number of bolts - 1

                if ( k2 < 1 )
                {
                    k2 = 1;
                }

                geometry.A3.Value = ( Elements[ 1 ].H / Math.Sin( generalElement.ElementAngle ) - k2 * geometry.A1.Value ) / 2;
            }

            if ( propertyName == nameof( ConnectorGeometry.A2 ) )
            {
                double k3 = ( ( Range ) ConnectionGeneral.N1 ).Value - 1;    //  Number of bolts - 1

                if ( k3 < 1 )
                {
                    k3 = 1;
                }

                geometry.A4.Value = ( Elements[ 0 ].H - k3 * geometry.A2.Value ) / 2;
            }

            if ( propertyName == nameof( ConnectorGeometry.A3 ) )
            {
                double k2 = ( ( Range ) ConnectionGeneral.N2 ).Value - 1;    //  Number of bolts - 1

                if ( k2 < 1 )
                {
                    k2 = 1;
                }

                geometry.A1.Value = ( Elements[ 1 ].H / Math.Sin( generalElement.ElementAngle ) - 2 * geometry.A3.Value ) / k2;
            }

            if ( propertyName == nameof( ConnectorGeometry.A4 ) )
            {
                // With N1 = 1 the clamp makes k3 = 1, so H0 = 160 and A4 = 50 give A2 = 60 instead
                // of a division by zero.
                double k3 = ( ( Range ) ConnectionGeneral.N1 ).Value - 1;    //  Number of bolts - 1

                if ( k3 < 1 )
                {
                    k3 = 1;
                }

                geometry.A2.Value = ( Elements[ 0 ].H - 2 * geometry.A4.Value ) / k3;
            }
        }

        /// <summary>
        /// Ignores sender and propertyName and rewrites all four spacings of the second geometry.
        /// The first geometry's spacings are swapped and projected by the angle's sine. For
        /// example, sin = 0.5, geo_1.A2 = 40 and geo_1.A1 = 60 give geo_2.A1 = 80 and geo_2.A2 =
        /// 30.
        /// </summary>
        protected override void SynchronizeGeometryWithOtherGeometryTabs( ConnectorGeometry sender, string propertyName )
        {
            ConnectorGeometry geo_1 = ConnectionGeometry[ 0 ];   //  First connection (right connection)

            ConnectorGeometry geo_2 = ConnectionGeometry[ 1 ];   //  Second connection (left connection)

            AngledElementGeneral generalElement = GeneralElementInformation as AngledElementGeneral;

            geo_2.A1.Value = geo_1.A2.Value / Math.Sin( generalElement.ElementAngle );
            geo_2.A2.Value = geo_1.A1.Value * Math.Sin( generalElement.ElementAngle );
            geo_2.A3.Value = geo_1.A4.Value / Math.Sin( generalElement.ElementAngle );
            geo_2.A4.Value = geo_1.A3.Value * Math.Sin( generalElement.ElementAngle );
        }
        #endregion
    }
}
