using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace BIMCommonUtils.Logger
{
    /// <summary>
    /// List of log items; can be shown in a window of its own.
    /// </summary>
    public class LoggerControl : UserControl
    {
        readonly ListBox list = new ListBox();

        public LoggerControl()
        {
            Content = list;
        }

        public void SetLogger(IEnumerable items)
        {
            list.ItemsSource = items;
        }

        public Window GetLoggerWindow(string title)
        {
            // The control becomes the window content, so it cannot sit in another tree at the same
            // time.
            var window = new Window { Title = title, Width = 600, Height = 400, Content = this };
            // Owner only when the main window is loaded; WPF rejects an owner that has not been
            // shown.
            if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow.IsLoaded)
            {
                window.Owner = Application.Current.MainWindow;
            }
            return window;
        }
    }
}
