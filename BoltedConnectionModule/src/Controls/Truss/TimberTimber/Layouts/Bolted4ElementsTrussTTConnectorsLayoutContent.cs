/*
 * Builds the connector input screen for a bolted four-element timber truss joint. It shows a bolt
 * viewer and a tab strip with general, type and total tabs, plus one geometry tab and one
 * connector-location tab for each of elements 1, 2 and 3 paired with element 4. InitializeViewer
 * and InitializeControl create the controls. LayoutDataContextChanged then hands each control its
 * part of a BoltedTrussTTData object, so both initializers must run first or the fields it assigns
 * are still null. Geometry values are refreshed on every tab change and on Selected, and the total
 * tab is recomputed only while it is the visible tab.
 */
using BaseConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.DeckTimber;
using BoltedConnectionModule.Controls.TimberTimber;
using ConnectorsGeneral = BoltedConnectionModule.Controls.TimberTimber.ConnectorsGeneral;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using static BaseConnectionModule.ViewerElements.Entity;
using System.Windows;
using System.Windows.Controls;
using TrussConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts
{
    public class Bolted4ElementsTrussTTConnectorsLayoutContent : LayoutContent
    {
        /// <summary>
        /// One tab control is kept for the life of the layout; InitializeControl empties and
        /// refills it rather than creating a new one.
        /// </summary>
        protected TabControl TABS = new TabControl();
        protected FourElementTrussConnectorsTotal total;
        protected ConnectorsGeneral general;
        protected ConnectorsType type;
        /// <summary>
        /// Geometry editors for the pairs 1–4, 2–4 and 3–4; the suffix digits name the two elements
        /// each one joins.
        /// </summary>
        protected Controls.Angled.AngledConnectorsGeometry geometry14;
        protected Controls.Angled.AngledConnectorsGeometry geometry24;
        protected Controls.Angled.AngledConnectorsGeometry geometry34;
        protected PositionOfConnectorsLayout positions14;
        protected PositionOfConnectorsLayout positions24;
        protected PositionOfConnectorsLayout positions34;
        /// <summary>
        /// These location tabs are kept as fields because they are built directly rather than
        /// through the shared item variable; totalItem is kept so the tab handlers can tell when
        /// the total tab is showing.
        /// </summary>
        protected TabItem licationsItem14;
        protected TabItem licationsItem24;
        protected TabItem licationsItem34;
        protected TabItem totalItem;

        protected Angle4JoinViewer viewer;

        public override void InitializeViewer(Border viewerPanel)
        {
            // Detaches any previous viewer before the new one is built, so the panel holds only
            // the latest viewer.
            viewerPanel.Child = null;

            viewer = new Angle4JoinViewer();
            viewer.DrawConnector = DrawConnectorEnum.Bolt;
            viewer.VisibleMenu = true;
            viewer.VisibleLoad = false;
            viewer.VisibleDimensionAsSymbol = false;
            viewer.VisibleDimensionForConnectors = true;
            // The viewer logic is given a reference back to the viewer it drives.
            viewer.ViewerLogic = new ViewerLogicAngle4Bar(viewer);

            viewerPanel.Child = viewer;
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            TABS.Items.Clear();

            // Generals
            TabItem item = new TabItem();
            item.Header = Resources.TimberTimber.ConnectorsTabs.General;

            general = new ConnectorsGeneral();
            general.ShowSetType = false;
            item.Content = general;
            TABS.Items.Add(item);

            // Type
            item = new TabItem();
            item.Header = Resources.TimberTimber.ConnectorsTabs.ConnectorType;

            type = new ConnectorsType();
            item.Content = type;

            TABS.Items.Add(item);

            // Total
            item = new TabItem();
            item.Header = Resources.TimberTimber.ConnectorsTabs.ConnectorTotal;

            total = new FourElementTrussConnectorsTotal();
            item.Content = total;

            totalItem = item;
            TABS.Items.Add(item);

            // Truss geometry
            string s = Resources.TimberTimber.ConnectorsTabs.TrussGeometry;
            item = new TabItem();
            item.Header = string.Format(s, 1, 4);

            geometry14 = new Controls.Angled.AngledConnectorsGeometry();
            geometry14.SetSelection("1");
            geometry14.SetSlaveSelection("4");
            item.Content = geometry14;
            // Each pair gets its own master/slave index pair: 0/1 for 1–4, 2/3 for 2–4 and 4/5 for
            // 3–4, so the three editors address separate geometry entries.
            geometry14.MasterGeometryIndex = 0;
            geometry14.SlaveGeometryIndex = 1;
            geometry14.Initialize(true);

            TABS.Items.Add(item);

            // Truss geometry
            item = new TabItem();
            item.Header = string.Format(s, 2, 4);

            geometry24 = new Controls.Angled.AngledConnectorsGeometry();
            geometry24.SetSelection("2");
            geometry24.SetSlaveSelection("4");
            item.Content = geometry24;
            geometry24.Initialize(true);
            geometry24.MasterGeometryIndex = 2;
            geometry24.SlaveGeometryIndex = 3;

            TABS.Items.Add(item);

            // Truss geometry
            item = new TabItem();
            item.Header = string.Format(s, 3, 4);

            geometry34 = new Controls.Angled.AngledConnectorsGeometry();
            geometry34.SetSelection("3");
            geometry34.SetSlaveSelection("4");
            geometry34.MasterGeometryIndex = 4;
            geometry34.Initialize(true);
            geometry34.SlaveGeometryIndex = 5;
            item.Content = geometry34;

            TABS.Items.Add(item);

            // Connector locations
            s = Resources.TimberTimber.ConnectorsTabs.TrussConnectorsLocations;

            licationsItem14 = new TabItem();
            licationsItem14.Header = string.Format(s, 1, 4);
            positions14 = new PositionOfConnectorsLayout();
            licationsItem14.Content = positions14;
            TABS.Items.Add(licationsItem14);

            licationsItem24 = new TabItem();
            licationsItem24.Header = string.Format(s, 2, 4);
            positions24 = new PositionOfConnectorsLayout();
            licationsItem24.Content = positions24;
            TABS.Items.Add(licationsItem24);

            licationsItem34 = new TabItem();
            licationsItem34.Header = string.Format(s, 3, 4);
            positions34 = new PositionOfConnectorsLayout();
            licationsItem34.Content = positions34;
            TABS.Items.Add(licationsItem34);

            // Tab switches drive the geometry refresh and the total update in
            // TABS_SelectionChanged.
            TABS.SelectionChanged += TABS_SelectionChanged;

            controlPanel.Content = TABS;
        }

        public override void Selected()
        {
            base.Selected();

            // Re-entering the layout refreshes all three geometry editors, whichever tab is
            // current.
            geometry14.RefreshValues();
            geometry24.RefreshValues();
            geometry34.RefreshValues();

            // The total is recomputed only when its tab is the current one; on any other tab that
            // work is skipped.
            if (TABS.SelectedItem == totalItem)
            {
                total.Update();
            }
        }

        protected void TABS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every geometry tab is refreshed whenever the user moves between tabs, so no pair
            // shows stale values.
            geometry14.RefreshValues();
            geometry24.RefreshValues();
            geometry34.RefreshValues();

            // Same rule as in Selected: Update runs only when the user lands on the total tab.
            if (TABS.SelectedItem == totalItem)
            {
                total.Update();
            }
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            // A data context of any other type, or none at all, becomes null through the as-cast.
            BoltedTrussTTData data = e.NewValue as BoltedTrussTTData;

            // Without valid data, the general, type, total, geometry and viewer controls are
            // unbound and the method returns early.
            if (data == null)
            {
                general.DataContext = null;
                type.DataContext = null;
                total.DataContext = null;
                geometry14.DataContext = null;
                geometry24.DataContext = null;
                geometry34.DataContext = null;
                viewer.DataContext = null;

                return;
            }

            general.DataContext = data.ConnectionGeneral;
            // The total and geometry editors and the viewer take the whole data object, while
            // general, type and each position layout take only their sub-object.
            total.DataContext = data;
            type.DataContext = data.ConnectionType;
            geometry14.DataContext = data;
            geometry24.DataContext = data;
            geometry34.DataContext = data;
            // Each position layout is bound to the data of element 1, 2 or 3 and then given its
            // suggested index list; the 1–4 pair uses the literal "1,4" while the other two read
            // theirs from resources.
            positions14.DataContext = data.Element1Data;
            positions14.SetAppropriateIndexes("1,4");
            positions24.DataContext = data.Element2Data;
            positions24.SetAppropriateIndexes(Resources.TimberTimber.ConnectorsTabs.SuggestedTrussConnectorLocations2);
            positions34.DataContext = data.Element3Data;
            positions34.SetAppropriateIndexes(Resources.TimberTimber.ConnectorsTabs.SuggestedTrussConnectorLocations);
            viewer.DataContext = data;
        }
    }
}
