/*
 * Builds the forces page for a steel-timber connection: a tab control whose one tab holds a
 * SteelForcesTab, plus a Straight2JoinViewer that draws the joint with its loads.
 * InitializeControl and InitializeViewer must run before LayoutDataContextChanged or Selected,
 * because those two methods use the fields the first two create. When the selection changes, the
 * viewer receives the whole ConnectionData and the forces tab receives only its Forces object.
 */
using System.Windows;
using System.Windows.Controls;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BaseConnectionModule.Resources;

namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    public class SteelTimberForcesLayoutContent : LayoutContent
    {
        #region "Modify here !!!"
            /// <summary>
            /// Created in InitializeViewer; until then it is null, so GetViewer returns null if
            /// called earlier.
            /// </summary>
            private Straight2JoinViewer _viewer;
            /// <summary>
            /// Created in InitializeControl; its data context is the Forces part of the current
            /// connection.
            /// </summary>
            private SteelForcesTab _steelForcesTab;
            private TabControl _mainTabControl;

            private TabItem _tabForces;

        #endregion

        #region "Do not modify !!!"
        /// <summary>
        /// inicializing layaut
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            _mainTabControl = new TabControl();

            _tabForces = new TabItem();
            _steelForcesTab = new SteelForcesTab();

            _tabForces.Content = _steelForcesTab;
            _tabForces.Header = CommonStrings.ForcesTab;
            // Only this one tab is added, so the forces editor fills the whole control panel.
            _mainTabControl.Items.Add(_tabForces);

            //Add tab panels to the current control layout
            (controlPanel).Content = _mainTabControl;
        }

        /// <summary>
        /// inicializing viewer
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void InitializeViewer(Border viewerPanel)
        {
            _viewer = new Straight2JoinViewer();
            _viewer.SetDescriptionElement = DescriptionElementEnum.E1Steel;
            _viewer.VisibleLoad = true;
            _viewer.VisibleDimensionAsSymbol = true;
            // The logic is built around this same viewer instance, and the display options above
            // are set before the viewer is placed in viewerPanel.
            _viewer.ViewerLogic = new ViewerLogicStraight2Bar(_viewer);
            viewerPanel.Child = _viewer;
        }

        /// <summary>
        /// getting viewer
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override UserControl GetViewer()
        {
            return _viewer;
        }

        /// <summary>
        /// Method fired when connector's data changes on the connection selector.
        /// Its data context is inherited from the selected
        /// node data context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LayoutDataContextChanged(object sender,
                      DependencyPropertyChangedEventArgs e,
                      Border viewerPanel,
                      ScrollViewer controlsPanel)
        {
            ConnectionData connectionData = null;

            // The `as` cast gives null for any new value that is not ConnectionData, and that null
            // then reaches both data contexts below.
            connectionData = e.NewValue as ConnectionData;

            _viewer.DataContext = connectionData;

            // A null connection also clears the forces tab, so the tab does not keep showing the
            // forces of the previously selected connection.
            if (connectionData != null)
            {
                _steelForcesTab.DataContext = connectionData.Forces;
            }
            else
            {
                _steelForcesTab.DataContext = null;
            }
        }

        /// <summary>
        /// method fired when user controll is made current
        /// (activates new control),
        /// Viewer component is set to make work with mouse now
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Selected()
        {
            base.Selected();
            // Runs after the base activation each time this layout becomes current, and applies
            // SetKmodStyle to the forces tab again.
            _steelForcesTab.SetKmodStyle();
        }
        #endregion
    }
}
