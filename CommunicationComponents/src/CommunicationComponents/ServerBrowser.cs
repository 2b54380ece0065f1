using System.Runtime.InteropServices;
using System.Windows.Forms.Integration;
using CommonControls.Configuration;

namespace CommunicationComponents
{
    /// <summary>
    /// A value that a page asks for (Valid tells whether it may have it) or delivers.
    /// </summary>
    public class ProviderContent
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Valid { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// A browser for the pages of the communication server. It opens its address when it is
    /// shown, and pages exchange values with the program through window.external.
    /// </summary>
    public class ServerBrowser : WindowsFormsHost
    {
        public delegate void NavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);

        public delegate void LoggerDelegate(string log);

        public delegate void ContentProviderDelegate(ProviderContent content);

        public event NavigateErrorDelegate NavigateErrorEvent;

        public event LoggerDelegate LoggerEvent;

        public event ContentProviderDelegate ContentProvider;

        private readonly ICommonAppSettings settings;
        private readonly WebBrowserEx browser;

        public ServerBrowser(ICommonAppSettings settings, string address)
        {
            this.settings = settings;
            browser = new WebBrowserEx();
            browser.ScriptErrorsSuppressed = true;
            browser.ObjectForScripting = new ScriptingBridge(this);
            browser.NavigateError += (sender, e) =>
            {
                Log("Navigate error " + e.StatusCode + ": " + e.Url);
                if (NavigateErrorEvent != null)
                    NavigateErrorEvent(sender, e);
            };
            Child = browser;
            Loaded += (sender, e) => browser.Navigate(address);
        }

        public WebBrowserEx Browser
        {
            get { return browser; }
        }

        private void Log(string log)
        {
            if (LoggerEvent != null)
                LoggerEvent(log);
        }

        /// <summary>
        /// Asks the handlers for a value the page wants. The host id, order id and version come
        /// filled in; the page gets the value only if a handler marks it valid.
        /// </summary>
        internal string GetContent(string name)
        {
            ProviderContent content = new ProviderContent { Name = name };
            LicenseInfoRecord record = name == Statics.ORDER_ID || name == Statics.HOST_ID ? LicenseInfo.GetLicenseInfo() : null;
            if (name == Statics.ORDER_ID && record != null)
                content.Value = record.OrderId;
            else if (name == Statics.HOST_ID && record != null)
                content.Value = record.HostId;
            else if (name == Statics.VER_INFO && settings != null)
                content.Value = CommonAppSettings.ParsedVersionString(settings.VersionInfo);
            if (ContentProvider != null)
                ContentProvider(content);
            Log("Content asked: " + name + (content.Valid ? "" : " (refused)"));
            return content.Valid ? content.Value : null;
        }

        /// <summary>
        /// Hands a value delivered by the page to the handlers.
        /// </summary>
        internal void SetContent(string name, string value)
        {
            Log("Content delivered: " + name);
            if (ContentProvider != null)
                ContentProvider(new ProviderContent { Name = name, Value = value, Valid = true });
        }

        /// <summary>
        /// The object a page reaches as window.external.
        /// </summary>
        [ComVisible(true)]
        public class ScriptingBridge
        {
            private readonly ServerBrowser owner;

            internal ScriptingBridge(ServerBrowser owner)
            {
                this.owner = owner;
            }

            public string GetContent(string name)
            {
                return owner.GetContent(name);
            }

            public void SetContent(string name, string value)
            {
                owner.SetContent(name, value);
            }

            public void Log(string text)
            {
                owner.Log(text);
            }
        }
    }
}
