/*
 * Lets the user choose a license protection mode (trial, network, nodelocked or dongle), save it
 * to the license settings, and open server pages that register or activate trial and nodelocked
 * licenses. Each hyperlink click builds a URL from a configured address, the UI language and a
 * random value, creates a ServerBrowser, subscribes to its callbacks and shows it modally in a
 * Windows Forms host. The ContentProvider callbacks answer order-id requests and receive license
 * strings, which are base64-decoded when applicable and raised through public events, while logger
 * and navigate-error events are forwarded unchanged. Settings come from the constructor object
 * only when it also implements ICommonLicenseSettings; otherwise most actions return early. OK and
 * Cancel set a DialogResult on this control and on the hosting Windows Forms form, then close an
 * optional WPF parent window.
 */
namespace CommunicationComponents
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows;
    using System.Windows.Forms.Integration;
    using System.Windows.Interop;
    using CommonControls.Configuration;
    using CommonControls.Containers;
    using CommunicationComponents.Configuration.CommonLicenseSettings;
    using CommunicationComponents.Properties;
    using Control = System.Windows.Forms.Control;
    using DialogResult = System.Windows.Forms.DialogResult;
    using Form = System.Windows.Forms.Form;
    using FormStartPosition = System.Windows.Forms.FormStartPosition;
    using UserControl = System.Windows.Controls.UserControl;

    public partial class LicenseMode : UserControl, IDisposable
    {
        /// <summary>
        /// Raised through TrialLicenseDelivered with the license text after any base64 decoding in
        /// TrialLicenseDeliveredEventHandler.
        /// </summary>
        public delegate void TrialLicenseDeliveredDelegate(string license);

        public delegate void NodelockedLicenseDeliveredDelegate(string license);

        /// <summary>
        /// Navigate-error delegates carry the ServerBrowser's sender and arguments through
        /// unchanged.
        /// </summary>
        public delegate void RegisterTrialLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);

        /// <summary>
        /// Logger delegates receive the browser's log text, with null turned into an empty string
        /// by the forwarding handlers.
        /// </summary>
        public delegate void RegisterTrialLicenseLoggerEventDelegate(string log);

        public delegate void ActivateTrialLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);

        public delegate void ActivateTrialLicenseLoggerEventDelegate(string log);

        public delegate void ActivateNodelockedLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);

        public delegate void ActivateNodelockedLicenseLoggerEventDelegate(string log);

        /// <summary>
        /// Passed to every ServerBrowser, and used as the license settings too when it implements
        /// ICommonLicenseSettings. Dispose sets it to null, after which every settings-based
        /// handler returns early.
        /// </summary>
        private ICommonAppSettings CommonAppSettings;
        private LicenseInfoRecord licenseInfo;
        /// <summary>
        /// Optional WPF window closed after OK or Cancel; set only through SetParentWindow.
        /// </summary>
        private Window parentWindow;
        /// <summary>
        /// Public result field, Cancel until CloseDialog stores another value, even when no hosting
        /// form is found.
        /// </summary>
        public DialogResult DialogResult;
        /// <summary>
        /// Fallback icon for server browser dialogs when this control is not inside a Windows Forms
        /// form.
        /// </summary>
        private Icon icon;

        public LicenseMode(ICommonAppSettings _settings, Icon ico)
        {
            DialogResult = DialogResult.Cancel;
            icon = ico;
            CommonAppSettings = _settings;
            // Creates the XAML-declared controls (radio buttons, text box, buttons, links) that
            // every other member reads, so none of them exist before this call.
            InitializeComponent();
        }

        /// <summary>
        /// Reads true only when both trial links are enabled; setting changes both together, so one
        /// link disabled elsewhere makes the getter return false.
        /// </summary>
        public bool EnableDemoOrTrial
        {
            get
            {
                return tbActivateTrial.IsEnabled && tbRegisterTrialLink.IsEnabled;
            }
            set
            {
                tbActivateTrial.IsEnabled = value;
                tbRegisterTrialLink.IsEnabled = value;
            }
        }

        /// <summary>
        /// Shows the browser modally in a WPFHost centred on its parent. It uses the hosting form's
        /// icon when GetParentForm finds one, else the constructor icon. License data does not come
        /// back through the returned result but through the browser's ContentProvider callback
        /// while the dialog is open.
        /// </summary>
        private DialogResult ShowServerBrowser(ServerBrowser browser, string title)
        {
            Icon hostIcon = null;
            Form form = GetParentForm();

            if (form != null)
                hostIcon = form.Icon;
            else
                hostIcon = icon;

            WPFHost<ServerBrowser> host = new WPFHost<ServerBrowser>(browser, title, hostIcon);
            host.StartPosition = FormStartPosition.CenterParent;
            return host.ShowDialog();
        }

        public void SetParentWindow(Window window)
        {
            parentWindow = window;
        }

        private CultureInfo GetCulture()
        {
            // Generated Resources.Culture is null unless set explicitly, so by default the
            // thread's UI culture decides the language sent to the server.
            return CommunicationComponents.Properties.Resources.Culture ?? Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// For the en-US culture this returns "&amp;lang=en-US"; the invariant culture gives
        /// "&amp;lang=" with an empty value. The text is appended straight after the configured
        /// address, with no "?" added.
        /// </summary>
        private string GetLanguageQueryString()
        {
            String lang =
                GetCulture().ToString();

            return "&lang=" + lang;
        }

        /// <summary>
        /// Fetches license info on first read and caches it until Dispose clears it; a null result
        /// is not cached, so the next read queries again.
        /// </summary>
        private LicenseInfoRecord CurrentLicenseInfo
        {
            get
            {
                if (licenseInfo == null)
                {
                    licenseInfo = LicenseInfo.GetLicenseInfo();
                }

                return licenseInfo;
            }
        }

        public event TrialLicenseDeliveredDelegate TrialLicenseDelivered;

        /// <summary>
        /// The ServerBrowser uses this one callback both to request values and to hand back
        /// results, told apart by content.Name. For ORDER_ID it answers with the trial order number
        /// and marks the content valid and handled. For LICENSE_STRING it raises
        /// TrialLicenseDelivered without setting Handled, and any other name is left untouched.
        /// </summary>
        private void TrialLicenseDeliveredEventHandler(ProviderContent content)
        {
            if (content.Name == Statics.ORDER_ID)
            {
                // Reset first so that missing license settings yield an empty order number rather
                // than whatever the browser put into Value.
                content.Value = "";

                if (CommonLicenseSettings != null)
                {
                    content.Value = CommonLicenseSettings.TrialLicenseOrderNumber;
                }

                content.Valid = true;
                content.Handled = true;
            }
            else if (content.Name == Statics.LICENSE_STRING)
            {
                // Value must hold a string here; any other type makes the cast throw.
                string value = (string)content.Value;

                // Only text that passes the base64 check is decoded; plain license text is
                // forwarded unchanged.
                if (CommunicationComponentsHelper.IsBase64String(value))
                    value = CommunicationComponentsHelper.base64Decode(value);

                if (TrialLicenseDelivered != null)
                {
                    TrialLicenseDelivered(value);
                }
            }
        }

        public event NodelockedLicenseDeliveredDelegate NodelockedLicenseDelivered;

        /// <summary>
        /// Nodelocked counterpart of the trial handler: it refuses ORDER_ID requests by marking
        /// them invalid, without Handled, and forwards decoded license strings to
        /// NodelockedLicenseDelivered.
        /// </summary>
        private void NodelockedLicenseDeliveredEventHandler(ProviderContent content)
        {
            if (content.Name == Statics.ORDER_ID)
            {
                content.Valid = false;
            }
            else
            if (content.Name == Statics.LICENSE_STRING)
            {
                string value = (string)content.Value;

                if (CommunicationComponentsHelper.IsBase64String(value))
                    value = CommunicationComponentsHelper.base64Decode(value);

                if (NodelockedLicenseDelivered != null)
                    NodelockedLicenseDelivered(value);
            }
        }

        /// <summary>
        /// Opens the trial registration page. The URL is RegisterTrialAddress followed by the
        /// language parameter and "&amp;orderid=" plus the randomizer output. For en-US this gives
        /// the suffix "&amp;lang=en-US&amp;orderid=" and the random value. Nothing happens without
        /// license settings.
        /// </summary>
        protected void RegisterTrialHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (CommonLicenseSettings == null)
                return;

            #region event registration

            // Created on every click, so each opened page gets a different orderid value.
            string randomizer = CommunicationComponentsHelper.QueryStringRandomizer();

            ServerBrowser browser = new ServerBrowser(
                CommonAppSettings, CommonLicenseSettings.RegisterTrialAddress + "" +
                GetLanguageQueryString() + "&orderid=" + randomizer);

            // Each click makes a new browser, so these subscriptions live on that instance only
            // and do not pile up across clicks.
            browser.NavigateErrorEvent += registerTrialBrowser_NavigateErrorEvent;
            browser.LoggerEvent += registerTrialBrowser_LoggerEvent;
            browser.ContentProvider += registerTrialBrowser_ContentProvider;

            #endregion

            // Blocks until the user closes the host form; the content handler may fire any number
            // of times meanwhile.
            ShowServerBrowser(browser, CommunicationComponents.Properties.Resources.LicenseMode_RegisterTrial);
        }

        public event RegisterTrialLicenseNavigateErrorDelegate RegisterTrialLicenseNavigateError;

        public event RegisterTrialLicenseLoggerEventDelegate RegisterTrialLicenseLoggerEvent;

        /// <summary>
        /// Registration and trial activation share one handler, so both answer ORDER_ID the same
        /// way and raise the same TrialLicenseDelivered event.
        /// </summary>
        private void registerTrialBrowser_ContentProvider(ProviderContent content)
        {
            TrialLicenseDeliveredEventHandler(content);
        }

        /// <summary>
        /// "" + log forwards an empty string when the browser logs null.
        /// </summary>
        private void registerTrialBrowser_LoggerEvent(string log)
        {
            // forward event
            if (RegisterTrialLicenseLoggerEvent != null)
                RegisterTrialLicenseLoggerEvent("" + log);
        }

        // eventsource method to forward navigate error
        protected void registerTrialBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // forward event
            if (RegisterTrialLicenseNavigateError != null)
                RegisterTrialLicenseNavigateError(sender, e);
        }

        /// <summary>
        /// Opens the trial activation page: ActivateTrialAddress, then the language parameter, then
        /// the randomizer output appended directly. Content goes through the shared trial handler.
        /// </summary>
        protected void ActivateTrialHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (CommonLicenseSettings == null)
                return;

            #region event registration

            string randomizer = CommunicationComponentsHelper.QueryStringRandomizer();

            ServerBrowser browser = new ServerBrowser(CommonAppSettings,
                CommonLicenseSettings.ActivateTrialAddress + "" +
                GetLanguageQueryString() + "" + randomizer);

            browser.NavigateErrorEvent += activateTrialBrowser_NavigateErrorEvent;
            browser.LoggerEvent += activateTrialBrowser_LoggerEvent;
            browser.ContentProvider += TrialLicenseDeliveredEventHandlerDemoOrTrial;

            #endregion

            ShowServerBrowser(browser, CommunicationComponents.Properties.Resources.LicenseMode_ActivateTrialTitle);
        }

        public event ActivateTrialLicenseNavigateErrorDelegate ActivateTrialLicenseNavigateError;

        public event ActivateTrialLicenseLoggerEventDelegate ActivateTrialLicenseLoggerEvent;

        /// <summary>
        /// Separate method for activation subscriptions that reuses the trial handling unchanged.
        /// </summary>
        private void TrialLicenseDeliveredEventHandlerDemoOrTrial(ProviderContent content)
        {
            TrialLicenseDeliveredEventHandler(content);
        }

        private void activateTrialBrowser_LoggerEvent(string log)
        {
            // forward event
            if (ActivateTrialLicenseLoggerEvent != null)
                ActivateTrialLicenseLoggerEvent("" + log);
        }

        // eventsource method to forward navigate error
        protected void activateTrialBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // forward event
            if (ActivateTrialLicenseNavigateError != null)
                ActivateTrialLicenseNavigateError(sender, e);
        }

        /// <summary>
        /// Same URL shape as trial activation but built on ActivateNodelockedAddress. Its content
        /// goes to the nodelocked handler, so ORDER_ID requests are refused and delivered licenses
        /// raise NodelockedLicenseDelivered.
        /// </summary>
        protected void ActivateNodelockedHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (CommonLicenseSettings == null)
                return;

            #region event registration

            string randomizer = CommunicationComponentsHelper.QueryStringRandomizer();

            ServerBrowser browser = new ServerBrowser(CommonAppSettings,
                CommonLicenseSettings.ActivateNodelockedAddress + "" +
                GetLanguageQueryString() + "" + randomizer);

            browser.NavigateErrorEvent += activateNodelockedBrowser_NavigateErrorEvent;
            browser.LoggerEvent += activateNodelockedBrowser_LoggerEvent;
            browser.ContentProvider += NodelockedLicenseDeliveredEventHandlerDemoOrTrial;

            #endregion

            ShowServerBrowser(browser, CommunicationComponents.Properties.Resources.LicenseMode_ActivateNodelockedTitle);
        }

        public event ActivateNodelockedLicenseNavigateErrorDelegate ActivateNodelockedLicenseNavigateError;

        public event ActivateNodelockedLicenseLoggerEventDelegate ActivateNodelockedLicenseLoggerEvent;

        // eventsource method to forward navigate error
        protected void activateNodelockedBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // forward event
            if (ActivateNodelockedLicenseNavigateError != null)
                ActivateNodelockedLicenseNavigateError(sender, e);
        }

        private void NodelockedLicenseDeliveredEventHandlerDemoOrTrial(ProviderContent content)
        {
            NodelockedLicenseDeliveredEventHandler(content);
        }

        private void activateNodelockedBrowser_LoggerEvent(string log)
        {
            // forward event
            if (ActivateNodelockedLicenseLoggerEvent != null)
                ActivateNodelockedLicenseLoggerEvent("" + log);
        }

        /// <summary>
        /// Stores the trimmed address and passes only ServerAddress to SaveMemberOnly. Nothing
        /// happens without license settings or before the text box exists.
        /// </summary>
        protected void btnApply_Click(object sender, RoutedEventArgs e)
        {
            if (CommonLicenseSettings == null || txtServerAddress == null)
                return;

            CommonLicenseSettings.ServerAddress = txtServerAddress.Text.Trim();
            CommonLicenseSettings.SaveMemberOnly(
                () => CommonLicenseSettings.ServerAddress);
        }

        protected void btnBorrow_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(
                "Diese Funktion ist noch nicht verfügbar, da eine Reserve im Netzwerkmodus \nnoch nicht implementiert ist.");
        }

        private void CloseParentWindow()
        {
            if (parentWindow != null)
                parentWindow.Close();
        }

        /// <summary>
        /// Sets the untrimmed address and the mode of whichever radio button is checked; with none
        /// checked, ProtMode keeps its previous value. Only ProtMode is passed to SaveMemberOnly,
        /// so the address is changed on the settings object but not named in this save.
        /// </summary>
        protected void btnApply2_Click(object sender, RoutedEventArgs e)
        {
            if (CommonLicenseSettings == null)
                return;

            CommonLicenseSettings.ServerAddress = txtServerAddress.Text;

            if (rbTrial.IsChecked == true)
                CommonLicenseSettings.ProtMode = ProtectionMode.TrialMode;
            else if (rbNetwork.IsChecked == true)
                CommonLicenseSettings.ProtMode = ProtectionMode.NetworkMode;
            else if (rbNodelocked.IsChecked == true)
                CommonLicenseSettings.ProtMode = ProtectionMode.StandAloneMode;
            else if (rbDongle.IsChecked == true)
                CommonLicenseSettings.ProtMode = ProtectionMode.DongleMode;

            CommonLicenseSettings.SaveMemberOnly(
                () => CommonLicenseSettings.ProtMode);
        }

        /// <summary>
        /// Does the same update as btnApply2_Click when settings exist. It then shows the restart
        /// message and closes whether or not settings exist. CloseDialog runs before
        /// CloseParentWindow, so the result is stored before any window goes away.
        /// </summary>
        protected void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (CommonLicenseSettings != null)
            {
                CommonLicenseSettings.ServerAddress = txtServerAddress.Text;

                if (rbTrial.IsChecked == true)
                    CommonLicenseSettings.ProtMode = ProtectionMode.TrialMode;
                else if (rbNetwork.IsChecked == true)
                    CommonLicenseSettings.ProtMode = ProtectionMode.NetworkMode;
                else if (rbNodelocked.IsChecked == true)
                    CommonLicenseSettings.ProtMode = ProtectionMode.StandAloneMode;
                else if (rbDongle.IsChecked == true)
                    CommonLicenseSettings.ProtMode = ProtectionMode.DongleMode;

                CommonLicenseSettings.SaveMemberOnly(
                    () => CommonLicenseSettings.ProtMode);
            }

            // The message box is modal, so closing waits until the user confirms it.
            MessageBox.Show(
                CommunicationComponents.Properties.Resources
                    .LicenseMode_RestartMessage,
                CommunicationComponents.Properties.Resources.LicenseMode_Title,
                MessageBoxButton.OK,
                MessageBoxImage.Information);

            CloseDialog(DialogResult.OK);
            CloseParentWindow();
        }


        /// <summary>
        /// Reports Cancel to this control and the hosting form, then closes the WPF parent window
        /// if one was set.
        /// </summary>
        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog(DialogResult.Cancel);
            CloseParentWindow();
        }

        /// <summary>
        /// Stores the result in the public field first, then hands it to the hosting form, which
        /// for a modally shown Windows Forms form ends its dialog. Returns true only when such a
        /// form was found; exceptions are shown in a message box and yield false.
        /// </summary>
        private bool CloseDialog(DialogResult dialogResult)
        {
            Form form = null;
            try
            {
                DialogResult = dialogResult;

                if ((form = GetParentForm()) != null)
                {
                    form.DialogResult = dialogResult;
                    return true;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }

            return false;
        }

        // get the parent window object
        private Form GetParentForm()
        {
            // Walks from this control's window handle to the ElementHost that wraps it, then up
            // the Windows Forms parent chain to the first Form. Returns null when the control is
            // not shown, is not in an ElementHost, or has no Form ancestor.
            HwndSource hwnd = PresentationSource.FromVisual(this) as HwndSource;
            if (hwnd != null)
            {
                IntPtr handle = hwnd.Handle;
                // FromChildHandle finds the Windows Forms control that contains the handle, which
                // for hosted WPF content is the ElementHost.
                var host = Control.FromChildHandle(handle) as ElementHost;
                if (host != null)
                {
                    Control parent = host.Parent;

                    while (parent != null)
                    {
                        if (parent is Form)
                        {
                            return (Form)parent;
                        }
                        parent = parent.Parent;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Settings are read on Loaded, after InitializeComponent, when all named controls exist.
        /// </summary>
        protected void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Load();
        }

        // get license settings interface
        private ICommonLicenseSettings CommonLicenseSettings
        {
            // Returns the app settings object itself when it implements ICommonLicenseSettings,
            // otherwise null; every handler that needs license settings checks for null first.
            get
            {
                if (CommonAppSettings != null && CommonAppSettings is ICommonLicenseSettings)
                    return (ICommonLicenseSettings)CommonAppSettings;

                return null;
            }
        }

        /// <summary>
        /// Fetches license info on each call and shows its TextInfo; when none is returned the
        /// status text stays unchanged.
        /// </summary>
        private void SetLicenseText()
        {
            LicenseInfoRecord record = null;

            if (record == null)
            {
                record = LicenseInfo.GetLicenseInfo();
            }

            if (record != null)
            {
                licenseStatus.Text = record.TextInfo;
            }
        }

        private void Load()
        {
            // license text
            SetLicenseText();

            if (CommonLicenseSettings == null)
                return;

            // A ProtMode outside these four cases leaves the radio buttons as the XAML declares
            // them.
            switch (CommonLicenseSettings.ProtMode)
            {
                case ProtectionMode.DongleMode:
                    rbDongle.IsChecked = true;
                    break;
                case ProtectionMode.StandAloneMode:
                    rbNodelocked.IsChecked = true;
                    break;
                case ProtectionMode.NetworkMode:
                    rbNetwork.IsChecked = true;
                    break;
                case ProtectionMode.TrialMode:
                    rbTrial.IsChecked = new bool?(true);
                    break;
            }

            // Disabled here unconditionally; the SetSections call below enables the address box
            // and Apply again when Network is checked. For example, ProtMode NetworkMode ends with
            // both enabled and Borrow off.
            txtServerAddress.IsEnabled = false;
            btnApply.IsEnabled = false;
            btnBorrow.IsEnabled = false;

            SetSections();
        }

        /// <summary>
        /// Each radio handler recomputes all sections from the current radio state.
        /// </summary>
        protected void rbNetwork_Checked(object sender, RoutedEventArgs e)
        {
            SetSections();
        }

        protected void rbTrial_Checked(object sender, RoutedEventArgs e)
        {
            SetSections();
        }

        protected void rbNodelocked_Checked(object sender, RoutedEventArgs e)
        {
            SetSections();
        }

        protected void rbDongle_Checked(object sender, RoutedEventArgs e)
        {
            SetSections();
        }

        protected void SetDongleSection()
        {
            if (CommonLicenseSettings != null &&
                IsInitialized == true)
            {
                if (rbNodelocked.IsChecked == true) { }
            }
        }

        protected void SetNodelockedSection()
        {
            if (CommonLicenseSettings != null &&
                IsInitialized == true &&
                rbDongle.IsChecked == true) { }
        }

        /// <summary>
        /// Skipped until initialization finishes and when there are no license settings. The
        /// address is reloaded from settings on every call, so unsaved edits in the box are
        /// replaced whenever a radio handler runs. The box and Apply are enabled only for Network,
        /// and Borrow is always left disabled.
        /// </summary>
        protected void SetNetworkSection()
        {
            if (!IsInitialized || CommonLicenseSettings == null)
                return;

            txtServerAddress.Text = CommonLicenseSettings.ServerAddress;

            if (rbNetwork.IsChecked == true)
            {
                txtServerAddress.IsEnabled = true;
                btnApply.IsEnabled = true;
            }
            else
            {
                txtServerAddress.IsEnabled = false;
                btnApply.IsEnabled = false;
            }

            btnBorrow.IsEnabled = false;
        }

        protected void SetSections()
        {
            SetNodelockedSection();
            SetNetworkSection();
            SetDongleSection();
        }


        /// <summary>
        /// Fetches license info on each click and shows the label resource followed directly by the
        /// host id, or "no HostId" when no info is returned.
        /// </summary>
        protected void btnHostid_Click(object sender, RoutedEventArgs e)
        {
            LicenseInfoRecord info = LicenseInfo.GetLicenseInfo();

            MessageBox.Show(CommunicationComponents.Properties.Resources.LicenseMode_HostidButton + "" +
                (info == null
                    ? "no HostId"
                    : info.HostId),
                CommunicationComponents.Properties.Resources.LicenseMode_HostidButton);
        }


        protected void btnDeactivate_Click(object sender, RoutedEventArgs e) { }

        /// <summary>
        /// Drops all event subscribers and held references so outside handlers and settings are
        /// released. Afterwards CommonLicenseSettings returns null, so later clicks that need
        /// settings do nothing.
        /// </summary>
        public void Dispose()
        {
            TrialLicenseDelivered = null;
            NodelockedLicenseDelivered = null;
            RegisterTrialLicenseNavigateError = null;
            RegisterTrialLicenseLoggerEvent = null;
            ActivateTrialLicenseNavigateError = null;
            ActivateTrialLicenseLoggerEvent = null;
            ActivateNodelockedLicenseNavigateError = null;
            ActivateNodelockedLicenseLoggerEvent = null;
            CommonAppSettings = null;
            licenseInfo = null;
            parentWindow = null;
        }
    }
}
