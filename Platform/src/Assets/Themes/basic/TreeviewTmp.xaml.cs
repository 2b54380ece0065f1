using System.Windows;
using System.Windows.Input;

namespace Platform.Assets.Themes.basic
{
    public partial class TreeviewTmp : ResourceDictionary
    {
        public TreeviewTmp()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// shut down double click to expand on items in the tree 
        /// </summary>
        private void Document_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking it handled stops a double click from toggling the item's expansion.
            e.Handled = true;
        }

        /// <summary>
        /// shut down single click to select it on items in the tree 
        /// </summary>
        private void Comment_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking it handled keeps the click from selecting the comment.
            e.Handled = true;
        }
    }
}
