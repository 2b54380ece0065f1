using System.Diagnostics;
using System.Windows.Controls;

namespace BIMCommonUtils
{
    public static class HelpOnlineHelper
    {
        /// <summary>
        /// Adds to the menu an item that opens the help given by helpKey (an address or a file).
        /// </summary>
        public static void InitializeHelpOnlineMenu(Menu menu, string helpKey)
        {
            var item = new MenuItem { Header = "Help online" };
            item.Click += (sender, e) => Process.Start(helpKey);
            menu.Items.Add(item);
        }
    }
}
