/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
namespace BaseConnectionModule.CommonControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;

    public partial class CommonControl : UserControl
    {
        public CommonControl()
        {
            InitializeComponent();
        }
    }
}
