/*
 * Sets up the continuous-forces viewer: the base setup runs, then an Angle2JoinViewer replaces the
 * panel content, showing loads and dimensions as symbols, with IsContinuousE2 set and
 * ViewerLogicAngle2Bar.
 */
using System.Windows.Controls;
using AngledTimberTimberConnectionModule.BusinessObjects.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts
{
    public class BoltedAngledTTForcesContLayoutContent : AngledContinuousForcesLayoutContent
    {
        public override void InitializeViewer(Border viewerPanel)
        {
            base.InitializeViewer(viewerPanel);
            // Clearing the child drops whatever the base placed in the panel before the new viewer
            // is assigned.
            viewerPanel.Child = null;
            viewer = new Angle2JoinViewer();
            Angle2JoinViewer v = viewer as Angle2JoinViewer;
            v.VisibleLoad = true;
            v.VisibleDimensionAsSymbol = true;
            v.IsContinuousE2 = true;
            v.ViewerLogic = new ViewerLogicAngle2Bar(v);
            viewerPanel.Child = viewer;
        }
        
    }
}
