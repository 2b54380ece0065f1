/*
 * Builds the joint viewer for a four-element timber-to-timber bolted truss layout.
 * InitializeViewer clears the given border and creates an Angle4JoinViewer that shows dimensions
 * as symbols, hides loads and the menu, and draws bolts as connectors. It then attaches a
 * ViewerLogicAngle4Bar bound to that viewer and puts the viewer into the border.
 */
using System.Windows.Controls;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using TrussConnectionModule.BusinessObjects.Layouts;

namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts
{
    #region Using Directives
    #endregion
    public class Bolted4ElementsTrussTTElementsLayoutContent : FourElementTrussLayoutContent
    {
        #region Constructors
        public Bolted4ElementsTrussTTElementsLayoutContent() { }


        #endregion

        public override void InitializeViewer(Border viewerPanel)
        {
            viewerPanel.Child = null;
            this.viewer = new Angle4JoinViewer();
            // The cast cannot give null here, because viewer was just set to an Angle4JoinViewer.
            Angle4JoinViewer viewerElement = this.viewer as Angle4JoinViewer;
            viewerElement.VisibleDimensionAsSymbol = true;
            viewerElement.VisibleLoad = false;
            viewerElement.VisibleMenu = false;
            viewerElement.DrawConnector = DrawConnectorEnum.Bolt;
            // The logic object takes the viewer it drives, so it can only be created after the
            // viewer exists.
            viewerElement.ViewerLogic = new ViewerLogicAngle4Bar(viewerElement);
            viewerPanel.Child = this.viewer;
        }
    }
}
