/*
 * Lays out the forces view for a four-element timber-to-timber bolted truss. InitializeControl
 * wraps the inherited forces content in the only tab of a new tab control and shows that in the
 * scroll viewer. InitializeViewer fills the border with a bolt-drawing Angle4JoinViewer driven by
 * ViewerLogicAngle4Bar, which, unlike the elements layout, displays loads.
 */
using System.Windows.Controls;
using BaseConnectionModule.Resources;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using TrussConnectionModule.BusinessObjects.Layouts;

namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts
{
    #region Using Directives
    #endregion
    public class Bolted4ElementsTrussTTForcesLayoutContent : FourElementTrussForcesLayoutContent
    {
        /// <summary>
        /// Holds the tab control made by InitializeControl. It stays null until the first call and
        /// is replaced on each later call.
        /// </summary>
        private TabControl m_outerTabControl;
        #region Constructors
        public Bolted4ElementsTrussTTForcesLayoutContent()
        {

        }


        #endregion

        #region Public Events Methods
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            TabItem tabItem = new TabItem();
            this.m_outerTabControl = new TabControl();
            // The tab shows the forces content inherited from the base layout, so that content
            // must already be set before this call.
            tabItem.Content = this.forces;
            tabItem.Header = CommonStrings.ForcesTab;
            this.m_outerTabControl.Items.Add(tabItem);
            controlPanel.Content = this.m_outerTabControl;
        }

        public override void InitializeViewer(Border viewerPanel)
        {
            viewerPanel.Child = null;
            this.viewer = new Angle4JoinViewer();
            Angle4JoinViewer viewerElement = this.viewer as Angle4JoinViewer;
            viewerElement.VisibleDimensionAsSymbol = true;
            // Loads are switched on here so the viewer shows the applied forces on the joint.
            viewerElement.VisibleLoad = true;
            viewerElement.VisibleMenu = false;
            viewerElement.DrawConnector = DrawConnectorEnum.Bolt;
            viewerElement.ViewerLogic = new ViewerLogicAngle4Bar(viewerElement);
            viewerPanel.Child = this.viewer;
        }
        #endregion
    }
}
