using System.Windows.Controls;

namespace WoodConnections.Controls
{
    /// <summary>
    /// The report details of the connection (its DataContext) that the calculation note prints.
    /// </summary>
    public partial class ReportParameters : UserControl
    {
        public ReportParameters()
        {
            InitializeComponent();
        }
    }
}
