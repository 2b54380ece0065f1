/*
 * Sets up the forces page viewer for an angled, circled timber–timber bolted connection. It
 * matches the elements page except that loads are shown. The base viewer setup runs first, and its
 * result is then replaced by a circled two-join viewer that draws bolts and uses circled two-bar
 * viewer logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts.Circled 
{
    /// <summary>
    /// BoltedAngledCircledTTForcesLayoutContent.
    /// </summary>
    public class BoltedAngledCircledTTForcesLayoutContent : AngledTimberTimberConnectionModule.BusinessObjects.Layouts.AngledForcesLayoutContent {

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltedAngledCircledTTForcesLayoutContent"/> class.
        /// </summary>
        public BoltedAngledCircledTTForcesLayoutContent() 
        {
        }

        #region ViewerPanel

        /// <summary>
        /// Initializes the viewer.
        /// </summary>
        /// <param name="viewerPanel">The viewer panel.</param>
        public override void InitializeViewer(System.Windows.Controls.Border viewerPanel)
        {
            Controls.Viewers.AngleCircled2JoinViewer viewer = null;

            base.InitializeViewer(viewerPanel);
            // This removes whatever the base call placed in the panel, so only the viewer built
            // below is shown.
            viewerPanel.Child = null;
            this.viewer = new Controls.Viewers.AngleCircled2JoinViewer();
            viewer = this.viewer as Controls.Viewers.AngleCircled2JoinViewer;
            viewer.VisibleDimensionAsSymbol = true;
            // Loads are visible here, unlike on the elements and connectors pages.
            viewer.VisibleLoad = true;
            viewer.IsContinuousE2 = false;
            viewer.VisibleMenu = false;
            viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Bolt;
            viewer.ViewerLogic = new Viewers.Logic.ViewerLogicAngleCircled2Bar(viewer);
            viewerPanel.Child = this.viewer;
        }

        #endregion

    }
}
