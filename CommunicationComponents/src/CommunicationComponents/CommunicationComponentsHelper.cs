using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace CommunicationComponents
{
    /// <summary>
    /// Helpers for the addresses and values exchanged with the web pages.
    /// </summary>
    public static class CommunicationComponentsHelper
    {
        /// <summary>
        /// The culture of the component's texts, or else the thread's UI culture.
        /// </summary>
        public static CultureInfo GetCurrentCultureUI()
        {
            return Properties.Resources.Culture ?? Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// The culture as a query string parameter, e.g. "lang=en-US".
        /// </summary>
        public static string GetCultureInfoQueryString()
        {
            return "lang=" + GetCurrentCultureUI().ToString();
        }

        /// <summary>
        /// A new random value for each call, so a page is never served from a cache.
        /// </summary>
        public static string QueryStringRandomizer()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static bool IsBase64String(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Length % 4 != 0)
                return false;
            try
            {
                Convert.FromBase64String(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        public static string base64Decode(string value)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
    }

    /// <summary>
    /// Names of the values a page asks for or delivers through ServerBrowser.
    /// </summary>
    public static class Statics
    {
        public const string ORDER_ID = "OrderId";
        public const string HOST_ID = "HostId";
        public const string VER_INFO = "VerInfo";
        public const string LICENSE_STRING = "LicenseString";
        public const string UPDATES_STATUS = "UpdatesStatus";
    }

    /// <summary>
    /// The answer of the updates page.
    /// </summary>
    [Flags]
    public enum UpdateStatus
    {
        NoUpdate = 0,
        UpdateAvailable = 1
    }

    /// <summary>
    /// Writes messages of the licensing code to the trace listeners.
    /// </summary>
    public static class MessageLogger
    {
        public static void Log(string message)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("s") + " " + message, "CommunicationComponents");
        }

        /// <summary>
        /// A packed (encrypted) log record of the licence wrapper, written as Base64.
        /// </summary>
        public static void Log(byte[] message)
        {
            Log(Convert.ToBase64String(message));
        }
    }
}
