/*
 * Feeds a two-bar angled joint viewer by binding its dependency properties to a connection's data.
 * When the data context changes, DataContextChanged first lets the base class react, then binds
 * the join and verification table cells to the parent connection and its results. Only for
 * AngledData does it go on to OverrideDataContextChanged. That step binds the rotation, the sizes
 * and screw-row counts of the first two elements, the fastener data and dimension lines that the
 * viewer's own switches allow, the second element's continuity and the minimum-area Z location.
 * Every binding goes through the inherited bindingProperty helper.
 */
namespace BoltedConnectionModule.Controls.Viewers.Logic
{
	using BaseConnectionModule;
	using BaseConnectionModule.BusinessObjects;
	using BaseConnectionModule.BusinessObjects.Connectors;
	using BaseConnectionModule.BusinessObjects.Elements;
	using BaseConnectionModule.BusinessObjects.Results;
	using BaseConnectionModule.Converters;
	using BaseConnectionModule.Enums;
	using static BaseConnectionModule.ViewerElements.Entity;
	using BoltedConnectionModule.BusinessObjects;
	using BoltedConnectionModule.Controls.Viewers;
	using System.Windows.Media;
	
	public class ViewerLogicAngle2Bar : ViewerLogic
	{
		#region Constructor
			
		public ViewerLogicAngle2Bar(BaseViewer control) : base(control)
		{	
		}
		
		#endregion
		
		#region Methods
		
		public override void DataContextChanged(ConnectionData data)
		{
			// The base call runs first, so its handling of the new data comes before any binding
			// made here.
			base.DataContextChanged(data);
			
			var dataContext = data;
			
			// A null context gets no table, geometry or result bindings; only the base call has
			// run.
			if (dataContext != null)
			{
				//
				// Base
				//
				
				this.bindingProperty((ElementGeneral)dataContext.ParentConnection.Data.GeneralElementInformation, new BoltedConnectionShapeConverter(), BaseViewer.TableJoinHeaderProperty, ".Data.;GeneralElementInformation;ElementGeneral.Name;");
				this.bindingProperty(dataContext.ParentConnection, null, BaseViewer.TableJoinCell01Property, ".Data.;AxisX_;BaseConnection.Title;");
				this.bindingProperty(dataContext.ParentConnection, new NormEnumElementConverter(), BaseViewer.TableJoinCell11Property, ".;BaseConnection;BaseConnection.IsContinuousE2;");
				
				// One converter instance is shared by both verification cells below.
				var resultConverter = new ConnectionResultConverter();
				
				this.bindingProperty(dataContext.Results, null, BaseViewer.TableVerificationHeaderProperty, ".;AxisX_;GeneralResults.Information;");
				this.bindingProperty(dataContext.Results, null, BaseViewer.TableVerificationHeaderImageProperty, ".;AxisX_;GeneralResults.ShapeType;");
				this.bindingProperty(dataContext.Results, resultConverter, BaseViewer.TableVerificationCell01Property, ".;AxisX_;GeneralResults.ControlResult;");
				this.bindingProperty(dataContext.Results, resultConverter, BaseViewer.TableVerificationCell11Property, ".;AxisX_;GeneralResults.ControlBoltProperties;");
				
				// Other ConnectionData types stop here with only the table cells bound, so
				// geometry, connectors and results appear only for AngledData.
				if (dataContext is AngledTimberTimberConnectionModule.BusinessObjects.AngledData)
				{
					OverrideDataContextChanged((AngledTimberTimberConnectionModule.BusinessObjects.AngledData) data);
				}
			}
		}
		
