/*
 * Sets up the force-entry layout for a deck timber connection. A tab control holding one forces
 * tab fills the control panel, and a two-bar straight joint viewer fills the viewer panel, showing
 * loads and symbolic dimensions. When the data context changes, the forces tab is bound to the
 * connection's forces and the viewer to the whole connection. Both Initialize methods must run
 * before a data context change or selection, because those handlers use the fields they create.
 */
namespace BoltedConnectionModule.Controls.DeckTimber.Layouts
{
    using System.Runtime.CompilerServices;
    using BaseConnectionModule.BusinessObjects;
    using System.Windows;
    using System.Windows.Controls;

    public class DeckTimberForcesLayoutContent : BaseConnectionModule.CommonControls.BaseLayouts.LayoutContent
    {
        /// <summary>
        /// Created in InitializeViewer and bound to the whole ConnectionData, unlike the forces
        /// tab, which sees only its Forces.
        /// </summary>
        private BoltedConnectionModule.Controls.Viewers.Straight2JoinViewer viewer;
        private BaseConnectionModule.CommonControls.ForcesTab forcesTab;

        private TabControl tabControl;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            this.tabControl = new TabControl();
            this.forcesTab = new BaseConnectionModule.CommonControls.ForcesTab();

            TabItem item = new TabItem();
            item.Content = this.forcesTab;
            item.Header = BaseConnectionModule.Resources.CommonStrings.ForcesTab;

            this.tabControl.Items.Add(item);
            controlPanel.Content = this.tabControl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitializeViewer(Border viewerPanel)
        {
            this.viewer = new BoltedConnectionModule.Controls.Viewers.Straight2JoinViewer();
            this.viewer.VisibleLoad = true;
            this.viewer.VisibleDimensionAsSymbol = true;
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
            // Any new value that is not ConnectionData, including null, takes the clearing branch,
            // so neither control keeps showing the previous connection.
            ConnectionData lastActive = e.NewValue as ConnectionData;

            if (lastActive == null)
            {
                this.forcesTab.DataContext = null;
                this.viewer.DataContext = null;
                return;
            }

            // The forces tab gets only the Forces sub-object, while the viewer needs the full
            // connection to draw it.
            this.forcesTab.DataContext = lastActive.Forces;
            this.viewer.DataContext = lastActive;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Selected()
        {
            // Base selection handling runs first, and SetKmodStyle is then applied to the forces
            // tab each time this layout is selected.
            base.Selected();
            this.forcesTab.SetKmodStyle();
        }
    }
}
