using System.Windows;
using System.Windows.Controls;

namespace BIMCommonUtils.About
{
    /// <summary>
    /// About box: title, version and a text, closed by its button.
    /// </summary>
    public class AboutDialog : Window
    {
        /// <summary>
        /// The button is both default and cancel, so Enter and Escape close the dialog. CenterOwner
        /// takes effect only when the caller sets Owner before showing the dialog.
        /// </summary>
        public AboutDialog(string title, string version, string text)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var close = new Button { Content = "OK", IsDefault = true, IsCancel = true, Width = 80, Margin = new Thickness(8), HorizontalAlignment = HorizontalAlignment.Right };
            close.Click += (sender, e) => Close();
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = title, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = version });
            panel.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 400, Margin = new Thickness(0, 8, 0, 0) });
            panel.Children.Add(close);
            Content = panel;
        }
    }
}
