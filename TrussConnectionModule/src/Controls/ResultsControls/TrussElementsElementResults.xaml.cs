/*
 * Serves as the base for the truss results views: it loads the four-panel layout and calls the
 * virtual BuildControl, which is empty here, whenever the data context changes, so subclasses fill
 * the panels.
 */
using System.Windows;


namespace TrussConnectionModule.Controls.ResultsControls
{
    /// <summary>
    /// Interaction logic for TrussElementsElementResults.xaml
    /// </summary>
    public partial class TrussElementsElementResults
    {
        /// <summary>
        /// TrussElementsElementResults class constructor
        /// </summary>
        public TrussElementsElementResults()
        {
            InitializeComponent();
            // Subscribing after InitializeComponent means the named panels are already assigned by
            // the time BuildControl first runs.
            DataContextChanged += FourElementsElementResults_DataContextChanged;
        }

        protected void FourElementsElementResults_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            BuildControl();
        }

        public virtual void BuildControl()
        {

        }
    }
}
