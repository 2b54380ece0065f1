/*
 * Provides the verification view for a deck timber connection on top of the base verification
 * layout, adding a two-bar straight joint viewer. The viewer shows loads, draws connectors as
 * bolts and dimensions them. InitializeViewer must run before any data context change, because the
 * change handler writes to the viewer field.
 */
namespace BoltedConnectionModule.Controls.DeckTimber.Layouts
{
    using System.Runtime.CompilerServices;
    using BaseConnectionModule.BusinessObjects;
    using System.Windows;
    using System.Windows.Controls;

    public class DeckTimberVerificationLayout : BaseConnectionModule.CommonControls.BaseLayouts.VerificationLayoutContent
    {
        private BoltedConnectionModule.Controls.Viewers.Straight2JoinViewer viewer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitializeViewer(Border viewerPanel)
        {
            this.viewer = new BoltedConnectionModule.Controls.Viewers.Straight2JoinViewer();
            // Dimension symbols are off here and connector dimensions are on, the reverse of the
            // forces layout's viewer.
            this.viewer.VisibleDimensionAsSymbol = false;
            this.viewer.VisibleDimensionForConnectors = true;
            this.viewer.VisibleLoad = true;
            this.viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Bolt;
            this.viewer.SetDescriptionElement = BoltedConnectionModule.Controls.Viewers.DescriptionElementEnum.E1Deck;
            this.viewer.ViewerLogic = new BoltedConnectionModule.Controls.Viewers.Logic.ViewerLogicStraight2Bar(this.viewer);
            viewerPanel.Child = this.viewer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override UserControl GetViewer()
        {
            return this.viewer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutDataContextChanged(object sender,
            DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            // Base handling runs first. A new value that is not ConnectionData, including null,
            // leaves the viewer with a null data context.
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);
            ConnectionData lastActive = e.NewValue as ConnectionData;
            this.viewer.DataContext = lastActive;
        }
    }
}
