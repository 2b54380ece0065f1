/*
 * Sets up the connectors page of an angled, circled timber–timber bolted connection: a circled
 * two-join viewer and a tabbed control panel. InitializeViewer builds the viewer.
 * InitializeControl builds the General, Connector type and Connector total tabs, plus a geometry
 * control and a positions control. Both must run before LayoutDataContextChanged, which binds the
 * circled total and the viewer to the new ConnectionData or clears them. On this page the viewer
 * shows connector dimensions but draws no connectors.
 */
namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts.Circled 
{   
    /// <summary>
    /// Represents BoltedAngledCircledTTConnectorsLayoutContent.
    /// </summary>
    public class BoltedAngledCircledTTConnectorsLayoutContent : BoltedAngledConnectorsLayoutContent 
    {

        #region Attributes

        /// <summary>
        /// Control shown on the Connector total tab; it, rather than the total field, receives the
        /// ConnectionData in LayoutDataContextChanged.
        /// </summary>
        private CircledAngledConnectorsTotal circledTotal;

        #endregion

        #region ViewerPanel

        /// <summary>
        /// Initializes the viewer.
        /// </summary>
        /// <param name="viewerPanel">The viewer panel.</param>
        public override void InitializeViewer(System.Windows.Controls.Border viewerPanel)
        {
            Controls.Viewers.AngleCircled2JoinViewer viewer = null;

            // Detaching the old child first takes any earlier viewer out of the panel before the
            // new one replaces it, so repeated calls leave a single viewer.
            viewerPanel.Child = null;
            this.viewer = new Controls.Viewers.AngleCircled2JoinViewer();
            // The cast gives access to the AngleCircled2JoinViewer settings that follow.
            viewer = this.viewer as Controls.Viewers.AngleCircled2JoinViewer;
            // No connectors are drawn on this page; only their dimensions are shown, as set below.
            viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.None;
            viewer.VisibleMenu = true;
            viewer.VisibleLoad = false;
            viewer.VisibleDimensionAsSymbol = false;
            viewer.VisibleDimensionForConnectors = true;
            viewer.IsContinuousE2 = false;
            // The logic object is built around this viewer, so it is created after the viewer and
            // before the viewer goes into the panel.
            viewer.ViewerLogic = new Viewers.Logic.ViewerLogicAngleCircled2Bar(viewer);
            viewerPanel.Child = this.viewer;
        }

        #endregion

        #region Control

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="controlPanel">The panel where the control connector is put.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override void InitializeControl(System.Windows.Controls.ScrollViewer controlPanel)
        {
            base.InitializeControl(controlPanel);

            System.Windows.Controls.TabItem tabGeneral;
            tabGeneral = new System.Windows.Controls.TabItem();
            tabGeneral.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.General;
            this.general = new BoltedConnectionModule.Controls.DeckTimber.ConnectorsGeneral();
            tabGeneral.Content = this.general;

            // The set-type option is hidden on this page, and it is set before the tab is added.
            this.general.ShowSetType = false;
            TABS.Items.Add(tabGeneral);

            tabGeneral = new System.Windows.Controls.TabItem();
            tabGeneral.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorType;
            this.type = new BoltedConnectionModule.Controls.TimberTimber.ConnectorsType();
            tabGeneral.Content = this.type;
            TABS.Items.Add(tabGeneral);

            tabGeneral = new System.Windows.Controls.TabItem();
            tabGeneral.Header = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConnectorTotal;
            this.total = new BoltedConnectionModule.Controls.TimberTimber.ConnectorsTotal();
            // Both a plain total and a circled total are created, but the tab displays only the
            // circled one.
            this.circledTotal = new CircledAngledConnectorsTotal();
            tabGeneral.Content = this.circledTotal;
            TABS.Items.Add(tabGeneral);

            // The geometry control goes through the overridable InitializeGeometryControl before
            // it joins the geometry collection, so a subclass can change its setup.
            AngledConnectorsGeometry geometryControl = new AngledConnectorsGeometry();
            this.InitializeGeometryControl(geometryControl);
            this.geometry.Add(geometryControl);
            this.positions = new BaseConnectionModule.CommonControls.PositionOfConnectorsLayout();

            // Positions use the circled viewer type.
            this.positions.Logic = new BaseConnectionModule.CommonControls.PositionOfConnectorsLayoutLogic(BaseConnectionModule.CommonControls.ViewerTypeEnum.AngleCircled2Bar);

            // Switching tabs calls TABS_SelectionChanged.
            this.TABS.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(TABS_SelectionChanged);

            controlPanel.Content = this.TABS;
        }

        /// <summary>
        /// Initializes the geometry control.
        /// </summary>
        /// <param name="c">The geometry control.</param>
        protected virtual void InitializeGeometryControl(AngledConnectorsGeometry c)
        {
            // Initialize runs with false; overrides can change the settings made before Initialize.
            c.Initialize(false);
        }

        #endregion

        #region General

        /// <summary>
        /// Layouts the data context changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        /// <param name="viewerPanel">The viewer panel.</param>
        /// <param name="controlsPanel">The controls panel.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override void LayoutDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e, System.Windows.Controls.Border viewerPanel, System.Windows.Controls.ScrollViewer controlsPanel)
        {
            // circledTotal and viewer are used without a null check, so InitializeControl and
            // InitializeViewer must both run before this method.
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);
            BaseConnectionModule.BusinessObjects.ConnectionData data = e.NewValue as BaseConnectionModule.BusinessObjects.ConnectionData;
            // NewValue is null or is not a ConnectionData, for example when the page's context is
            // cleared. Both bound elements are emptied so they show no earlier connection.
            if (data == null)
            {
                this.circledTotal.DataContext = null;
                this.viewer.DataContext = null;

                return;
            }
            this.circledTotal.DataContext = data;
            this.viewer.DataContext = data;
        }

        #endregion

    }
}
