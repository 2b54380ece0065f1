namespace CommunicationComponents
{
    using CommonControls.Configuration;
    using CommunicationComponents.Configuration.CommonCommunicationSettings;
    using CommunicationComponents.Properties;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ContactControl.xaml
    /// </summary>
    public partial class ContactControl : UserControl
    {
        /// <summary>
        /// Private member for common application options.
        /// </summary>
        private ICommonAppSettings _settings;

        /// <summary>
        /// Gives the address to open instead of the configured one, or null to keep it.
        /// </summary>
        public delegate string GetAddressDelegate();

        /// <summary>
        /// Event to obtain the address from the launching application.
        /// </summary>
        private GetAddressDelegate GetAddressEvent;

        /// <summary>
        /// Constructor retrieving application settings and version information.
        /// </summary>
        /// <param name="_settings">Application Settings.</param>
        public ContactControl(ICommonAppSettings _settings)
        {
            this._settings = _settings;

            // Marking content as loaded here makes the generated InitializeComponent skip its own
            // LoadComponent call, so the XAML is loaded only once, by the versioned URI above.
            this._contentLoaded = true;

            AssemblyName name = this.GetType().Assembly.GetName();

            string initializeUri = this.GetType().Name;

            // The resource URI includes the assembly version, so the XAML is loaded from this
            // exact version of the assembly when several are loaded side by side.
            Application.LoadComponent(this, new Uri(string.Format("/{0};v{1};component/{2}.xaml", name.Name, name.Version, initializeUri), UriKind.Relative));

            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the GetAddress delegate.
        /// </summary>
        public event GetAddressDelegate GetAddress
        {
            add
            {
                // Lock-free add: retry until no other thread has replaced the delegate between
                // reading it and swapping in the combined one.
                GetAddressDelegate tmp = this.GetAddressEvent;
                GetAddressDelegate tmp2;

                do
                {
                    tmp2 = tmp;

                    GetAddressDelegate tmp3 = (GetAddressDelegate)Delegate.Combine(tmp2, value);

                    tmp = Interlocked.CompareExchange(ref this.GetAddressEvent, tmp3, tmp2);

                } while (tmp != tmp2);
            }
            remove
            {
                // Same compare-and-swap loop as add, so a concurrent add or remove is never lost.
                GetAddressDelegate tmp = this.GetAddressEvent;
                GetAddressDelegate tmp2;

                do
                {
                    tmp2 = tmp;
                    GetAddressDelegate tmp3 = (GetAddressDelegate)Delegate.Remove(tmp2, value);
                    tmp = Interlocked.CompareExchange(ref this.GetAddressEvent, tmp3, tmp2);

                } while (tmp != tmp2);
            }
        }

        /// <summary>
        /// Handler for after load content of webbrowser.
        /// </summary>
        /// <param name="sender">Container, the object that sends the event.</param>
        /// <param name="e">RouteEvent argument.</param>
        protected void Container_Loaded(object sender, RoutedEventArgs e)
        {
            this.ContainerLoadedHandler();
        }

        /// <summary>
        /// Container loaded handler based on the online or offline address.
        /// </summary>
        protected void ContainerLoadedHandler()
        {
            // Nothing is built when the settings do not implement ICommonCommunicationSettings, so
            // the container stays empty and no error is shown.
            if (this.ResolveCommunicationSettings() != null)
            {
                string querystring = CommunicationComponentsHelper.QueryStringRandomizer();

                string contactAddress = this.ResolveCommunicationSettings().ContactAddress;

                if (this.GetAddressEvent != null)
                {
                    // A non-null address from the launching application overrides the configured
                    // ContactAddress; a null return keeps the configured one.
                    string contactFormServer = this.GetAddressEvent();
                    if (contactFormServer != null)
                    {
                        contactAddress = contactFormServer;
                    }
                }

                ICommonCommunicationSettings communicationSettings = this.ResolveCommunicationSettings();
                ServerBrowser browser;

                // An address containing "http" gets a query string appended; any other address is
                // treated as a format string whose {0} is the parsed version and {1} is the
                // current UI culture.
                if (contactAddress.Contains("http"))
                {
                    // The version goes base 64 encoded, so characters such as dots pass through
                    // the query string unchanged.
                    browser = new ServerBrowser((ICommonAppSettings)communicationSettings, string.Concat(new string[] { contactAddress, "?", CommunicationComponentsHelper.GetCultureInfoQueryString(), "&Qs=", querystring, "&Version=", EncodeTo64(CommonAppSettings.ParsedVersionString(communicationSettings.VersionInfo)) }));
                }
                else
                {
                    browser = new ServerBrowser((ICommonAppSettings)communicationSettings, string.Format(contactAddress, CommonAppSettings.ParsedVersionString(((ICommonAppSettings)communicationSettings).VersionInfo), CommunicationComponentsHelper.GetCurrentCultureUI().ToString()));
                }

                // Subscribe before adding to the tree so a failure during the first navigation
                // still reaches the fallback handler.
                browser.NavigateErrorEvent += new ServerBrowser.NavigateErrorDelegate(this.browser_NavigateErrorEvent);
                this.Container.Children.Add(browser);
            }
        }

        /// <summary>
        /// This function will encode string to base 64.
        /// </summary>
        /// <param name="toEncode">String to be encoded.</param>
        /// <returns>Return base 64 encoded string.</returns>
        public static string EncodeTo64(string toEncode)
        {
            // Characters outside ASCII are replaced during conversion, so such input does not
            // round-trip.
            byte[] toEncodeAsBytes = ASCIIEncoding.ASCII.GetBytes(toEncode);
            return Convert.ToBase64String(toEncodeAsBytes);
        }


        /// <summary>
        /// Resolve the common communication settings from common settings parameter.
        /// </summary>
        /// <returns>Returns null or ICommonCommunicationSettings.</returns>
        private ICommonCommunicationSettings ResolveCommunicationSettings()
        {
            if (this._settings != null && this._settings is ICommonCommunicationSettings)
            {
                return (ICommonCommunicationSettings)this._settings;
            }

            return null;
        }

        /// <summary>
        /// Resolving Navigation event if there is any exception.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Web browser navigation event arguments.</param>
        protected void browser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.WebBrowser)
                {
                    if (this.ResolveCommunicationSettings() != null)
                    {
                        System.Windows.Forms.WebBrowser browser = (System.Windows.Forms.WebBrowser)sender;

                        System.Reflection.Module[] newAssemblyModules = System.Reflection.Assembly.GetExecutingAssembly().GetModules();

                        string querystring = CommunicationComponentsHelper.QueryStringRandomizer();

                        string ccAssembly = newAssemblyModules[0].Assembly.Location;

                        // OfflineContactFile is resolved relative to the folder of this assembly,
                        // not the working directory.
                        string fileUri = Path.Combine(Path.GetDirectoryName(ccAssembly), this.ResolveCommunicationSettings().OfflineContactFile);

                        // Comparing with the failed URL's path, without its query, stops a failing
                        // offline page from being reloaded endlessly; a second failure falls through
                        // to the message box.
                        if (!fileUri.ToLower().Equals(new Uri(e.Url).LocalPath.ToLower()) && File.Exists(fileUri))
                        {
                            // The random Qs value keeps the browser from serving a cached copy of
                            // the offline page.
                            browser.Navigate(string.Concat(fileUri, @"?Qs=", querystring));

                            // Return here so the error message is shown only when no offline page
                            // could be opened.
                            return;
                        }
                    }
                }

                // Construct a thread for MessageBox.
                this.ThreadInstanceForMessageBox();
            }
            catch
            {
                //It is unlikely to happen but if the error occur in loading the contact form control it will show message
                this.ThreadInstanceForMessageBox();
            }
        }

        /// <summary>
        /// Thread Instance to display message if there is an error while loading the contact form.
        /// </summary>
        private void ThreadInstanceForMessageBox()
        {
            // The dialog runs on its own thread so the navigation error callback returns without
            // waiting for the user.
            Thread thread = new Thread(ContactControl.ErrorDialog);

            // Copy the UI culture so the message resources are read in the user's language rather
            // than the system default.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            thread.Start();
        }

        /// <summary>
        /// To display Error dialog.
        /// </summary>
        private static void ErrorDialog()
        {
            try
            {
                // Exceptions are swallowed because nothing on this thread could handle them.
                MessageBox.Show(Properties.Resources.ContactFormNavigateErrorMessage, Properties.Resources.ContactFormNavigateErrorMessageTitle, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch
            {
            }
        }
    }
}
