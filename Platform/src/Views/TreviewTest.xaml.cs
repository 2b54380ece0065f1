/*
 * Tree view test control that stops item selection and double-click events by marking them
 * handled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Platform.Views
{
    public partial class TreviewTest : UserControl
    {
        public TreviewTest()
        {
            this.InitializeComponent();
        }

        private void TreeViewItem_Selected(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Handled in the preview phase, so bubbling double-click handlers do not see it.
        /// </summary>
        private void TreeViewItem_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var clickCount = e.ClickCount;
            e.Handled = true;
        }
    }
}
