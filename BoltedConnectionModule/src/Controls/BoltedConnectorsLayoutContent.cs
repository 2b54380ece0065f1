/*
 * Layout contents that connect bolted-connection data to a set of editor controls and a connection
 * viewer. The base class creates an empty tab control and geometry list, puts a straight
 * two-member bolt viewer in the viewer panel, and on each data context change passes the
 * connection's parts to each control. The control fields and geometry entries are dereferenced
 * without null checks, so they must be set before a data context change or selection. The derived
 * class uses an angled viewer with its own viewer logic.
 */
using System.Windows;
using System.Windows.Controls;

using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls;
using static BaseConnectionModule.ViewerElements.Entity;
using BaseConnectionModule.CommonControls.BaseLayouts;

using BoltedConnectionModule.Controls.TimberTimber;
using BoltedConnectionModule.Controls.DeckTimber;
using ConnectorsGeneral = BoltedConnectionModule.Controls.DeckTimber.ConnectorsGeneral;
using BoltedConnectionModule.Controls.Viewers;

namespace BoltedConnectionModule.Controls
{
	public class BoltedConnectorsLayoutContent : LayoutContent
	{
		protected UserControl viewer;
		protected ConnectorsTotal total;
		protected ConnectorsGeneral general;
		protected ConnectorsType type;
		protected PositionOfConnectorsLayout positions;
		protected TabItem licationsItem;
		protected System.Collections.Generic.List<UserControl> geometry;
		protected TabControl TABS;

		public BoltedConnectorsLayoutContent ()
		{
			geometry = new System.Collections.Generic.List<UserControl> ();
			TABS = new TabControl ();
		}

		public override void InitializeControl(System.Windows.Controls.ScrollViewer controlPanel) {
			// Only clears the tabs, so repeated calls never stack duplicate tab items.
			TABS.Items.Clear ();
		}

		protected virtual void TABS_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
			// This is a reference comparison, so it only matches the exact tab item stored in the
			// field.
			if (TABS.SelectedItem == licationsItem) {
				positions.Initialize ();
			}
		}

		public override void InitializeViewer(Border viewerPanel) {
			// The old viewer is detached first so the panel holds only the new one.
			viewerPanel.Child = null;
			Straight2JoinViewer straightViewer = new Straight2JoinViewer();
			straightViewer.DrawConnector = DrawConnectorEnum.Bolt;
			straightViewer.VisibleMenu = true;
			straightViewer.VisibleLoad = false;
			straightViewer.VisibleDimensionAsSymbol = false;
			straightViewer.VisibleDimensionForConnectors = true;
			viewer = straightViewer;
			viewerPanel.Child = viewer;
		}

		public override UserControl GetViewer() {
			return viewer;
		}

		protected virtual void BindGeometryObjects(ConnectionData data) {
			// Null data clears only the first geometry control, and geometry needs at least one
			// entry or the indexer throws.
			if (data == null) {
				geometry[0].DataContext = null;
				return;
			}
			// One geometry part binds that part, two bind the whole connection, and any other
			// count leaves the current DataContext unchanged.
			if (data.ConnectionGeometry.Count == 1) {
				geometry[0].DataContext = data.ConnectionGeometry[0];
			} else if (data.ConnectionGeometry.Count == 2) {
				geometry[0].DataContext = data;
			}
		}

		public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel) {
			// The as cast makes any value that is not ConnectionData, null included, take the
			// clearing branch.
			ConnectionData data = e.NewValue as ConnectionData;
			if (data == null) {
				positions.DataContext = null;
				viewer.DataContext = null;
				general.DataContext = null;
				type.DataContext = null;
				total.DataContext = null;
			} else {
				viewer.DataContext = data;
				general.DataContext = data.ConnectionGeneral;
				total.DataContext = data;
				type.DataContext = data.ConnectionType;
				positions.DataContext = data;
			}
			// Runs for both branches so geometry controls follow the same data as the others.
			BindGeometryObjects (data);
		}

		public override void Selected() {
			base.Selected ();
			type.RebindComboboxes ();
		}
	}

	public class BoltedAngledConnectorsLayoutContent : BoltedConnectorsLayoutContent
	{
		public BoltedAngledConnectorsLayoutContent()
		{
		}

		public override void InitializeViewer(Border viewerPanel) {
			viewerPanel.Child = null;
			viewer = new Angle2JoinViewer();
			Angle2JoinViewer angleViewer = viewer as Angle2JoinViewer;
			angleViewer.DrawConnector = DrawConnectorEnum.Bolt;
			angleViewer.VisibleMenu = true;
			angleViewer.VisibleLoad = false;
			angleViewer.VisibleDimensionForConnectors = true;
			angleViewer.VisibleDimensionAsSymbol = false;
			// The angled viewer needs ViewerLogicAngle2Bar, which the straight viewer in the base
			// class does not set.
			angleViewer.ViewerLogic = new Viewers.Logic.ViewerLogicAngle2Bar (angleViewer);
			viewerPanel.Child = viewer;
		}
	}
}
