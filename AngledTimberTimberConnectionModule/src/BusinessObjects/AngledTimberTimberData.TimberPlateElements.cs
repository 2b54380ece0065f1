/*
 * Specializes the angled connection data for a timber-to-timber connection. When force-related
 * properties change it recalculates forces through the shared calculations object. It also keeps
 * connector spacing and edge-distance values consistent. SynchronizeMasterGeometry derives an edge
 * distance from a spacing, or a spacing from an edge distance, on the first geometry tab using
 * member heights and the element angle. SynchronizeGeometryWithOtherGeometryTabs then projects the
 * first tab's values onto the second. SetSecondElementType chooses timber or plate for the second
 * element from the parent connection's concrete type.
 */
using BaseConnectionModule;
using BaseConnectionModule.Enums;
using System;
using System.ComponentModel;
using BaseConnectionModule.BusinessObjects;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using AngledTimberTimberConnectionModule;
using AngledTimberTimberConnectionModule.Enums;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
	[Serializable]
	public class AngledTimberTimberData : AngledData
	{ 
		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AngledTypeEnum GetComponentType()
        {
			// Virtual, so derived data classes can report another component type.
			return AngledTypeEnum.SIMPLE;
        }

		/// <summary>
		/// Calculations Business Object
		/// </summary>
		protected AngledCalculations AngledCalculations
		{
			// Yields null when the stored calculations object is not an AngledCalculations.
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return calculations as AngledCalculations; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public AngledTimberTimberData(BaseConnection parentConnection) : base(parentConnection)
		{
		}

		/// <summary>
		/// Get Object Data method implementation
		/// </summary>
		/// <param name="info">SerializationInfo object</param>
		/// <param name="context">StreamingContext object</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// No fields beyond the base class's are written.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Deserialization Constructor
		/// </summary>
		/// <param name="info">SerializationInfo object</param>
		/// <param name="context">StreamingContext object</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
public AngledTimberTimberData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// On forces property changed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Forces are recalculated here before the base handler runs, which happens for every
			// property name.
			switch (e.PropertyName)
			{
				case "SecondElementType":
				case "ParallelFastenersPerimeterToSideBeam":
					this.AngledCalculations.CalculateForces(this);
					break;
				// B3 and ET2 only affect forces when the second element is timber.
				case "B3":
				case "ET2":
					var child = this.GeneralElementInformation as AngledElementGeneral;
					if (child != null && child.SecondElementType == ElementTypeEnum.TIMBER)
					{
						this.AngledCalculations.CalculateForces(this);
					}
					break;
			}

			base._forces_PropertyChanged(sender, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
protected virtual void SetSecondElementType( )
		{
			var child = this.GeneralElementInformation as AngledElementGeneral;
			// Continuous parents are tested first, so a parent matching both types takes the
			// timber branch. If the parent matches neither type, nothing is changed.
			if (this.ParentConnection is AngledContinousConnection)
			{
				child.SecondElementType = ElementTypeEnum.TIMBER;
				this.ConnectionGeometry[0].ValidateA3 = true;
				// Only reached when the parent is also a continuous connection; the second
				// geometry tab is then excluded from validation.
				if (this.ParentConnection is AngledCircledConnection)
				{
					this.ConnectionGeometry[1].Validate = false;
				}
			}
			else if (this.ParentConnection is AngledConnection)
			{
				child.SecondElementType = ElementTypeEnum.PLATE;
				this.ConnectionGeometry[0].ValidateA3 = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
		{
			base.ConnectionGeometry_GeometryConditionsChanged(sender, propertyName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
protected override void SynchronizeMasterGeometry( ConnectorGeometry sender, string propertyName )
		{
			var geometry = this.ConnectionGeometry[0];
			var eO = this.GeneralElementInformation as AngledElementGeneral;

			switch ( propertyName )
			{
				case "N2":
					// The gap count is N2 minus one, clamped to at least one. Math.Sin takes
					// radians, so ElementAngle is in radians. Example: H=200, sine 1, N2=4, A1=40
					// gives 3 gaps and A3=(200-120)/2=40.
					var rows = this.ConnectionGeneral.N2.Value - 1.0;
					if ( rows < 1.0 )
					{
						rows = 1.0;
					}
					geometry.A3.Value = ( this.Elements[ 1 ].H / System.Math.Sin( eO.ElementAngle ) - rows * geometry.A1.Value ) / 2.0;
					break;
				case "N1":
					var columns = this.ConnectionGeneral.N1.Value - 1.0;
					if ( columns < 1.0 )
					{
						columns = 1.0;
					}
					// Centres the fastener columns across the first member's height, with equal
					// edge distances on both sides.
					geometry.A4.Value = ( this.Elements[ 0 ].H - columns * geometry.A2.Value ) / 2.0;
					break;
				case "B3":
					var rows2 = this.ConnectionGeneral.N2.Value - 1.0;
					if ( rows2 < 1.0 )
					{
						rows2 = 1.0;
					}
					// Inverse of the N2 case. With H=200, sine 1, N2=4, A3=40, A1=(200-80)/3=40.
					geometry.A1.Value = ( this.Elements[ 1 ].H / System.Math.Sin( eO.ElementAngle ) - 2.0 * geometry.A3.Value ) / rows2;
					break;
				case "B4":
					var columns2 = this.ConnectionGeneral.N1.Value - 1.0;
					if ( columns2 < 1.0 )
					{
						columns2 = 1.0;
					}
					geometry.A2.Value = ( this.Elements[ 0 ].H - 2.0 * geometry.A4.Value ) / columns2;
					break;
				default: break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
protected override void SynchronizeGeometryWithOtherGeometryTabs( ConnectorGeometry sender, string propertyName )
		{
			var geometry1 = this.ConnectionGeometry[ 0 ];
			var geometry2 = this.ConnectionGeometry[ 1 ];
			var element = this.GeneralElementInformation as AngledElementGeneral;

			// Sender and property name are ignored; all four values are recomputed with directions
			// swapped. Example at π/6 (sine 0.5): A2=40 on the first tab gives A1=80 on the
			// second, and A1=40 gives A2=20.
			geometry2.A1.Value = geometry1.A2.Value / System.Math.Sin( element.ElementAngle );
			geometry2.A2.Value = geometry1.A1.Value * System.Math.Sin( element.ElementAngle );
			geometry2.A3.Value = geometry1.A4.Value / System.Math.Sin( element.ElementAngle );
			geometry2.A4.Value = geometry1.A3.Value * System.Math.Sin( element.ElementAngle );
		}
	}
}
