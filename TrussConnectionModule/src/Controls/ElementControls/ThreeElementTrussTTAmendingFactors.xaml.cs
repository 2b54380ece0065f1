using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using TrussConnectionModule.BusinessObjects;

namespace TrussConnectionModule.Controls.ElementControls
{
    /// <summary>
    /// Interaction logic for ThreeElementTrussTTAmendingFactors.xaml
    /// </summary>
    public partial class ThreeElementTrussTTAmendingFactors : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeElementTrussTTAmendingFactors"/> class.
        /// </summary>
        public ThreeElementTrussTTAmendingFactors()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the DataContextChanged event of this control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        protected void TrussTTAmendingFactors_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The 'as' cast yields null for any other context type, including when the context is
            // cleared; the sub-editors then keep their previous contexts.
            TrussTTData trussTTData = this.DataContext as TrussTTData;
            if (trussTTData != null)
            {
                // The first two members come from the first element of each sub-module, while the
                // third comes from this connection's own Elements list at index 1; all indexes
                // must exist or this throws.
                El1Amendings.DataContext = trussTTData.ConnectionModules[0].Elements[0];
                El2Amendings.DataContext = trussTTData.ConnectionModules[1].Elements[0];
                El3Amendings.DataContext = trussTTData.Elements[1];
                GammaComponents.DataContext = trussTTData;
            }
        }
    }
}
