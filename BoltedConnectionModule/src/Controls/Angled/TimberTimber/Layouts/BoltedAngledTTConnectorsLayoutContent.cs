/*
 * Builds the tabbed connector editor for angled timber-to-timber bolted connections. After the
 * base setup it adds five tabs to TABS in this order: general, connector type, total, element-set
 * geometry and locations. It then shows TABS in the supplied scroll viewer. The geometry control
 * is configured through the overridable InitializeGeometryControl hook and kept in the geometry
 * list. Selected and every tab change call RefreshValues on each AngledConnectorsGeometry in that
 * list.
 */
using System.Windows.Controls;
using BaseConnectionModule.CommonControls;

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts
{
    public class BoltedAngledTTConnectorsLayoutContent : BoltedAngledConnectorsLayoutContent
    {
        
        public override void InitializeControl(ScrollViewer controlPanel)
        {   
            base.InitializeControl(controlPanel);

            TabItem item;

            item = new TabItem();
            item.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.General;
            general = new BoltedConnectionModule.Controls.DeckTimber.ConnectorsGeneral();
            item.Content = general;
            // The set-type option is hidden on this general control, which is taken from the
            // DeckTimber namespace rather than the TimberTimber one.
            general.ShowSetType = false;
            TABS.Items.Add(item);
            
            item = new TabItem();
            item.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorType;
            type = new BoltedConnectionModule.Controls.TimberTimber.ConnectorsType();
            item.Content = type;
            TABS.Items.Add(item);

            item = new TabItem();
            item.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorTotal;
            total = new BoltedConnectionModule.Controls.TimberTimber.ConnectorsTotal();
            item.Content = total;
            TABS.Items.Add(item);

            item = new TabItem();
            // With an empty argument array the resource text passes through formatting unchanged
            // except for escaped braces, so it must contain no numbered placeholders or
            // string.Format throws.
            item.Header = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ElementSetPT, new object[0]);
            AngledConnectorsGeometry c = new AngledConnectorsGeometry();
            InitializeGeometryControl(c);
            // Registering the control in geometry makes Selected and TABS_SelectionChanged refresh
            // its values.
            geometry.Add(c);
            item.Content = c;
            TABS.Items.Add(item);

            this.licationsItem = new TabItem();
            this.licationsItem.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorsLocations;
            positions = new PositionOfConnectorsLayout();
            // The location logic is built for the Angle2Bar viewer type, matching the
            // ViewerLogicAngle2Bar logic used by the viewers of these layouts.
            positions.Logic = new PositionOfConnectorsLayoutLogic(ViewerTypeEnum.Angle2Bar);
            this.licationsItem.Content = positions;
            TABS.Items.Add(this.licationsItem);

            // The handler is attached once all tabs exist, and the override below refreshes the
            // geometry controls on each later selection change.
            this.TABS.SelectionChanged += this.TABS_SelectionChanged;
            controlPanel.Content = this.TABS;
        }

        /// <summary>
        /// Sets the A and B selection captions and initializes the control with false; an override
        /// that calls this base first can follow with its own Initialize call.
        /// </summary>
        protected virtual void InitializeGeometryControl(AngledConnectorsGeometry c)
        {
            c.SetSelection(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorA);
            c.SetSlaveSelection(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorB);
            c.Initialize(false);
        }

        /// <summary>
        /// Refreshes every geometry control each time this layout is selected.
        /// </summary>
        public override void Selected()
        {
            base.Selected();
            foreach (UserControl item in geometry)
            {
                AngledConnectorsGeometry c = item as AngledConnectorsGeometry;
                // The geometry list holds UserControl items, so an entry of any other type is
                // skipped rather than refreshed.
                if (c == null) continue;
                c.RefreshValues();
            }
        }

        /// <summary>
        /// Refreshes the geometry controls again on every tab change.
        /// </summary>
        protected override void TABS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The base handling runs first, so geometry values are reloaded after whatever the
            // base does on a tab change.
            base.TABS_SelectionChanged(sender, e);
            foreach (UserControl item in geometry)
            {
                AngledConnectorsGeometry c = item as AngledConnectorsGeometry;
                if (c == null) continue;
                c.RefreshValues();
            }
        }
        
    }
}
