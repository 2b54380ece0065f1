/*
 * Places one ThreeElementTrussForcesTab, created once with the object, into the control panel and
 * leaves the viewer panel empty. It rebinds the tab and the viewer whenever the layout's data
 * context changes, and refreshes the tab's forces when the layout is selected.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls.BaseLayouts;
using System.Windows;
using System.Windows.Controls;
using TrussConnectionModule.Controls.ForcesControls;

namespace TrussConnectionModule.BusinessObjects.Layouts
{
    public class ThreeElementTrussForcesLayoutContent : LayoutContent
    {
        protected ThreeElementTrussForcesTab forces = new ThreeElementTrussForcesTab();

        /// <summary>
        /// This is never assigned here, yet LayoutDataContextChanged sets its DataContext
        /// unconditionally, so it must be set before that runs.
        /// </summary>
        protected UserControl viewer;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void InitializeViewer(Border viewerPanel)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            controlPanel.Content = forces;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            // The tab binds to the connection's Forces while the viewer gets the whole
            // ConnectionData, and any other value, null included, clears both.
            if (e.NewValue is ConnectionData connectionData)
            {
                forces.DataContext = connectionData.Forces;
                viewer.DataContext = connectionData;
            }
            else
            {
                forces.DataContext = null;
                viewer.DataContext = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Selected()
        {
            base.Selected();
            // This runs after the base selection logic, so the tab shows current forces each time
            // the layout is chosen.
            forces.RefreshForces();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ThreeElementTrussForcesLayoutContent()
        {
        }

    }
}
