using System.Collections;
using System.Windows.Controls;

namespace BIMCommonUtils.Logger
{
    /// <summary>
    /// Menu entry of the log: its sub-items are the log items it was given.
    /// </summary>
    public class MenuLoggerComponent : MenuItem
    {
        public void SetLogger(IEnumerable items)
        {
            ItemsSource = items;
        }
    }
}
