/*
 * Sets up the forces view for the same three-element timber-to-timber bolted joint.
 * InitializeControl puts the inherited forces editor on a single tab in the scroll panel.
 * InitializeViewer builds the same bolt-drawing angle-join viewer as the elements view, except
 * that loads are shown.
 */
using BaseConnectionModule.Resources;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using System.Windows.Controls;
using static BaseConnectionModule.ViewerElements.Entity;

namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss
{
    public class Bolted3ElementsTrussTTForcesLayoutContent : TrussConnectionModule.BusinessObjects.Layouts.ThreeElementTrussForcesLayoutContent
    {
        private TabControl tabControl;

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            TabItem tabItem = new TabItem();
            tabControl = new TabControl();
            // The inherited forces control becomes the content of the only tab.
            tabItem.Content = forces;
            tabItem.Header = CommonStrings.ForcesTab;
            tabControl.Items.Add(tabItem);
            // Whatever the scroll panel held before is replaced by the new tab control.
            controlPanel.Content = tabControl;
        }

        public override void InitializeViewer(Border viewerPanel)
        {
            viewerPanel.Child = null;
            Angle3JoinViewer angleViewer = new Angle3JoinViewer();
            viewer = angleViewer;
            angleViewer.DrawConnector = DrawConnectorEnum.Bolt;
            angleViewer.VisibleMenu = false;
            // Loads are drawn here, unlike in the elements view, so the viewer shows the forces
            // being edited.
            angleViewer.VisibleLoad = true;
            angleViewer.VisibleDimensionAsSymbol = true;
            angleViewer.VisibleDimensionForConnectors = false;
            angleViewer.IsContinuousE3 = false;
            angleViewer.ViewerLogic = new ViewerLogicAngle3Bar(angleViewer);
            viewerPanel.Child = viewer;
        }


    }
}
