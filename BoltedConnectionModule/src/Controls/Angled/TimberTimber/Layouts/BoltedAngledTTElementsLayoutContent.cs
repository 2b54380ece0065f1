/*
 * Puts an Angle2JoinViewer into the element layout's viewer panel, configured to hide loads, show
 * dimensions as symbols, leave IsContinuousE2 false and use ViewerLogicAngle2Bar. The base viewer
 * setup is not called, so this viewer alone fills the panel.
 */
using System.Windows.Controls;
using AngledTimberTimberConnectionModule.BusinessObjects.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts
{
    public class BoltedAngledTTElementsLayoutContent : AngledElementsLayoutContent
    {
        
        public override void InitializeViewer(Border viewerPanel)
        {
            viewerPanel.Child = null;
            viewer = new Angle2JoinViewer();
            Angle2JoinViewer v = viewer as Angle2JoinViewer;
            v.VisibleLoad = false;
            v.VisibleDimensionAsSymbol = true;
            v.IsContinuousE2 = false;
            v.ViewerLogic = new ViewerLogicAngle2Bar(v);
            viewerPanel.Child = v;
            viewerPanel.Child = viewer;
        }
    }
}
