/*
 * Builds the forces panel of a connection layout. InitializeControl wraps a new AngledForces
 * control in a single tab and places it in the control panel. LayoutDataContextChanged then binds
 * that control to the Forces of incoming ConnectionData, and Selected restyles it. Since forces is
 * created only in InitializeControl, that method must run before either of the others.
 */
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls.BaseLayouts;
using AngledTimberTimberConnectionModule.Controls.ForcesControls;
using BaseConnectionModule.Resources;


namespace AngledTimberTimberConnectionModule.BusinessObjects.Layouts
{
    public class AngledForcesLayoutContent : LayoutContent
    {
        /// <summary>
        /// Created in InitializeControl and null until then.
        /// </summary>
        AngledForces forces;
		
		protected FrameworkElement viewer;
		protected TabControl TABS;

        public override void InitializeViewer(Border viewerPanel)
        {
         
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            this.TABS = new TabControl();

            TabItem forces_tab;
            forces = new AngledForces();
            forces_tab = new TabItem();
            forces_tab.Content = forces;
            forces_tab.Header = CommonStrings.ForcesTab;
            TABS.Items.Add(forces_tab);

            controlPanel.Content = TABS;
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            ConnectionData con_data;

            // A null value or any non-ConnectionData value falls to the else branch, which clears
            // both bindings so no stale forces stay on screen.
            if (e.NewValue is ConnectionData && (con_data = e.NewValue as ConnectionData) != null)
            {
                forces.DataContext = con_data.Forces;
                // The viewer is optional, so the null check lets data changes go through when none
                // is set.
                if (viewer != null) viewer.DataContext = con_data;
            }
            else
            {
                forces.DataContext = null;
                if (viewer != null) viewer.DataContext = null;
            }
        }

        public override void Selected()
        {
            base.Selected();

            // Runs after the base selection logic, each time the layout is selected.
            forces.SetKmodStyle();
        }
    }
}
