/*
 * Builds a control panel holding a tab control with a single forces tab, then passes the Forces
 * part of incoming ConnectionData to that tab and the whole data to the viewer. InitializeControl
 * must run before LayoutDataContextChanged or Selected, because both use the forces control it
 * creates.
 */
using System.Windows;
using System.Windows.Controls;
using AngledTimberTimberConnectionModule.Controls.ForcesControls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.Resources;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Layouts
{
    public class AngledContinuousForcesLayoutContent : LayoutContent
    {
        /// <summary>
        /// Stays null until InitializeControl creates it.
        /// </summary>
        private AngledContinuousForces _angledContinuousForces;
        protected FrameworkElement viewer;
        protected TabControl TABS;

        public override void InitializeViewer(Border viewerPanel)
        {
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            TabItem tabForces = new TabItem();
            TABS = new TabControl();
            _angledContinuousForces = new AngledContinuousForces();
            tabForces.Content = _angledContinuousForces;
            tabForces.Header = CommonStrings.ForcesTab;
            TABS.Items.Add(tabForces);
            controlPanel.Content = TABS;
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            // Any new value that is not ConnectionData, null included, goes to the else branch and
            // clears both data contexts, so no stale data stays bound.
            var data = e.NewValue as ConnectionData;
            if (data != null)
            {
                _angledContinuousForces.DataContext = data.Forces;
                viewer.DataContext = data;
            }
            else
            {
                _angledContinuousForces.DataContext = null;
                viewer.DataContext = null;
            }
        }

        public override void Selected()
        {
            base.Selected();
            // Called after the base selection handling, so the forces control gets SetKmodStyle
            // again every time this layout is selected.
            _angledContinuousForces.SetKmodStyle();
        }
    }
}
