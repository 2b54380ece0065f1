/*
 * Builds the tabbed editor and the viewer for a bolted timber connector layout on top of
 * BoltedConnectorsLayoutContent. InitializeViewer adjusts the inherited viewer only when it is a
 * Straight2JoinViewer. InitializeControl fills the inherited TABS control with general, connector
 * type, total, element geometry and location tabs, then sets it as the panel content. The element
 * geometry editor is also put in the inherited geometry list, so that Selected and every tab
 * change can walk that list and refresh each DeckTimberConnectorsGeometry in it.
 */
using System.Windows.Controls;

using ControlViewersLogics = BoltedConnectionModule.Controls.Viewers.Logic;
using ControlViewers = BoltedConnectionModule.Controls.Viewers;
using ControlDeckTimber = BoltedConnectionModule.Controls.DeckTimber;
using ControlTimberTimber = BoltedConnectionModule.Controls.TimberTimber;
using ResourcesTabs = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs;
using BaseCommonControls = BaseConnectionModule.CommonControls;

namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    /// <summary>
    /// Created for 2Join SteelTimberP/PO
    /// </summary>
    public class BoltedTimberConnectorsLayoutContent : BoltedConnectorsLayoutContent
    {
        #region Instances
        /// <summary>
        /// Tab that holds the element geometry editor, created in InitializeControl.
        /// </summary>
        private System.Windows.Controls.TabItem
                    elementItem;
        /// <summary>
        /// Editor for one element's connector geometry, shown in elementItem and also kept in the
        /// inherited geometry list.
        /// </summary>
        private ControlDeckTimber.DeckTimberConnectorsGeometry
            elementGeometry;
        #endregion Instances

        #region Methods
        #region Override Methods
        #region Initialize
        public override void InitializeViewer(Border viewerPanel)
        {
            // The base runs first, so the inherited viewer field is read below only after the base
            // has handled the panel.
            base.InitializeViewer(viewerPanel);

            ControlViewers.Straight2JoinViewer
                        straight2JoinViewer = viewer
                                            as ControlViewers.Straight2JoinViewer;

            // The as cast gives null for any other viewer type, and then the viewer keeps whatever
            // description and logic it already had.
            if (straight2JoinViewer != null)
            {
                straight2JoinViewer.SetDescriptionElement
                            = ControlViewers
                                .DescriptionElementEnum.E1Timber;

                // Straight two-bar logic matches the Straight2Bar viewer type given to the
                // positions logic in InitializeControl.
                straight2JoinViewer.ViewerLogic
                            = new ControlViewersLogics
                                .ViewerLogicStraight2Bar(straight2JoinViewer);
            }
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            // The base runs before any tab is added here.
            base.InitializeControl(controlPanel);

            System.Windows.Controls.TabItem
                        // General Tab
                        general_TabItem
                                    = new TabItem();


            general_TabItem.Header
                        = ResourcesTabs.General;

            general = new ControlDeckTimber.ConnectorsGeneral();

            general_TabItem.Content
                        = general;

            // Tabs are added in this order: general, connector type, total, element geometry,
            // locations.
            TABS.Items.Add(general_TabItem);

            System.Windows.Controls.TabItem
                        // Connector Type
                        connectorType_TabItem
                                        = new TabItem();

            connectorType_TabItem.Header
                        = ResourcesTabs.ConnectorType;

            type = new ControlTimberTimber.ConnectorsType();

            connectorType_TabItem.Content
                                        = type;

            TABS.Items.Add(connectorType_TabItem);

            System.Windows.Controls.TabItem
                        // Connector Total
                        connectorTotal_TabItem
                                        = new TabItem();

            connectorTotal_TabItem.Header
                        = ResourcesTabs.ConnectorTotal;

            total = new ControlTimberTimber.ConnectorsTotal();

            connectorTotal_TabItem.Content
                                        = total;

            TABS.Items.Add(connectorTotal_TabItem);

            elementItem
                        = new System.Windows.Controls.TabItem();

            elementItem.Header = ResourcesTabs.ElementSetPT;

            elementGeometry
                        = new ControlDeckTimber
                        .DeckTimberConnectorsGeometry();

            // Index 1 is passed to the only geometry editor this class creates.
            elementGeometry.SetIndex(1);

            // Only editors in this list are refreshed by Selected and TABS_SelectionChanged, so
            // leaving this out would stop the element tab's ranges and visibility from updating.
            geometry.Add(elementGeometry);

            elementItem.Content = elementGeometry;

            TABS.Items.Add(elementItem);

            // Positioning
            licationsItem
                        = new TabItem();

            licationsItem.Header
                                    = ResourcesTabs.ConnectorsLocations;

            positions = new BaseCommonControls.PositionOfConnectorsLayout();

            // The positions control gets its logic here, built for the same Straight2Bar viewer
            // type as the viewer logic.
            positions.Logic
                        = new BaseCommonControls
                                    .PositionOfConnectorsLayoutLogic
                                    (BaseCommonControls
                                    .ViewerTypeEnum.Straight2Bar);

            licationsItem.Content = positions;

            TABS.Items.Add(licationsItem);

            // The handler is subscribed only after all five tabs exist.
            TABS.SelectionChanged += TABS_SelectionChanged;

            // TABS becomes the panel content only once it is filled and wired.
            controlPanel.Content = TABS;
        }

        #endregion Initialize

        #region Post Initialization

        public override void Selected()
        {
            base.Selected();

            // Entries that are not a DeckTimberConnectorsGeometry are skipped through the null
            // check after the cast.
            foreach (System.Windows.Controls.UserControl
                                                element in geometry)
            {
                ControlDeckTimber.DeckTimberConnectorsGeometry
                            local
                            = element
                                    as ControlDeckTimber
                                        .DeckTimberConnectorsGeometry;

                if (local != null)
                {
                    local.SetRangesAndVisibility();
                }
            }
        }

        protected override void TABS_SelectionChanged(object sender,
                                                        SelectionChangedEventArgs e)
        {
            // The base handling of the tab change runs before the geometry editors are refreshed.
            base.TABS_SelectionChanged(sender, e);

            // Ranges and visibility are recomputed on each selection change, whichever tab was
            // picked.
            foreach (System.Windows.Controls.UserControl
                                                element in geometry)
            {
                ControlDeckTimber.DeckTimberConnectorsGeometry
                            local
                    = element
                        as ControlDeckTimber.DeckTimberConnectorsGeometry;

                if (local != null)
                {
                    local.SetRangesAndVisibility();
                }
            }
        }
        #endregion Post Initialization
        #endregion Override Methods
        #endregion Methods
    }
}
