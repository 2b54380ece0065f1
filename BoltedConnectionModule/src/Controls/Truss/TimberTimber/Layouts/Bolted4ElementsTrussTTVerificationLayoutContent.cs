/*
 * Builds the verification page for a four-element bolted timber truss connection, made of a bolt
 * and load viewer and a tab control holding a common results form and an element results grid.
 * When the data context changes, the connection's general results go to the two result controls
 * and the connection itself goes to the viewer. Selecting the page or switching tabs rebuilds the
 * grid and refreshes the form. InitializeViewer and InitializeControl must run before the data
 * context changes, because the handlers use the controls they create.
 */
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.Resources;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using TrussConnectionModule.Controls.ResultsControls;


namespace BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts
{
    public class Bolted4ElementsTrussTTVerificationLayoutContent : LayoutContent
    {
        private TabControl tabControl1 = new TabControl();

        private ResultEcForm1 resultEcBar;

        private FourElementsElementResults dataGridName;


        protected Angle4JoinViewer viewer;

        public override void InitializeViewer(Border viewerPanel)
        {
            // Detaches any previous viewer before a new one is built, so the panel never holds
            // two.
            viewerPanel.Child = null;
            this.viewer = new Angle4JoinViewer();
            this.viewer.DrawConnector = DrawConnectorEnum.Bolt;
            this.viewer.VisibleMenu = false;
            this.viewer.VisibleLoad = true;
            this.viewer.VisibleDimensionAsSymbol = false;
            // The logic object is given the viewer it drives, so the viewer must exist first.
            this.viewer.ViewerLogic = new ViewerLogicAngle4Bar(this.viewer);
            viewerPanel.Child = viewer;
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            TabItem resultEcBarTabitem;
            this.tabControl1.SelectionChanged += this.HandleTabSelectionChanged;
            this.resultEcBar = new ResultEcForm1();
            resultEcBarTabitem = new TabItem() { Content = this.resultEcBar };
            resultEcBarTabitem.Header = CommonStrings.ResultsTab1Header;
            this.tabControl1.Items.Add(resultEcBarTabitem);
            this.dataGridName = new FourElementsElementResults();
            TabItem dataGridNameTabitem = new TabItem();
            this.dataGridName.BuildControl();
            dataGridNameTabitem.Content = this.dataGridName;
            // The header fills OtherTabsTitle with four formatted element names, one for each
            // element of the joint.
            dataGridNameTabitem.Header = string.Format(TrussConnectionModule.Resources.Strings.OtherTabsTitle,
                string.Format(TrussConnectionModule.Resources.Strings.ElementName, TrussConnectionModule.Resources.Strings.ElementName1),
                string.Format(TrussConnectionModule.Resources.Strings.ElementName, TrussConnectionModule.Resources.Strings.ElementName2),
                string.Format(TrussConnectionModule.Resources.Strings.ElementName, TrussConnectionModule.Resources.Strings.ElementName3),
                string.Format(TrussConnectionModule.Resources.Strings.ElementName, TrussConnectionModule.Resources.Strings.ElementName4));
            this.tabControl1.Items.Add(dataGridNameTabitem);
            controlPanel.Content = this.tabControl1;
        }

        /// <summary>
        /// Each tab switch rebuilds the grid here and then again inside Selected.
        /// </summary>
        private void HandleTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.dataGridName.BuildControl();
            this.Selected();
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);
            var connection = e.NewValue as ConnectionData;
            // A null or non-ConnectionData context clears all three controls rather than leaving
            // stale results shown.
            if (connection == null)
            {
                this.resultEcBar.DataContext = null;
                this.dataGridName.DataContext = null;
                this.viewer.DataContext = null;
                return;
            }
            // The cast assumes Results is a GeneralResults; any other type throws
            // InvalidCastException.
            this.resultEcBar.DataContext = ((GeneralResults)connection.Results).Common;
            // The grid is bound to the Element1 results.
            this.dataGridName.DataContext = ((GeneralResults)connection.Results).Element1;
            this.viewer.DataContext = connection;
        }

        public override void Selected()
        {
            object context;

            this.dataGridName.BuildControl();
            base.Selected();
            // Setting the DataContext to null and then back makes the form's bindings re-evaluate,
            // which assigning the same object again would not do.
            context = this.resultEcBar.DataContext;
            this.resultEcBar.DataContext = null;
            this.resultEcBar.DataContext = context;
        }

    }
}
