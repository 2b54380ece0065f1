namespace Platform.Views.Dialogs
{
    using System.Windows;
    using BIM.PlatformAccessLayer;
    using Platform.Helpers;

    /// <summary>
    /// Shows the status of the signed-in platform user (name, used and available space, credits).
    /// </summary>
    internal partial class PlatformUserStatus : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformUserStatus"/> class.
        /// </summary>
        internal PlatformUserStatus()
        {
            this.InitializeComponent();
            this.Loaded += this.PlatformUserStatus_Loaded;
        }

        private void PlatformUserStatus_Loaded(object sender, RoutedEventArgs e)
        {
            using (var proxy = new PlatformProxy())
            {
                if (LoginHelper.Login(proxy, this))
                {
                    this.DataContext = proxy.GetStatus();
                }
                else
                {
                    this.Close();
                }
            }
        }
    }
}
