/*
 * Sets up the verification page of a timber–timber connection: one Straight2JoinViewer that draws
 * loads, bolt connectors and their dimensions. LayoutDataContextChanged passes the event to the
 * base class first, then gives the viewer the new ConnectionData, or null if the new value is
 * anything else. InitializeViewer must run before any data-context change, since _viewer is
 * created there.
 */
using System.Windows.Controls;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using static BaseConnectionModule.ViewerElements.Entity;
using System.Windows;


namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    public class TimberTimberVerificationLayout : VerificationLayoutContent
    {
        private Straight2JoinViewer _viewer;

        public override void InitializeViewer(Border viewerPanel)
        {
            viewerPanel.Child = null;
            _viewer = new Straight2JoinViewer();
            // Unlike the forces page, dimensions show as values rather than symbols, and the
            // connectors also get dimensions.
            _viewer.VisibleDimensionAsSymbol = false;
            _viewer.VisibleDimensionForConnectors = true;
            _viewer.VisibleLoad = true;
            _viewer.DrawConnector = DrawConnectorEnum.Bolt;
            _viewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;
            _viewer.ViewerLogic = new ViewerLogicStraight2Bar(_viewer);
            viewerPanel.Child = _viewer;
        }
        

        public override UserControl GetViewer()
        {
            return _viewer;
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            // The base class handles the change before the viewer's own DataContext is set.
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);
            ConnectionData cd = null;
            if (e.NewValue is ConnectionData)
            {
                cd = e.NewValue as ConnectionData;
            }

            _viewer.DataContext = cd;
        }
    }
}
