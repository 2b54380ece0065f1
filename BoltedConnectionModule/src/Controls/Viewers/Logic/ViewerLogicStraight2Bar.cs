/*
 * Binds the dependency properties of a two-element straight joint viewer to parts of a
 * ConnectionData whenever the data context changes. DataContextChanged runs the base handling and
 * stops on null data. It then binds the table cells to the parent connection and results, and
 * passes control to BindConnectorProperties for the drawing values. That method binds element
 * sizes every time. It binds connector values only when connectors are drawn, and plate dimensions
 * only when connector dimensions are visible and a plate geometry comes first. The static helpers
 * cast their object argument and read one property each.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;

using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using static BaseConnectionModule.ViewerElements.Entity;
using BaseConnectionModule.Converters;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;



namespace BoltedConnectionModule.Controls.Viewers.Logic
{
    /// <summary>
    /// ViewerLogicStraight2Bar viewer için uygulama mantığını içerir.Data aktarımı, grafik çiziminin yapılması ve değişikliklerin yapılması gibi işlemler
    /// bu katmanda gerçekleştirilir
    /// </summary>
    public class ViewerLogicStraight2Bar : ViewerLogic
    {
		/// 
		/// <summary>
		/// Constructver for Straight 2 Viewer Logic
		/// 
		/// </summary>
		public ViewerLogicStraight2Bar(Straight2JoinViewer viewer)
			: base(viewer)
		{}
		/// <summary>
		/// <para>En üst katmandaki dataContext her değiştiğinde KonnectionData referansındaki verilerin ilgili bağlantıların özelliklerine aktarılmasını sağlar.</para>
		/// <para> Farklı arayüz elemanları (label vs.)  ayrı ayrı bağlantı özelliklerine bağlanmak durumunda değillerdir.</para>
		/// </summary>
		public override void DataContextChanged(ConnectionData data)
		{
			// Base handling runs before the null check, so the base class sees a null context as
			// well.
			base.DataContextChanged(data);
			ConnectionData connectionData = data;
			if (connectionData == null)
			{
				return;
			}
			this.bindingProperty<BaseConnection>((BaseConnection)GetParentConnection(connectionData), null, BaseViewer.TableJoinCell01Property, "");
			NormEnumElementConverter normEnumConverter = new NormEnumElementConverter();
			// Both join cells bind to the same parent connection, and cell 11 shows it through
			// NormEnumElementConverter.
			this.bindingProperty<BaseConnection>((BaseConnection)GetParentConnection(connectionData), normEnumConverter, BaseViewer.TableJoinCell11Property, "");
			ConnectionResultConverter resultConverter = new ConnectionResultConverter();
			// The header and header image bind to the results without a converter, while the two
			// verification cells share one ConnectionResultConverter instance.
			this.bindingProperty<GeneralResults>((GeneralResults)GetResults(connectionData), null, BaseViewer.TableVerificationHeaderProperty, "");
			this.bindingProperty<GeneralResults>(connectionData.Results, null, BaseViewer.TableVerificationHeaderImageProperty, "");
			this.bindingProperty<GeneralResults>((GeneralResults)GetResults(connectionData), resultConverter, BaseViewer.TableVerificationCell01Property, "");
			this.bindingProperty<GeneralResults>((GeneralResults)GetResults(connectionData), resultConverter, BaseViewer.TableVerificationCell11Property, "");
			BindConnectorProperties(connectionData);
		}
		/// <summary>
		/// <para>Bilgilerin tekrardan grafik çizimine aktarılmasını sağlar.</para>
		/// </summary>
		private void BindConnectorProperties(ConnectionData data)
		{
			if (data == null)
			{
				return;
			}
			// The is test fails for null and for any other element type, so nothing below is bound
			// in either case.
			if (!(GetGeneralElementInformation(data) is StraightElementGeneral))
			{
				return;
			}
			this.bindingProperty<StraightElementGeneral>((StraightElementGeneral)GetGeneralElementInformation(data), null, Base2JoinViewer.E12LengthProperty, "");

			// Elements are read by fixed index 0 and 1, so the data must hold at least two
			// elements.
			this.bindingProperty<Element>(data.Elements[0], null, Base2JoinViewer.E1HeightProperty, "");
			this.bindingProperty<Element>(data.Elements[0], null, Base2JoinViewer.E1ThicknessProperty, "");
			this.bindingProperty<Element>(data.Elements[0], null, Base2JoinViewer.E1AmountProperty, "");

			this.bindingProperty<Element>(data.Elements[1], null, Base2JoinViewer.E2HeightProperty, "");
			this.bindingProperty<Element>(data.Elements[1], null, Base2JoinViewer.E2ThicknessProperty, "");
			this.bindingProperty<Element>(data.Elements[1], null, Base2JoinViewer.E2AmountProperty, "");

			// _viewerControl must be a Base2JoinViewer. When DrawConnector is None, only the
			// connector bindings are skipped, and plate dimensions may still be bound below.
			if (((Base2JoinViewer)_viewerControl).DrawConnector != DrawConnectorEnum.None)
			{
				this.bindingProperty<ConnectorType>((ConnectorType)GetConnectionType(data), null, BaseViewer.BoltDiameterProperty, "");
				this.bindingProperty<ConnectorType>((ConnectorType)GetConnectionType(data), null, BaseViewer.LocationsProperty, "");
				this.bindingProperty<ConnectorType>((ConnectorType)GetConnectionType(data), null, BaseViewer.BoltLengthProperty, "");
			}

			// Plate dimensions are bound only when the viewer shows dimensions for connectors.
			if (!IsVisibleDimensionForConnectors((Base2JoinViewer)_viewerControl))
			{
				return;
			}
			IsVisibleDimensionAsSymbol((Base2JoinViewer)_viewerControl);
			// These guards stop on null geometry or on an empty geometry list before index 0 is
			// read.
			if (GetConnectionGeometry(data) == null)
			{
				return;
			}
			if (GetCount(GetConnectionGeometry(data)) <= 0)
			{
				return;
			}
			// Only the first geometry entry is used. The as cast gives null for any other geometry
			// type, which ends the binding.
			CommonPlateConnectorGeometry plateGeometry = ((List<ConnectorGeometry>)data.ConnectionGeometry)[0] as CommonPlateConnectorGeometry;
			if (plateGeometry == null)
			{
				return;
			}
			// All six plate dimension properties bind to the same plate geometry object.
			this.bindingProperty<CommonPlateConnectorGeometry>(plateGeometry, null, Base2JoinViewer.A11Property, "");
			this.bindingProperty<CommonPlateConnectorGeometry>(plateGeometry, null, Base2JoinViewer.A22Property, "");
			this.bindingProperty<CommonPlateConnectorGeometry>(plateGeometry, null, Base2JoinViewer.A31Property, "");
			this.bindingProperty<CommonPlateConnectorGeometry>(plateGeometry, null, Base2JoinViewer.A41Property, "");
			this.bindingProperty<CommonPlateConnectorGeometry>(plateGeometry, null, Base2JoinViewer.A32Property, "");
			this.bindingProperty<CommonPlateConnectorGeometry>(plateGeometry, null, Base2JoinViewer.A42Property, "");
		}

		/// <summary>
		/// These helpers cast directly, so an argument of another type throws InvalidCastException,
		/// and a null argument fails when its property is read.
		/// </summary>
		internal static object GetParentConnection(object data)
		{
			return ((ConnectionData)data).ParentConnection;
		}

		internal static object GetResults(object data)
		{
			return ((ConnectionData)data).Results;
		}

		internal static object GetGeneralElementInformation(object data)
		{
			return ((ConnectionData)data).GeneralElementInformation;
		}

		internal static object GetConnectionType(object data)
		{
			return ((ConnectionData)data).ConnectionType;
		}

		/// <summary>
		/// Viewer helpers read the visibility flags from the BaseViewer base type, so any
		/// BaseViewer subclass is accepted.
		/// </summary>
		internal static bool IsVisibleDimensionForConnectors(object viewer)
		{
			return ((BaseViewer)viewer).VisibleDimensionForConnectors;
		}

		internal static bool IsVisibleDimensionAsSymbol(object viewer)
		{
			return ((BaseViewer)viewer).VisibleDimensionAsSymbol;
		}

		internal static object GetConnectionGeometry(object data)
		{
			return ((ConnectionData)data).ConnectionGeometry;
		}

		/// <summary>
		/// The geometry must be a List&lt;ConnectorGeometry&gt; for this cast to succeed.
		/// </summary>
		internal static int GetCount(object geometries)
		{
			return ((List<ConnectorGeometry>)geometries).Count;
		}
	}
}
