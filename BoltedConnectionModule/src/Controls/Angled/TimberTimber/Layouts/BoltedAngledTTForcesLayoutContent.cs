/*
 * Replaces the viewer built by the base forces layout with a two-bar angle viewer that shows loads
 * and bolt connectors, then places it in the given panel.
 */
using AngledTimberTimberConnectionModule.BusinessObjects.Layouts;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;


namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts {
  public partial class BoltedAngledTTForcesLayoutContent : AngledForcesLayoutContent {

    public override void InitializeViewer(System.Windows.Controls.Border viewerPanel) {
      Angle2JoinViewer eg;
      base.InitializeViewer(viewerPanel);
      // Detaches whatever the base call put in the panel before the new viewer is created.
      viewerPanel.Child = null;
      viewer = new Angle2JoinViewer();
      eg = viewer as Angle2JoinViewer;
      eg.VisibleLoad = true;
      eg.VisibleDimensionAsSymbol = true;
      eg.IsContinuousE2 = false;
      eg.VisibleMenu = false;
      eg.DrawConnector = DrawConnectorEnum.Bolt;
      // The logic object is handed the same viewer instance it drives.
      eg.ViewerLogic = new ViewerLogicAngle2Bar(eg);
      viewerPanel.Child = viewer;
    }

    public BoltedAngledTTForcesLayoutContent() {
      InitializeLayout(this);
    }
  }
}
