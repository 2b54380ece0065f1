/*
 * Code-behind for the login dialog. On load it sets MainWindow's title from the localized labels.
 * The login button closes the dialog with a true result only when both login and password are
 * non-blank. The register link opens the platform's registration page with the system's default
 * handler.
 */
using System;
using System.Diagnostics;
using System.Windows;
using BIM.PlatformAccessLayer;


namespace Platform.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for LoginDialog.xaml
    /// </summary>
    partial class LoginDialog
    {
        public LoginDialog()
        {
            InitializeComponent();
            Loaded += LoginDialog_Loaded;
        }

        private void LoginDialog_Loaded(object sender, RoutedEventArgs e)
        {
            var resourceProvider = new Assets.Resources.ResourceProvider();
            MainWindow.Title = resourceProvider.Labels["LoginScreen_DialogTitle"];
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Blank input just returns, leaving the dialog open with no message.
            if (string.IsNullOrWhiteSpace(tb_login.Text)) return;
            if (string.IsNullOrWhiteSpace(tb_password.Password)) return;
            DialogResult = true;
        }

        private void hl_register_Click(object sender, RoutedEventArgs e)
        {
            using (var proxy = new PlatformProxy())
            {
                if (proxy != null)
                {
                    var url = new Uri(proxy.Address);
                    // Swaps the proxy address's path and query for /user/register while keeping
                    // scheme, host and port. An address with path /api/svc becomes the same host
                    // with path /user/register.
                    var registerUrl = url.AbsoluteUri.Replace(url.PathAndQuery, "/user/register");
                    var resourceProvider = new Assets.Resources.ResourceProvider();
                    Process.Start(registerUrl);
                }
            }


        }
    }
}
