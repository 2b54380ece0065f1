/*
 * Builds the verification view for a three-element bolted timber truss connection. It puts an
 * Angle3JoinViewer in the viewer panel and a tab control with two result tabs in the control
 * panel. InitializeViewer and InitializeControl create the fields that LayoutDataContextChanged
 * and Selected later use, so they must run first. When the layout's data context changes, parts of
 * the ConnectionData are handed to the viewer and the result controls. When there is no
 * ConnectionData, all three are cleared.
 */
using System;

using System.Windows.Controls;
using TrussConnectionModule.Controls.ResultsControls;
using BoltedConnectionModule.Controls.Viewers;
using System.Windows;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.BusinessObjects;
using static BaseConnectionModule.ViewerElements.Entity;
using BaseConnectionModule.CommonControls;

namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss
{
    public class Bolted3ElementsTrussTTVerificationLayoutContent : LayoutContent
    {
        /// <summary>
        /// Created in the constructor so the tab control exists before InitializeControl subscribes
        /// to it and fills it.
        /// </summary>
        TabControl CustomControl;
        ResultEcForm1 generalResult;
        ThreeElementsElementResults appliedTrussBoltedResult;
        UserControl viewer;

        public Bolted3ElementsTrussTTVerificationLayoutContent()
        {
            CustomControl = new TabControl();
        }

        public override void InitializeViewer(Border viewerPanel)
        {
            Angle3JoinViewer angle3JoinViewer;
            // Detaches any earlier viewer before a new one is created and attached.
            viewerPanel.Child = null;
            viewer = new Angle3JoinViewer();
            angle3JoinViewer = (Angle3JoinViewer)viewer;
            {
                // Shows loads and connector dimensions but no connectors, menu or symbolic
                // dimensions, and treats the third element as not continuous.
                angle3JoinViewer.DrawConnector = DrawConnectorEnum.None;
                angle3JoinViewer.VisibleMenu = false;
                angle3JoinViewer.VisibleLoad = true;
                angle3JoinViewer.VisibleDimensionAsSymbol = false;
                angle3JoinViewer.VisibleDimensionForConnectors = true;
                angle3JoinViewer.IsContinuousE3 = false;
                // The viewer logic gets the viewer instance it works on.
                angle3JoinViewer.ViewerLogic = new ViewerLogicAngle3Bar(angle3JoinViewer);

                viewerPanel.Child = viewer;
            }
        }
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            //Events
            {
                // Each call adds this handler and both tabs again, because nothing is removed
                // first.
                CustomControl.SelectionChanged += new SelectionChangedEventHandler(customControl_SelectionChanged);
            }
            {
                generalResult = new ResultEcForm1();
                TabItem tabItem1 = new TabItem();

                tabItem1.Content = generalResult;
                tabItem1.Header = BaseConnectionModule.Resources.CommonStrings.ResultsTab1Header;
                CustomControl.Items.Add(tabItem1);
            }
            {
                {
                    //Results: Internal Applied Forces (Truss as elements)
                    appliedTrussBoltedResult = new ThreeElementsElementResults();
                    {
                        TabItem tabItem1 = new TabItem();

                        // Builds the control before it is placed in the tab; Selected calls
                        // BuildControl again.
                        appliedTrussBoltedResult.BuildControl();
                        tabItem1.Content = appliedTrussBoltedResult;

                        // The three-element title is filled with three element names, each
                        // formatted with an empty string argument.
                        var headerText1 = String.Format(TrussConnectionModule.Resources.Strings.OtherTabsTitleThreeElements,
                                                        String.Format(TrussConnectionModule.Resources.Strings.ElementName, ""),
                                                        String.Format(TrussConnectionModule.Resources.Strings.ElementName, ""),
                                                        String.Format(TrussConnectionModule.Resources.Strings.ElementName, ""));
                        tabItem1.Header = headerText1;

                        CustomControl.Items.Add(tabItem1);
                    }
                }
            }
            //Custom Control
            {
                controlPanel.Content = CustomControl;
            }
        }

        /// <summary>
        /// Selecting a tab has no effect.
        /// </summary>
        private void customControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {

            // Base handling runs before the child controls get their new contexts.
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);
            ConnectionData cData = e.NewValue as ConnectionData;

            if (cData != null)
            {
                // The general form gets only the common results, and the element tab gets only
                // Element1's results.
                generalResult.DataContext = cData.Results.Common;

                //Applied Forces
                appliedTrussBoltedResult.DataContext = cData.Results.Element1;
                // The viewer gets the whole ConnectionData, not a part of the results.
                viewer.DataContext = cData;
            }
            else
            {
                // Any DataContext that is not ConnectionData, including null, clears all three
                // controls.
                generalResult.DataContext = null;

                //Applied Forces
                appliedTrussBoltedResult.DataContext = null;
                viewer.DataContext = null;
            }
        }

        public override void Selected()
        {
            base.Selected();
            // Rebuilds the element results each time the layout is selected.
            appliedTrussBoltedResult.BuildControl();
            var ctx = generalResult.DataContext;
            // WPF raises no change when a DataContext is set to its current value. Setting it to
            // null and back forces the form's bindings to refresh.
            generalResult.DataContext = null;
            generalResult.DataContext = ctx;
        }
    }
}
