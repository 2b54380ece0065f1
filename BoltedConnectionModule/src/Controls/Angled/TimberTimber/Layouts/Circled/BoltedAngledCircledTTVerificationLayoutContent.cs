/*
 * Builds a verification layout with a connection drawing in the viewer panel and three result tabs
 * in the controls panel. InitializeViewer and InitializeControl create the viewer and result
 * controls. LayoutDataContextChanged then hands the whole ConnectionData to the viewer and each
 * part of its Results to the matching tab. Both initializers must run before a data context
 * change, because that handler uses their fields without null checks. Selected restyles and
 * rebuilds the two element result tabs when the layout is shown again.
 */
using System.Windows.Controls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using static BaseConnectionModule.ViewerElements.Entity;
using BaseConnectionModule.Resources;

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts.Circled
{
    public class BoltedAngledCircledTTVerificationLayoutContent: LayoutContent
    {
        #region Fields

        private TabControl tbResults = new TabControl();
        private BaseConnectionModule.CommonControls.ResultEcForm1 ECForm;
        private BaseConnectionModule.CommonControls.ResultsControls.ElementResult er1;
        private BaseConnectionModule.CommonControls.ResultsControls.ElementResult er2;
        /// <summary>
        /// Assigned only in InitializeViewer and read in LayoutDataContextChanged, so that call
        /// order is required.
        /// </summary>
        private AngleCircled2JoinViewer angledviewer;

        #endregion

        #region Methods

        #region Viewers

        public override void InitializeViewer(Border viewerPanel)
        {
            angledviewer = new AngleCircled2JoinViewer();
            angledviewer.VisibleDimensionAsSymbol = false;
            angledviewer.VisibleLoad = true;
            angledviewer.IsContinuousE2 = false;
            angledviewer.VisibleMenu = false;
            angledviewer.DrawConnector = DrawConnectorEnum.None;

            // The viewer logic is given the viewer it drives, after the display flags above are
            // already set.
            angledviewer.ViewerLogic = new ViewerLogicAngleCircled2Bar(angledviewer);

            viewerPanel.Child = angledviewer;
        }

        #endregion

        #region Controls

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            tbResults.SelectionChanged += new SelectionChangedEventHandler(delegate ( object sender, SelectionChangedEventArgs e)
                {
                });

            // Tabs are added in a fixed order: common results, then the first element, then the
            // second element, which is the only one with Cracking set.
            ECForm = new BaseConnectionModule.CommonControls.ResultEcForm1();

            TabItem t1;
            TabItem t2;
            TabItem t3;

            t1 = new TabItem();
            t1.Content = ECForm;
            t1.Header = CommonStrings.ResultsTab1Header;
            tbResults.Items.Add(t1);

            er1 = new BaseConnectionModule.CommonControls.ResultsControls.ElementResult();
            t2 = new TabItem();
            er1.BuildControl();
            t2.Content = er1;
            t2.Header = CommonStrings.ResultsTabOtherHeader;
            tbResults.Items.Add(t2);

            er2 = new BaseConnectionModule.CommonControls.ResultsControls.ElementResult();
            er2.Cracking = true;
            er2.BuildControl();

            t3 = new TabItem();
            // The shared header text is used as a format string, with the type string passed as
            // its argument.
            t3.Header = string.Format(CommonStrings.ResultsTab2Header, CommonStrings.AngledWoodWoodType);
            t3.Content = er2;
            tbResults.Items.Add(t3);

            controlPanel.Content = tbResults;
        }

        #endregion

        #endregion


        #region Definition

        public override void LayoutDataContextChanged(
            object sender,
            System.Windows.DependencyPropertyChangedEventArgs e,
            Border viewerPanel, ScrollViewer controlsPanel)
        {
            // The base handler runs first, before any of this layout's own controls are updated.
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);

            BaseConnectionModule.BusinessObjects.ConnectionData mydata = null;

            // A null context clears all four bindings and returns early, so the code below never
            // reads Results from a null value.
            if (e.NewValue == null)
            {
                ECForm.DataContext = null;
                angledviewer.DataContext = null;
                er1.DataContext = null;
                er2.DataContext = null;
                return;
            }
            else
            {
                mydata = e.NewValue as BaseConnectionModule.BusinessObjects.ConnectionData;
            }

            // Each result tab binds to its own part of Results, while the viewer gets the whole
            // object.
            ECForm.DataContext = mydata.Results.Common;

            //Viewers
            this.angledviewer.DataContext = mydata;

            er1.DataContext = mydata.Results.Element1;

            er2.DataContext = mydata.Results.Element2;
        }

        /// <summary>
        /// Acts only once InitializeControl has created both element results, and restyles both
        /// before rebuilding either.
        /// </summary>
        public override void Selected()
        {
            if (er1 != null)
            {
               if (er2 != null)
               {
                   er1.SetAnStyle();
                   er2.SetAnStyle();
                   er1.BuildControl();
                   er2.BuildControl();
               }
            }
        }

        #endregion
    }
}
