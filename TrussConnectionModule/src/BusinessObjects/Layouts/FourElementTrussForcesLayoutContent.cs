/*
 * Shows a four-element truss forces tab in the control panel and leaves the viewer panel empty.
 * When the layout's data context changes, the tab gets the connection's forces, and selecting the
 * layout refreshes the tab.
 */
using System.Windows.Controls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using TrussConnectionModule.Controls.ForcesControls;
using BaseConnectionModule.BusinessObjects;
using System.Windows;

namespace TrussConnectionModule.BusinessObjects.Layouts
{
    public class FourElementTrussForcesLayoutContent : LayoutContent
    {
        protected FourElementTrussForcesTab forces;
        /// <summary>
        /// Not assigned in this class, so the null checks below let it stay unset.
        /// </summary>
        protected UserControl viewer;

        public override void InitializeViewer(Border viewerPanel)
        {
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            controlPanel.Content = forces;
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            // A null value or one that isn't ConnectionData takes the else branch and clears both
            // data contexts.
            ConnectionData connectionData = e.NewValue as ConnectionData;

            if (connectionData != null)
            {
                // The tab binds only to the Forces part, while the viewer gets the whole
                // connection data.
                forces.DataContext = connectionData.Forces;
                if (viewer != null) viewer.DataContext = connectionData;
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
            forces.RefreshDataContext();
        }

        public FourElementTrussForcesLayoutContent()
        {
            forces = new FourElementTrussForcesTab();
        }
    }
}
