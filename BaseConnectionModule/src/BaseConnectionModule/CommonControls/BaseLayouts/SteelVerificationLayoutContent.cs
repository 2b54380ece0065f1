/*
 * Builds a three-tab results panel with common results plus one tab per connected element. When
 * the layout's data context changes, it hands each view its own part of the connection's results.
 * Whenever a tab is picked or the layout is selected, it rebuilds and restyles the two element
 * views. InitializeControl creates the tab control and sets the element views' flags, so the other
 * handlers act on state it prepares.
 */
using System.Windows.Controls;
using BaseConnectionModule.CommonControls.ResultsControls;

namespace BaseConnectionModule.CommonControls.BaseLayouts
{
    public abstract class SteelVerificationLayoutContent : LayoutContent
    {
        /// <summary>
        /// Fixed bracketed labels substituted into the localized ResultsTabOtherHeader format
        /// string to tell the two element tabs apart.
        /// </summary>
        const string Element1TabLabel = "[element 1]";
        const string Element2TabLabel = "[element 2]";

        ResultEcForm1 module02;
        ElementResult result1;
        ElementResult result2;
        TabControl tabs;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void InitializeControl(ScrollViewer controlPanel)
        {
            
            TabItem tab;

            tabs = new TabControl();

            tab = new TabItem();

            tab.Content = module02;

            tab.Header = Resources.CommonStrings.ResultsTab1Header;

            tabs.Items.Add(tab);


            tab = new TabItem();

            tab.Content = result1;

            // The flags are set before BuildControl so the built view shows only the chosen
            // checks: forces rather than stress for stretching, steel rather than stress for
            // shearing, plus compressing and bending.
            result1.StretchingStress = false;
            result1.StretchingForces = true;
            result1.ShearingStress = false;
            result1.ShearingSteel = true;
            result1.Compressing = true;
            result1.Bending = true;
            result1.BuildControl();

            tab.Header = string.Format(Resources.CommonStrings.ResultsTabOtherHeader, Element1TabLabel);

            tabs.Items.Add(tab);



            tab = new TabItem();

            tab.Content = result2;

            // Only block shearing is switched on for element 2; its other flags keep whatever
            // values they already had.
            result2.BlockShearing = true;
            
            result2.BuildControl();

            tab.Header = string.Format(Resources.CommonStrings.ResultsTabOtherHeader, Element2TabLabel);

            tabs.Items.Add(tab);

            // Any tab change rebuilds both element views, not just the newly selected one.
            tabs.SelectionChanged += new SelectionChangedEventHandler(tabs_SelectionChanged);
            

            controlPanel.Content = tabs;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void tabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (result1 != null && result2 != null)
            {
                // BuildControl runs before SetAnStyle so the style is applied to the freshly built
                // content.
                result1.BuildControl();
                result2.BuildControl();
                result1.SetAnStyle();
                result2.SetAnStyle();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LayoutDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            
            BusinessObjects.ConnectionData connection;

            // Any data context that is not ConnectionData, including null, clears all three views
            // so none keeps showing a previous connection's results.
            connection = e.NewValue as BusinessObjects.ConnectionData;

            if (connection != null)
            {
                module02.DataContext = connection.Results.Common;
                result1.DataContext = connection.Results.Element1;

                result2.DataContext = connection.Results.Element2;

            }
            else
            {
                module02.DataContext = null;
                result1.DataContext = null;

                result2.DataContext = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Selected()
        {
            // Base selection handling runs first, then the same guarded rebuild and restyle used
            // on tab changes.
            base.Selected();

            if (result1 != null && result2 != null)
            {
                result1.BuildControl();
                result2.BuildControl();
                result1.SetAnStyle();
                result2.SetAnStyle();
            }
        }
    }
}
