/*
 * Extends the three-element truss proxy with a third angle and a fourth length, both kept on the
 * wrapped list of angled element generals. Alpha3 and ld3 read and write the third general. ld4
 * reads from the first general but writes to every general. Default angles are spread over three
 * generals, and report parameters append ld4 and Alpha3 after the base values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using System.Runtime.Serialization;

namespace TrussConnectionModule.BusinessObjects.Elements
{
	[Serializable]
	public class FourElementTrussElementGeneralProxy : ThreeElementTrussElementGeneralProxy
	{
		#region Constructors

		public FourElementTrussElementGeneralProxy( List<AngledElementGeneral> generals )
			: base( generals )
		{
			// Runs only after the base constructor has taken the list; fewer than three generals
			// throws, since the properties index the third.
			if( generals.Count < 3 )
				throw new ArgumentException( "Number of Generals must be greater than 2" );
		}

		public override void GetObjectData( SerializationInfo info , StreamingContext context )
		{
			base.GetObjectData( info , context );
		}

		public FourElementTrussElementGeneralProxy( SerializationInfo info , StreamingContext context ) :
			base( info , context )
		{
		}

		#endregion

		#region Properties

		public double Alpha3
		{
			get
			{
				return _generals[2].ElementAngle;
			}
			set
			{
				_generals[2].ElementAngle = value;
				this.NotifyPropertyChanged( "Alpha3" );
			}
		}
		public override double ld3
		{
			get
			{
				return _generals[2].ld1;
			}
			set
			{
				_generals[2].ld1 = value;
				this.NotifyPropertyChanged( "ld3" );
			}
		}
		public double ld4
		{
			get
			{
				return _generals[0].ld2;
			}
			set
			{
				// Written to each general so the getter, which reads only the first, stays
				// consistent.
				foreach( AngledElementGeneral e in _generals )
				{
					e.ld2 = value;
				}
				this.NotifyPropertyChanged( "ld4" );
			}
		}

		#endregion

		#region Methods

		protected override void SetDefaultAngles()
		{
			// Radians: 135°, 90° and 45° respectively.
			_generals[0].ElementAngle = 3 * Math.PI / 4;
			_generals[1].ElementAngle = Math.PI / 2;
			_generals[2].ElementAngle = Math.PI / 4;
		}

		public override void PrepareReportParameters( IParserParameters parser , string paramer )
		{
			base.PrepareReportParameters( parser , paramer );

			parser[ "ld4" ] = UnitsHelper.GetDisplay( ld4 , S.ElementSectionUnit );
			parser[ "Alpha3" ] = UnitsHelper.GetDisplay( Alpha3 , S.AngleUnit );
		}

		#endregion
	}
}
