/*
 * Sets up the elements page viewer for an angled, circled timber–timber bolted connection. It
 * creates a new circled two-join viewer that draws bolts, shows dimensions as symbols, and hides
 * the menu and loads, driven by circled two-bar viewer logic. The constructor adds nothing to the
 * base class.
 */
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts.Circled 
{
    /// <summary>
    /// BoltedAngledCircledTTElementsLayoutContent.
    /// </summary>
    public class BoltedAngledCircledTTElementsLayoutContent : AngledTimberTimberConnectionModule.BusinessObjects.Layouts.AngledElementsLayoutContent 
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltedAngledCircledTTElementsLayoutContent"/> class.
        /// </summary>
        public BoltedAngledCircledTTElementsLayoutContent() 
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

            // Clearing the panel first detaches any previous viewer before the new one is inserted
            // at the end.
            viewerPanel.Child = null;
            this.viewer = new Controls.Viewers.AngleCircled2JoinViewer();
            viewer = this.viewer as Controls.Viewers.AngleCircled2JoinViewer;
            viewer.VisibleDimensionAsSymbol = true;
            viewer.VisibleLoad = false;
            viewer.IsContinuousE2 = false;
            viewer.VisibleMenu = false;
            // The bolts are drawn.
            viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Bolt;
            // The logic is attached once all display flags are set, just before the viewer is
            // placed in the panel.
            viewer.ViewerLogic = new Viewers.Logic.ViewerLogicAngleCircled2Bar(viewer);
            viewerPanel.Child = this.viewer;
        }

        #endregion

    }
}
