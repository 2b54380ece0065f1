/*
 * Code-behind for a WPF user control laid out wholly in XAML; the constructor just loads that
 * markup.
 */
using NailedConnectionModule.Controls;
using System.Windows;
using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace NailedConnectionModule.Controls.TimberTimber
{
    /// <summary>
    /// Interaction logic for VerificationLayout.xaml
    /// </summary>
    public partial class VerificationLayout : UserControl
    {
        public VerificationLayout()
        {
            // Creates the elements declared in the XAML file.
            InitializeComponent();
        }
    }
}
