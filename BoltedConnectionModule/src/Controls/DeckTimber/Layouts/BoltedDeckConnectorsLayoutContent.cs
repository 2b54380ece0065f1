/*
 * Adapts the bolted connectors layout to a deck-to-timber connection. It sets up the inherited
 * viewer with straight two-bar logic and the deck element description, and fills the inherited tab
 * control with five pages: general, type, total, one deck geometry page and fastener locations.
 * Each time the layout is selected or the tab changes, the base handling runs first and then every
 * deck geometry page in the geometry list recalculates its ranges and visibility.
 */
using BoltedConnectionModule.Controls.TimberTimber;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Resources.TimberTimber;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.DeckTimber.Layouts
{
    public class BoltedDeckConnectorsLayoutContent : BoltedConnectorsLayoutContent
    {
        override public void InitializeViewer(Border viewerPanel)
        {
            base.InitializeViewer(viewerPanel);

            // The cast yields null for any other viewer type, and in that case the viewer keeps
            // whatever setup the base gave it.
            var TimberViewer = viewer as Straight2JoinViewer;

            if (TimberViewer != null)
            {
                TimberViewer.SetDescriptionElement = DescriptionElementEnum.E1Deck;
                TimberViewer.ViewerLogic = new ViewerLogicStraight2Bar(TimberViewer);
            }
        }

        override public void InitializeControl(ScrollViewer controlPanel)
        {
            TabItem item;
            DeckTimberConnectorsGeometry geom;

            // When this check with argument 268 is false, the method returns before base setup, so
            // the control panel gets no content.
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(268))
                return;

            base.InitializeControl(controlPanel);

            //General

            TABS.Items.Add(item = new TabItem());
            item.Header = Resources.TimberTimber.ConnectorsTabs.General;
            item.Content = general = new ConnectorsGeneral();

            //Type

            TABS.Items.Add(item = new TabItem());
            item.Header = ConnectorsTabs.ConnectorType;
            item.Content = type = new ConnectorsType();

            //Total

            TABS.Items.Add(item = new TabItem());
            item.Header = ConnectorsTabs.ConnectorTotal;
            item.Content = total = new ConnectorsTotal();

            //Geometry

            item = new TabItem();
            item.Header = ConnectorsTabs.ElementSetPT;
            geom = new DeckTimberConnectorsGeometry();
            // This is the only geometry page, with index 1. Adding it to the geometry list is what
            // lets Selected and TABS_SelectionChanged refresh it later.
            geom.SetIndex(1);
            geometry.Add(geom);
            item.Content = geom;
            TABS.Items.Add(item);

            //Locations of Fasteners

            licationsItem = new TabItem();
            licationsItem.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorsLocations;
            // The location logic is built for the Straight2Bar viewer type, the same kind of logic
            // InitializeViewer gives the viewer.
            positions = new BaseConnectionModule.CommonControls.PositionOfConnectorsLayout();

            ((BaseConnectionModule.CommonControls.PositionOfConnectorsLayout)positions).Logic = new BaseConnectionModule.CommonControls.PositionOfConnectorsLayoutLogic(BaseConnectionModule.CommonControls.ViewerTypeEnum.Straight2Bar);

            licationsItem.Content = positions;
            TABS.Items.Add(licationsItem);

            TABS.SelectionChanged += TABS_SelectionChanged;

            controlPanel.Content = TABS;
        }

        public override void Selected()
        {
            base.Selected();

            // The type test skips any geometry entries that are not deck geometry pages.
            foreach (UserControl item in geometry)
                if (item is DeckTimberConnectorsGeometry)
                ((DeckTimberConnectorsGeometry)item).SetRangesAndVisibility();
        }

        protected override void TABS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            base.TABS_SelectionChanged(sender, e);

            foreach (UserControl item in geometry)
                if (item is DeckTimberConnectorsGeometry)
                    ((DeckTimberConnectorsGeometry)item).SetRangesAndVisibility();
        }
    }
}
