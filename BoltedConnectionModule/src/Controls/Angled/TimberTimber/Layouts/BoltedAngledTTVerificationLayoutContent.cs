/*
 * Builds the verification panel for an angled timber-to-timber bolted connection: a viewer drawing
 * the two joined bars, and a tab control with a common result form and one result tab per element.
 * InitializeViewer and InitializeControl create the fields that LayoutDataContextChanged then
 * fills, so they must run first. A new ConnectionData sends its Results.Common, Element1 and
 * Element2 to the three tabs and the whole connection to the viewer. Showing the layout or
 * switching tabs rebuilds both element result controls and reapplies their style.
 */
using System.Windows.Controls;
using BaseConnectionModule;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.CommonControls.ResultsControls;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using System;
using BaseConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects;
using System.Windows;
using BaseConnectionModule.ViewerElements;
using static BaseConnectionModule.ViewerElements.Entity;

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts
{
    // Verification Panel
    public class BoltedAngledTTVerificationLayoutContent : LayoutContent
    {

        /// <summary>
        /// Created in the constructor so it exists before InitializeControl attaches its handler
        /// and tabs.
        /// </summary>
        TabControl tabControl;
        ResultEcForm1 resultForm;
        ElementResult elementResult1, elementResult2;
        Angle2JoinViewer viewer2;


        public BoltedAngledTTVerificationLayoutContent()
        {
            tabControl = new TabControl();
        }

        public override void InitializeViewer(Border viewerPanel)
        {
            // The viewer shows loads and connector dimensions as values rather than symbols, and
            // draws every connector as a bolt.
            this.viewer2 = new Angle2JoinViewer();

            viewer2.VisibleLoad = true;

            viewer2.VisibleDimensionAsSymbol = false;

            viewer2.VisibleDimensionForConnectors = true;

            viewer2.DrawConnector = DrawConnectorEnum.Bolt;

            viewer2.ViewerLogic = new ViewerLogicAngle2Bar(viewer2);

            viewerPanel.Child = this.viewer2;
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            // The handler is attached before the element results exist, so a SelectionChanged
            // raised while tabs are being added meets the null check in the handler and returns.
            tabControl.SelectionChanged += new SelectionChangedEventHandler(tabControl_SelectionChanged);

            resultForm = new ResultEcForm1();

            TabItem tab1 = new TabItem();
            
            tab1.Content = resultForm;
            
            tab1.Header = CommonStrings.ResultsTab1Header;

            tabControl.Items.Add(tab1);

            elementResult1 = new ElementResult();

            TabItem tab2 = new TabItem();

            elementResult1.BuildControl();

            tab2.Content = elementResult1;

            // The header number matches the element the tab shows, so tab 2 is element 1 and tab 3
            // is element 2.
            tab2.Header = String.Format(CommonStrings.ResultsTabOtherHeader, "1");

            tabControl.Items.Add(tab2);

            elementResult2 = new ElementResult();

            // Only the second element's result shows cracking, and the flag is set before its
            // first BuildControl call.
            elementResult2.Cracking = true;

            elementResult2.BuildControl();

            TabItem tab3 = new TabItem();

            tab3.Header = String.Format(CommonStrings.ResultsTabOtherHeader, "2");

            tab3.Content = elementResult2;

            tabControl.Items.Add(tab3);

            controlPanel.Content = tabControl;
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both element results are null until InitializeControl has created them.
            if (elementResult1 == null || elementResult2 == null)
                return;

            elementResult1.BuildControl();
            elementResult2.BuildControl();
            elementResult1.SetAnStyle();
            elementResult2.SetAnStyle();
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e,
            System.Windows.Controls.Border viewerPanel, ScrollViewer controlsPanel)
        {
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);

            // A null context clears all four data contexts so no earlier connection's results stay
            // on screen.
            if (e.NewValue != null)
            {
                ConnectionData connection = e.NewValue as ConnectionData;

                resultForm.DataContext = connection.Results.Common;

                viewer2.DataContext = connection;

                elementResult1.DataContext = connection.Results.Element1;

                elementResult2.DataContext = connection.Results.Element2;
            }
            else
            {
                resultForm.DataContext = null;

                viewer2.DataContext = null;

                elementResult1.DataContext = null;

                elementResult2.DataContext = null;
            }
        }

        public override void Selected()
        {
            // Selected can be called before InitializeControl, when there is nothing yet to
            // rebuild.
            if (elementResult1 == null || elementResult2 == null)
                return;

            elementResult1.BuildControl();
            elementResult2.BuildControl();
            elementResult1.SetAnStyle();
            elementResult2.SetAnStyle();
        }
    }
}
