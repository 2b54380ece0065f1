/*
 * Code-behind for a WPF user control whose content comes entirely from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using NailedConnectionModule.Controls;

namespace NailedConnectionModule.Controls.TimberTimber
{
    /// <summary>
    /// Interaction logic for MemoLayout.xaml
    /// </summary>
    public partial class MemoLayout : UserControl
    {
        public MemoLayout()
        {
            // Loads that markup into the control.
            InitializeComponent();
        }
    }
}
