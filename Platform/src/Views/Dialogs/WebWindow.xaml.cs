/*
 * Window whose webBrowser control navigates to the URL given to the constructor, after
 * InitializeComponent has created that control.
 */
using System.Windows;
using System.Windows.Controls;

namespace Platform.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for WebWindow.xaml
    /// </summary>
    public partial class WebWindow : Window
    {
        public WebWindow(string url)
        {
            InitializeComponent();

            webBrowser.Navigate(url);
        }
    }
}
