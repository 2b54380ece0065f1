/*
 * Sets up the viewer for the elements view of a three-element timber-to-timber bolted truss joint.
 * It puts a new angle-join viewer in the panel, set to draw bolts as connectors, hide the menu and
 * the loads, and show dimensions as symbols.
 */
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss
{
    public class Bolted3ElementsTrussTTElementsLayoutContent : TrussConnectionModule.BusinessObjects.Layouts.ThreeElementTrussLayoutContent
    {
        public override void InitializeViewer(Border viewerPanel)
        {
            viewerPanel.Child = null;
            Angle3JoinViewer angleViewer = new Angle3JoinViewer();
            // The new viewer is kept in the inherited viewer field, and that field is what goes
            // into the panel at the end.
            viewer = angleViewer;
            angleViewer.DrawConnector = DrawConnectorEnum.Bolt;
            angleViewer.VisibleMenu = false;
            angleViewer.VisibleLoad = false;
            angleViewer.VisibleDimensionAsSymbol = true;
            angleViewer.VisibleDimensionForConnectors = false;
            angleViewer.IsContinuousE3 = false;
            // The logic object is built around this viewer instance, so it is attached only after
            // the viewer exists.
            angleViewer.ViewerLogic = new ViewerLogicAngle3Bar(angleViewer);
            viewerPanel.Child = viewer;
        }

    }

}
