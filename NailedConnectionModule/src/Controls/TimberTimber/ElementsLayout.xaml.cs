using System.Windows;
using System.Windows.Controls;
using NailedConnectionModule.Controls;

namespace NailedConnectionModule.Controls.TimberTimber
{
    /// <summary>
    /// Interaction logic for ElementsLayout.xaml
    /// </summary>
    public partial class ElementsLayout : UserControl
    {
    }
}
