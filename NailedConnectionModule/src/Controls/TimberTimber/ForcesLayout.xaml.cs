/*
 * Code-behind for a XAML-defined WPF user control; its constructor only loads the markup.
 */
using NailedConnectionModule.Controls;
using System.Windows;
using System.Windows.Controls;

namespace NailedConnectionModule.Controls.TimberTimber
{
    /// <summary>
    /// Interaction logic for ForcesLayout.xaml
    /// </summary>
    public partial class ForcesLayout : UserControl
    {
        public ForcesLayout()
        {
            // Must run before any named element is used.
            InitializeComponent();
        }
    }
}
