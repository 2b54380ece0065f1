/*
 * WPF code-behind for a user control defined wholly in XAML; it adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NailedConnectionModule.Controls;
using Mouse = System.Windows.Input.Mouse;

namespace NailedConnectionModule.Controls.TimberTimber
{
    /// <summary>
    /// Interaction logic for ConnectorsLayout.xaml
    /// </summary>
    public partial class ConnectorsLayout : UserControl
    {
        public ConnectorsLayout()
        {
            // Builds the control's visual tree from its XAML markup.
            InitializeComponent();
        }
    }
}
