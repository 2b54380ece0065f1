/*
 * Builds the connectors editor for a bolted three-element timber truss connection: a three-bar
 * angled viewer that draws bolts, plus a tab panel with general, connector-type, total, two
 * geometry and two location pages. InitializeViewer and InitializeControl create every child
 * control, so they must run before Selected, the tab handler or LayoutDataContextChanged, which
 * all dereference those fields. When the data context changes, the incoming truss data is split
 * across the pages and the viewer. Showing the layout or switching tabs refreshes both geometry
 * pages and, on the total page, stores deleted bolts.
 */
using System.Windows;
using System.Windows.Controls;

using BaseConnectionModule.CommonControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Angled;
using BoltedConnectionModule.Controls.DeckTimber;
using BoltedConnectionModule.Controls.TimberTimber;
using ConnectorsGeneral = BoltedConnectionModule.Controls.TimberTimber.ConnectorsGeneral;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss
{
    public class Bolted3ElementsTrussTTConnectorsLayoutContent : LayoutContent
    {
        /// <summary>
        /// Created with the instance and reused on every InitializeControl call, which is why its
        /// items are cleared first.
        /// </summary>
        protected TabControl TABS = new TabControl();

        protected ThreeElementTrussConnectorsTotal total;
        protected ConnectorsGeneral general;
        protected ConnectorsType type;
        protected AngledConnectorsGeometry geometry13;
        protected AngledConnectorsGeometry geometry23;
        protected PositionOfConnectorsLayout positions13;
        protected PositionOfConnectorsLayout positions23;

        /// <summary>
        /// Kept as fields so the location pages stay reachable outside InitializeControl.
        /// </summary>
        protected TabItem licationsItem13;
        protected TabItem licationsItem23;
        /// <summary>
        /// Held so the selection checks can compare the selected tab against it by reference.
        /// </summary>
        protected TabItem totalItem;
        protected UserControl viewer;

        public Bolted3ElementsTrussTTConnectorsLayoutContent()
            : base()
        {
        }

        public override void InitializeViewer(Border viewerPanel)
        {
            // Detaches any previous viewer before a new one is built, so the panel never shows a
            // stale instance.
            viewerPanel.Child = null;
            // The viewer shows bolts, its menu and connector dimensions, but not loads or symbolic
            // dimensions, and the third element is not continuous.
            this.viewer = new Angle3JoinViewer();
            ((Angle3JoinViewer)this.viewer).DrawConnector = (DrawConnectorEnum.Bolt);
            ((Angle3JoinViewer)this.viewer).VisibleMenu = (true);
            ((Angle3JoinViewer)this.viewer).VisibleLoad = (false);
            ((Angle3JoinViewer)this.viewer).VisibleDimensionAsSymbol = (false);
            ((Angle3JoinViewer)this.viewer).VisibleDimensionForConnectors = (true);
            ((Angle3JoinViewer)this.viewer).IsContinuousE3 = (false);
            ((Angle3JoinViewer)this.viewer).ViewerLogic = new ViewerLogicAngle3Bar((Angle3JoinViewer)this.viewer);

            viewerPanel.Child = this.viewer;

        }
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            TabItem item;

            // Without this, a repeated call would append a second set of seven tabs.
            this.TABS.Items.Clear();

            item = new TabItem();
            item.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.General;
            general = new ConnectorsGeneral();
            // Hides the set-type option on the general page for this layout.
            general.ShowSetType = false;
            item.Content = general;
            this.TABS.Items.Add(item);

            item = new TabItem();
            item.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorType;
            this.type = new ConnectorsType();
            item.Content = this.type;
            this.TABS.Items.Add(item);

            item = new TabItem();
            item.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorTotal;
            this.total = new ThreeElementTrussConnectorsTotal();
            item.Content = this.total;
            // Only this page triggers StoreDeletedBolts, so its TabItem is remembered.
            this.totalItem = item;
            this.TABS.Items.Add(item);

            item = new TabItem();
            // The resource string is a format whose placeholder receives the element number, so
            // this header names element 1.
            string heder = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.TrussGeometry, "1");
            item.Header = heder;
            this.geometry13 = new AngledConnectorsGeometry();
            // Pairs element 1 with element 3, and the page uses geometry slots 0 and 1.
            this.geometry13.SetSlaveSelection("3");
            this.geometry13.SetSelection("1");
            item.Content = this.geometry13;
            this.geometry13.MasterGeometryIndex = (0);
            this.geometry13.SlaveGeometryIndex = (1);
            this.geometry13.Initialize(false);
            this.TABS.Items.Add(item);

            item = new TabItem();
            item.Header = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.TrussGeometry, "2");
            geometry23 = new AngledConnectorsGeometry();
            geometry23.SetSlaveSelection("3");
            geometry23.SetSelection("2");
            item.Content = this.geometry23;
            geometry23.Initialize(false);
            // The second page uses geometry slots 2 and 3 and pairs element 2 with element 3.
            geometry23.MasterGeometryIndex = (2);
            geometry23.SlaveGeometryIndex = (3);
            // Only the second geometry page has its slave state switched on.
            geometry23.SetSlaveState(true);
            this.TABS.Items.Add(item);

            licationsItem13 = new TabItem();
            licationsItem13.Header = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.TrussConnectorsLocations, "1");
            this.positions13 =  new PositionOfConnectorsLayout();
            licationsItem13.Content = positions13;
            this.TABS.Items.Add(licationsItem13);

            licationsItem23 = new TabItem();
            licationsItem23.Header = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.TrussConnectorsLocations, "2");
            this.positions23 = new PositionOfConnectorsLayout();
            licationsItem23.Content = positions23;
            this.TABS.Items.Add(licationsItem23);


            // Tells each location page which element pair it covers: 1 with 3, and 2 with 3.
            positions13.SetAppropriateIndexes("1,3");
            positions23.SetAppropriateIndexes("2,3");


            TABS.SelectionChanged += new SelectionChangedEventHandler(TABS_SelectionChanged);
            controlPanel.Content = this.TABS;
        }

        /// <summary>
        /// Repeats the tab handler's work because a tab that is already selected raises no
        /// SelectionChanged when the layout is shown again.
        /// </summary>
        public override void Selected()
        {
            base.Selected();
            geometry13.RefreshValues();
            geometry23.RefreshValues();
            if (this.TABS.SelectedItem == this.totalItem)
            {
                // Runs only when the total tab is the current one.
                this.total.StoreDeletedBolts();
            }
        }
        /// <summary>
        /// Keeps both geometry pages current whenever the user changes tabs.
        /// </summary>
        protected void TABS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            geometry13.RefreshValues();
            geometry23.RefreshValues();
            if (this.TABS.SelectedItem == this.totalItem) {
                this.total.StoreDeletedBolts();
            }
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e,
            Border viewerPanel, ScrollViewer controlsPanel)
        {
            // The as cast yields null both for a cleared context and for data of another type, so
            // both cases take the reset branch.
            BoltedTrussTTData data = e.NewValue as BoltedTrussTTData;
            if (data == null)
            {
                general.DataContext = null;
                this.type.DataContext = null;
                this.total.DataContext = null;
                this.geometry13.DataContext = null;
                this.geometry23.DataContext = null;
                this.viewer.DataContext = null;
                return;
            }

            // Each page receives only the part of the data it edits; total, geometry and viewer
            // get the whole object.
            general.DataContext = data.ConnectionGeneral;
            this.total.DataContext = data;
            this.type.DataContext = data.ConnectionType;
            this.geometry13.DataContext = data;
            this.geometry23.DataContext = data;
            // The location pages are bound to single-element data, element 1 for the first and
            // element 2 for the second.
            this.positions13.DataContext = data.Element1Data;
            this.positions23.DataContext = data.Element2Data;
            this.viewer.DataContext = data;
        }


    }
}
