using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Provides utility methods for working with common controls.
    /// </summary>
    public class ControlsUtil
    {
        /// <summary>
        /// Constructs a pop-up window with the specified control as its content.
        /// </summary>
        /// <param name="control">The control to be displayed in the pop-up window.</param>
        /// <returns>The constructed pop-up window.</returns>
        public static Window ConstructPopUp(UserControl control)
        {
            return ConstructPopUp(control, string.Empty);
        }

        /// <summary>
        /// Constructs a pop-up window with the specified control and title.
        /// </summary>
        /// <param name="control">The control to be displayed in the pop-up window.</param>
        /// <param name="title">The title of the pop-up window.</param>
        /// <returns>The constructed pop-up window.</returns>
        public static Window ConstructPopUp(UserControl control, string title)
        {
            Window popupWindow = new Window();
            // Both the main window and an explicit control.Width are needed, because Left is
            // computed from them. The window sizes itself to its content, so Width and Height only
            // set the position, not the size.
            popupWindow.Left = Application.Current.MainWindow.Left + Application.Current.MainWindow.ActualWidth / 2 - control.Width / 2;
            // This places the window a little above the vertical centre. Example: Top 100,
            // ActualHeight 800 and control Height 200 give 100 + 400 - 125 - 30 = 345.
            popupWindow.Top = Application.Current.MainWindow.Top + Application.Current.MainWindow.ActualHeight / 2 - (control.Height + 50) / 2 - 30;
            popupWindow.Content = control;
            popupWindow.SizeToContent = SizeToContent.WidthAndHeight;
            popupWindow.Title = title;
            popupWindow.WindowStyle = WindowStyle.ToolWindow;
            popupWindow.ResizeMode = ResizeMode.NoResize;
            popupWindow.ShowInTaskbar = false;
            popupWindow.Topmost = true;
            popupWindow.Focus();
            // Escape and Enter both just close the window, without setting a DialogResult. A key
            // reaches this handler only if the focused control leaves KeyDown unhandled.
            popupWindow.KeyDown += (sender, args) => { if (args.Key == Key.Escape) { var window = sender as Window; window?.Close(); } else if (args.Key == Key.Return) { var window = sender as Window; window?.Close(); } };
            return popupWindow;
        }
    }
}