		/// <summary>
		/// NoInlining keeps the JIT from inlining this method into DataContextChanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void OverrideDataContextChanged(ConnectionData dataContext)
		{
			if (dataContext == null)
			{
				return;
			}
			
			// A null GeneralElementInformation or any type that is not StraightElementGeneral
			// returns here, which leaves the geometry, connector and result properties unbound.
			if (!(dataContext.GeneralElementInformation is BaseConnectionModule.BusinessObjects.Elements.StraightElementGeneral))
			{
				return;
			}
			
			//
			// Geometry
			//
			
			this.bindingProperty((BaseConnectionModule.BusinessObjects.Elements.ElementGeneral)dataContext.GeneralElementInformation, null, 
				Angle2JoinViewer.RotationInRadProperty,
				".Data.;GeneralElementInformation;ElementGeneral.Angle;");
			
			//
			// E1
			//
			
			this.bindingProperty(dataContext.Elements[0], null,	Base2JoinViewer.E1HeightProperty, ".Data.;Elements.0;Element.H;");
			// Elements is indexed at 0 and 1, so the data must hold at least two elements; the
			// first fills the E1 properties and the second the E2 ones.
			this.bindingProperty(dataContext.Elements[0], null,	Base2JoinViewer.E1ThicknessProperty, ".Data.;Elements.0;Element.T;");
			this.bindingProperty(dataContext.Elements[0], null,	Base2JoinViewer.E1AmountProperty, ".Data.;Elements.0;Element.NumberOfScrewRows;");
			
			//
			// E2
			//
			
			this.bindingProperty(dataContext.Elements[1], null,	Base2JoinViewer.E2HeightProperty   , ".Data.;Elements.1;Element.H;");
			this.bindingProperty(dataContext.Elements[1], null,	Base2JoinViewer.E2ThicknessProperty, ".Data.;Elements.1;Element.T;");
			this.bindingProperty(dataContext.Elements[1], null,	Base2JoinViewer.E2AmountProperty   , ".Data.;Elements.1;Element.NumberOfScrewRows;");
			
			// The inherited _viewerControl must be a Base2JoinViewer, or this cast throws
			// InvalidCastException before any connector or dimension binding.
			var viewer = (Base2JoinViewer)_viewerControl;
			
			// Without connectors drawn the fastener diameter, locations and length are left unbound.
			if (viewer.DrawConnector != DrawConnectorEnum.None)
			{
				this.bindingProperty(dataContext.ConnectionType, null, BaseViewer.BoltDiameterProperty, ".;ConnectionType.ConnectionTypeIDWithDimension;");
				this.bindingProperty(dataContext.ConnectionType, null, BaseViewer.LocationsProperty, ".;ConnectionType.Locations;");
				this.bindingProperty(dataContext.ConnectionType, null, BaseViewer.BoltLengthProperty, "");
			}
			
			// Dimension lines are bound only when the viewer is set to show them.
			if (viewer.VisibleDimensionForConnectors)
			{
				//
				// A
				//
				
				var connectionGeometry = dataContext.ConnectionGeometry;
				
				// The A dimensions need two non-null geometry entries. With a one-entry list g1 is
				// null and none of the eight are bound. With two non-null entries, A11 to A41 are
				// bound to the first entry and A12 to A42 to the second.
				if (connectionGeometry != null && connectionGeometry.Count > 0)
				{
					var g0 = connectionGeometry[0];
					var g1 = connectionGeometry.Count > 1 ? connectionGeometry[1] : null;
					
					if (g0 != null && g1 != null)
					{
						this.bindingProperty(g0, null,
											 Base2JoinViewer.A11Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Inner11;");
						this.bindingProperty(g0, null,
											 Base2JoinViewer.A21Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Outer11;");
						this.bindingProperty(g0, null,
											 Base2JoinViewer.A31Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Inner31;");
						this.bindingProperty(g0, null,
											 Base2JoinViewer.A41Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Outer31;");
						
						this.bindingProperty(g1, null,
											 Base2JoinViewer.A12Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Inner12;");
						this.bindingProperty(g1, null,
											 Base2JoinViewer.A22Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Outer12;");
						this.bindingProperty(g1, null,
											 Base2JoinViewer.A32Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Inner32;");
						this.bindingProperty(g1, null,
											 Base2JoinViewer.A42Property,
											 ".Data.;ConnectionGeometry.0;ConnectorGeometry.Outer32;");
					}
				}
			}
			
			// Straight element information that is not AngledElementGeneral leaves IsContinuousE2
			// unbound.
			if (dataContext.GeneralElementInformation is AngledTimberTimberConnectionModule.BusinessObjects.Elements.AngledElementGeneral)
			{
				// The converter turns the second element's type into the continuity flag.
				this.bindingProperty((AngledTimberTimberConnectionModule.BusinessObjects.Elements.AngledElementGeneral)dataContext.GeneralElementInformation, new ElementTypeEnumConverter(),
					Angle2JoinViewer.IsContinuousE2Property,
					"SecondElementType");
			}
			
			// TimberTimberResults supply the minimum-area Z location directly. Any other non-null
			// results must be ObsoleteResults, or the cast below throws InvalidCastException. Null
			// results leave the property unbound.
			if (dataContext.ConnectionResults is BoltedConnectionModule.BusinessObjects.TimberTimberResults)
			{
				this.bindingProperty((BoltedConnectionModule.BusinessObjects.TimberTimberResults)dataContext.ConnectionResults, null,
					Base2JoinViewer.MinimumAreaLocationZProperty,
					".Data.;ConnectionResults;TimberTimberResults.MinimumAreaLocationZ;");
			}
			else if (dataContext.ConnectionResults != null)
			{
				this.bindingProperty((BaseConnectionModule.BusinessObjects.ObsoleteResults)dataContext.ConnectionResults, null, Base2JoinViewer.MinimumAreaLocationZProperty, ".Data.;ConnectionResults;ObsoleteResults.MinimumAreaLocationZ;");
			}
		}
		
		#endregion
	}
}
