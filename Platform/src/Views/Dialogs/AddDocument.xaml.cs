namespace Platform.Views.Dialogs
{
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Platform.Assets.Resources;
    using Platform.ViewModel;

    /// <summary>
    /// Define add documents view window
    /// </summary>
    internal partial class AddDocument : Window
    {
        /// <summary>
        /// Sets the interned cookie.
        /// </summary>
        /// <param name="lpszUrl">The LPSZ URL.</param>
        /// <param name="lpszCookieName">Name of the LPSZ cookie.</param>
        /// <param name="lpszCookieData">The LPSZ cookie data.</param>
        /// <returns>Return if the cookie was set.</returns>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool InternetSetCookie(string lpszUrl, string lpszCookieName, string lpszCookieData);

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDocument"/> class.
        /// </summary>
        /// <param name="model">SaveToPlatformViewModel References</param>
        public AddDocument(SaveToPlatformViewModel model)
        {
            this.InitializeComponent();
            // The view model closes this window through this callback once the document has been
            // added.
            model.CloseAddDocumentWindowAction = this.CloseWindow;
            this.DataContext = model;
            this.Loaded += this.AddDocument_Loaded;
        }

        /// <summary>
        /// Handles the Loaded event of the AddDocument control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddDocument_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceProvider resources = new ResourceProvider();
            this.MainWindow.Title = resources.Labels["AddDocument_DialogTitle"];
        }
      
        /// <summary>
        /// Cloes document window
        /// </summary>
        private void CloseWindow()
        {
            // Setting DialogResult is valid only while the window is shown with ShowDialog;
            // otherwise it throws.
            this.DialogResult = true;
            if (this.DataContext is SaveToPlatformViewModel context)
            {
                // Detaches the callback so the model keeps no reference to the closed window.
                context.CloseAddDocumentWindowAction = null;
            }            

            this.Close();
        }
    }
}
