namespace Platform.Views
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Platform.Assets.Resources;
    using Platform.ViewModel;
    using Platform.Views.Dialogs;

    /// <summary>
    /// <see cref="Platform.Views.LoginStatusBar"/> view definition.
    /// </summary>
    internal partial class LoginStatusBar : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginStatusBar"/> class.
        /// </summary>
        public LoginStatusBar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the Click event of the hl_accountSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void hl_accountSettings_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel context = this.DataContext as BaseViewModel;
            if (context != null)
            {
                BIM.PlatformAccessLayer.PlatformProxy proxy = context.GetProxy();
                if (proxy != null)
                {
                    // The token must contain '=': part 0 becomes the cookie name and part 1 its
                    // value. A token without '=' throws here.
                    string[] authenticatedToken = proxy.GetToken().Split(new Char[]{'='}, 2);
                    var naviagateUri = this.hl_accountSettings.NavigateUri;
                    string navigateUrl = naviagateUri.ToString();
                    bool isSettedTockent = InternetSetCookie(navigateUrl.Replace(naviagateUri.PathAndQuery, string.Empty), authenticatedToken[0], authenticatedToken[1]);
                    ResourceProvider resources = new ResourceProvider();
                    // Topmost keeps the account page above the host application while it is shown
                    // modally.
                    WebWindow webWindow = new WebWindow(navigateUrl) { Topmost = true };
                    webWindow.Title = resources.Labels["StatusBar_ChangeAccountSettings"];
                    webWindow.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the hl_help control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void hl_help_Click(object sender, RoutedEventArgs e)
        {
            var naviagateUri = this.hl_accountSettings.NavigateUri;
            string navigateUrl = naviagateUri.AbsoluteUri.Replace(naviagateUri.PathAndQuery, "/manual/faq");

            ResourceProvider resources = new ResourceProvider();
            // Opens the address in the system's default browser, not in a WebWindow.
            System.Diagnostics.Process.Start(navigateUrl);
        }

        /// <summary>
        /// Sets the specified Coockie.
        /// </summary>
        /// <param name="lpszUrl">The LPSZ URL.</param>
        /// <param name="lpszCookieName">Name of the LPSZ cookie.</param>
        /// <param name="lpszCookieData">The LPSZ cookie data.</param>
        /// <returns>True or false as operation result</returns>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool InternetSetCookie(string lpszUrl, string lpszCookieName, string lpszCookieData);
    }
}
