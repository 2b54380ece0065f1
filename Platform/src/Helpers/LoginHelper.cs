using System.Windows;
using BIM.PlatformAccessLayer;
using Platform.Views.Dialogs;

namespace Platform.Helpers
{
    /// <summary>
    /// Signs a proxy in to the platform before a platform call.
    /// </summary>
    internal static class LoginHelper
    {
        /// <summary>
        /// True when the proxy already holds a session, when the remembered session is still valid
        /// (AutoLog), or when the user signs in through the login dialog. False when the user
        /// cancels the dialog.
        /// </summary>
        /// <param name="proxy">Proxy to sign in.</param>
        /// <param name="owner">Owner window of the login dialog; may be null.</param>
        internal static bool Login(PlatformProxy proxy, Window owner)
        {
            if (!string.IsNullOrEmpty(proxy.GetToken()) || proxy.AutoLog())
            {
                return true;
            }

            while (true)
            {
                var dialog = new LoginDialog();
                if (owner != null && owner.IsLoaded)
                {
                    dialog.Owner = owner;
                }

                if (dialog.ShowDialog() != true)
                {
                    return false;
                }

                // A remembered session is what later proxies (for example the one that saves)
                // sign in with through AutoLog.
                proxy.RememberMe = dialog.cb_rememberMe.IsChecked == true;
                if (proxy.Login(dialog.tb_login.Text, dialog.tb_password.Password))
                {
                    return true;
                }

                var resourceProvider = new Assets.Resources.ResourceProvider();
                new NorvaRoMessageBox(resourceProvider.Labels["ConnectionFail"], resourceProvider.Labels["InvalidLoginCaption"], MessageBoxButton.OK, MessageBoxImage.Exclamation).ShowDialog();
            }
        }
    }
}
