/*
 * Sets up the forces page of a timber–timber connection. InitializeControl puts a single tab
 * holding a SteelForcesTab into the control panel, and InitializeViewer puts a Straight2JoinViewer
 * into the viewer panel. When the layout's data context changes, the connection's Forces go to the
 * tab and the whole ConnectionData goes to the viewer. Both initializers must run before
 * LayoutDataContextChanged or Selected, because those methods use the fields they set.
 */
using System.Windows.Controls;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BaseConnectionModule.Resources;
using System.Windows;


namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    public class TimberTimberForcesLayoutContent : LayoutContent
    {
        private UserControl _viewer;
        private SteelForcesTab _forceTabContol;
        private TabControl _tabControl;
        
        /// <summary>
        /// The TabControl holds exactly one TabItem, whose header comes from
        /// CommonStrings.ForcesTab.
        /// </summary>
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            _tabControl = new TabControl();
            TabItem ti = new TabItem();
            _forceTabContol = new SteelForcesTab();
            ti.Content = _forceTabContol;
            ti.Header = CommonStrings.ForcesTab;
            _tabControl.Items.Add(ti);
            controlPanel.Content = _tabControl;
        }

        public override void InitializeViewer(System.Windows.Controls.Border viewerPanel)
        {
            // Detaching the old child first means the panel shows no stale viewer while the new
            // one is built.
            viewerPanel.Child = null;
            // Both branches set up the viewer identically, so ConnectionShape does not change what
            // is shown here.
            if (ConnectionShape == ConnectionShapeEnum.ZAKL_PROSTE)
            {
                var plateViewer = new Straight2JoinViewer();

                plateViewer.VisibleLoad = true;
                plateViewer.VisibleDimensionAsSymbol = true;
                plateViewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;
                // The viewer logic is given the viewer it drives, so the viewer must exist before
                // this assignment.
                plateViewer.ViewerLogic = new ViewerLogicStraight2Bar(plateViewer);
                _viewer = plateViewer;
                viewerPanel.Child = _viewer;
            }
            else
            {
                var timberViewer = new Straight2JoinViewer();

                timberViewer.VisibleLoad = true;
                timberViewer.VisibleDimensionAsSymbol = true;
                timberViewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;
                timberViewer.ViewerLogic = new ViewerLogicStraight2Bar(timberViewer);
                _viewer = timberViewer;
                viewerPanel.Child = _viewer;
            }
        }
        
        public override UserControl GetViewer()
        {
            return _viewer;
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            // Any new value that is not a ConnectionData, null included, leaves cd null and takes
            // the clearing path below.
            ConnectionData cd = null;
            if (e.NewValue is ConnectionData)
            {
                cd = e.NewValue as ConnectionData;
            }
            if (cd == null)
            {
                _forceTabContol.DataContext = null;
                _viewer.DataContext = null;
                return;
            }
            else
            {
                // The tab binds only to the Forces sub-object, while the viewer gets the whole
                // ConnectionData after this branch.
                _forceTabContol.DataContext = cd.Forces;
            }
            _viewer.DataContext = cd;
        }

        public override void Selected()
        {
            base.Selected();
            // The Kmod style is reapplied each time the page is selected, after the base selection
            // handling.
            _forceTabContol.SetKmodStyle();
        }

    }
}
