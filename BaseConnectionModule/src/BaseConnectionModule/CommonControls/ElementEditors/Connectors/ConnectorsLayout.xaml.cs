using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Interaction logic for ConnectorsLayout.xaml
/// </summary>
namespace BaseConnectionModule.CommonControls.ElementEditors.Connectors
{
    /// <summary>
    /// This class represents the layout of connectors for the element editor.
    /// It extends the UserControl class and implements the IComponentConnector interface.
    /// </summary>
    public partial class ConnectorsLayout : UserControl
    {
        /// <summary>
        /// Default constructor for the <see cref="ConnectorsLayout"/> class.
        /// </summary>
        public ConnectorsLayout()
        {
            // This loads the markup, which declares no child elements, so the control stays empty
            // until content is added to it.
            InitializeComponent();
        }
    }
}
