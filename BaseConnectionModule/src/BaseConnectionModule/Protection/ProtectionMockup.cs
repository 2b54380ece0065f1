/*
 * Sets up license protection once, in the static constructor, when the class is first used. It
 * wires ProcessControl's log, error and info callbacks, creates the shared ProcessControl,
 * subscribes to license-info requests and queries feature information. That data is kept in static
 * fields. From the query's return code and the protection mode it posts errors, may show a dialog
 * after MarkLicense, and decides whether the application is licensed. A licensed, non-borrowed
 * installation may open browser pages that deliver a newer license or report updates; an
 * unlicensed one shows the updates control when the last recorded check is old enough.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BaseConnectionModule.ServiceRef;
using CommonComponents.License;
using CommunicationComponents;
using FeatureTools;
using PLogTools;
using MessageBox = System.Windows.MessageBox;
using Settings = CommonComponents.Configuration.Settings;
using ProtectionMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode;


namespace BaseConnectionModule.Protection
{
    #region Protection Mockup
    /// <summary>
    /// All state is static, so the static constructor runs once per application domain, before any
    /// static member is first used or an instance is created.
    /// </summary>
    public class ProtectionMockup
    {
        #region Fields
        /// <summary>
        /// Set by the static constructor; IsConnectionLicensed treats a non-null value with a
        /// non-null strKey as licensed.
        /// </summary>
        private static LMX_FEATURE_INFO ActiveAppInfo = null;
        /// <summary>
        /// When its strKey is non-empty, the static constructor calls MarkLicense and shows a
        /// dialog.
        /// </summary>
        private static LMX_FEATURE_INFO ActiveAppInfo_Last = null;
        /// <summary>
        /// Must be assigned before ShowUpdates can show anything; while null, ShowUpdates does
        /// nothing and leaves the stored timestamp unchanged.
        /// </summary>
        public static Window MainWnd = null;
        private static ProcessControl _appCInstance = null;
        /// <summary>
        /// Typed as object so it can hold the initial ModuleCell and the ModuleTable that
        /// ResetAndAbort puts in its place.
        /// </summary>
        public static object DatabaseTemporaryTable = new ModuleCell();
        /// <summary>
        /// Holds a delegate of the nested getter type; starts null.
        /// </summary>
        public static getter OffsetInfo = null;
        #endregion

        #region Creator
        static ProtectionMockup()
        {
            int? appConfigValue = null;
            string licenseKey = string.Empty;

            // The handlers are added to the static events before ProcessControl is constructed, so
            // messages raised during construction already reach the logger and dialogs.
            ProcessControl.LogMessageFunction += message => MessageLogger.Log(message);
            ProcessControl.ErrorMessageFunction += ShowErrorMessage;
            ProcessControl.InfoMessageFunction += ShowInfoMessage;
            // Every later query in this class goes through this single instance, which is built
            // with the license folder from PathTool.
            AppCInstance = new ProcessControl(licenseKey, PathTool.LicenseFolder);
            // OnLicenseInfo answers license-info requests with host ids, the order id and license
            // text.
            CommunicationComponents.LicenseInfo.LicenseInfoEvent += OnLicenseInfo;
            // appConfigValue is passed by reference, so the AppConfig constructor can assign it.
            new AppConfig(ref appConfigValue);

            // The catch-all around the rest keeps any failure inside the static constructor; an
            // escaping exception would surface as TypeInitializationException and leave the class
            // unusable.
            try
            {
                ReturnObject result = _appCInstance.FGet("");
                _appCInstance.FGet("");

                // Logs the first query's feature count and its return code cast to int.
                PLoggerBasicEvent logEvent = new PLoggerBasicEvent();
                logEvent.Count = result.NbrOfFeatures;
                logEvent.Feature = "";
                logEvent.Result = (int)result.ReturnCode;
                ((PLoggerElement)logEvent).Title = "";
                ProcessControl.PostLog(logEvent);

                // Both FInfo results are stored in static fields that later code reads instead of
                // querying again.
                ActiveAppInfo = _appCInstance.FInfo("");
                ActiveAppInfo_Last = _appCInstance.FInfo("");

                // Posting is skipped only when the mode is Undefined and the return code is 22;
                // any other mode or code goes on to post.
                if (Settings.Instance().ProtMode != ProtectionMode.Undefined || result == null || result.ReturnCode != 22u)
                {
                    // Outside OnlyXFormation mode the four listed codes are rewritten to 22 before
                    // posting. For example, a return code of 16 is posted as 22.
                    if (Settings.Instance().ProtMode != ProtectionMode.OnlyXFormation)
                    {
                        if (result.ReturnCode == 2u || result.ReturnCode == 16u || result.ReturnCode == 11u || result.ReturnCode == 28u)
                        {
                            result.ReturnCode = 22u;
                        }
                    }
                    if (ActiveAppInfo != null && result != null && result.ReturnCode != 8u)
                    {
                        ProcessControl.PostInfo(ProcessControl.PostError(result));
                    }
                    else
                    {
                        ProcessControl.PostInfo(ProcessControl.PostError(result));
                    }
                }

                // MarkLicense's text, if any, is formatted into the dialog message; otherwise a
                // dialog without it is shown.
                if (ActiveAppInfo_Last != null && !string.IsNullOrEmpty(ActiveAppInfo_Last.strKey))
                {
                    string markMessage = _appCInstance.MarkLicense();
                    if (!string.IsNullOrEmpty(markMessage))
                    {
                        string message = string.Format("", ProtectionTexts.ResourceManager.GetString(""), markMessage);
                        MessageBox.Show(message, ProtectionTexts.ResourceManager.GetString(""), MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    else
                    {
                        MessageBox.Show("", ProtectionTexts.ResourceManager.GetString(""), MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }

                // Licensed needs a feature info with a non-null key and a major version above
                // zero. A key with nMajorVer 0 still takes the unlicensed branch.
                bool licensed = false;
                if (ActiveAppInfo != null && ActiveAppInfo.strKey != null && ActiveAppInfo.nMajorVer > 0)
                {
                    licensed = true;
                }

                if (licensed)
                {
                    string orderId = string.Empty;
                    bool borrowed = false;
                    // The default of 1 matches GetVersionFromData's fallback when no token
                    // matches.
                    int licenseVersion = 1;
                    if (ActiveAppInfo != null && ActiveAppInfo.strKey != null)
                    {
                        orderId = ActiveAppInfo.strKeyComment;
                        licenseVersion = GetVersionFromData(ActiveAppInfo.strData);
                        // A license with borrow hours above zero skips the web service and both
                        // browser pages.
                        borrowed = ActiveAppInfo.nBorrowHours > 0;
                    }

                    LicenseInfoPortTypeClient client = null;
                    // A failure while creating the client is swallowed; the client then stays null
                    // and the online steps are skipped.
                    try
                    {
                        client = new LicenseInfoPortTypeClient();
                    }
                    catch (Exception)
                    {
                    }

                    string latestVersion = "";
                    if (client != null && !borrowed)
                    {
                        bool received = false;
                        try
                        {
                            // If the service call throws, received stays false. Because of the
                            // short-circuit && below, latestVersion is only parsed after a
                            // successful call.
                            received = client.getLicenseVersion(out latestVersion, "", "", orderId);
                        }
                        catch (Exception)
                        {
                        }

                        // Example: the service returns "3", the license version is 2, the mode is
                        // Online and the order id differs from the trial number. The comparison is
                        // case-insensitive through ToUpper, so the license page opens. A
                        // non-numeric latestVersion throws here, and the outer catch then skips
                        // the updates page too.
                        if (received && int.Parse(latestVersion) > licenseVersion && Settings.Instance().ProtMode == ProtectionMode.Online && orderId != null && !orderId.ToUpper().Equals(Settings.Instance().TrialLicenseOrderNumber.ToUpper()))
                        {
                            string licenseUrl = string.Concat(new string[] { Settings.Instance().UpdateLicenseAddress, "", CommunicationComponentsHelper.GetCultureInfoQueryString(), "", CommunicationComponentsHelper.QueryStringRandomizer() });
                            ServerBrowser licenseBrowser = new ServerBrowser(Settings.Instance(), licenseUrl);
                            if (licenseBrowser.Browser != null)
                            {
                                // Order-id and host-id fields are only marked valid. The
                                // license-string field is base64-decoded when it looks like
                                // base64, then handed to LicenseHelper as a node-locked license.
                                licenseBrowser.ContentProvider += pc =>
                                {
                                    if (pc.Name.Equals(Statics.ORDER_ID))
                                    {
                                        pc.Valid = true;
                                        return;
                                    }
                                    if (pc.Name.Equals(Statics.HOST_ID))
                                    {
                                        pc.Valid = true;
                                        return;
                                    }
                                    if (pc.Name.Equals(Statics.LICENSE_STRING))
                                    {
                                        string licenseString = pc.Value;
                                        if (CommunicationComponentsHelper.IsBase64String(licenseString))
                                        {
                                            licenseString = CommunicationComponentsHelper.base64Decode(licenseString);
                                        }
                                        LicenseHelper.Instance().HandleNodelockedLicenseDelivered(licenseString);
                                    }
                                };
                                // The content handler is attached before navigation starts.
                                licenseBrowser.Browser.Navigate(licenseUrl);
                            }
                        }

                        // Runs whether or not the version check succeeded, but only inside the
                        // client-exists, not-borrowed block, and only for online, non-trial
                        // orders.
                        if (Settings.Instance().ProtMode == ProtectionMode.Online && orderId != null && !orderId.ToUpper().Equals(Settings.Instance().TrialLicenseOrderNumber.ToUpper()))
                        {
                            string updatesUrl = string.Concat(new string[] { Settings.Instance().UpdatesAddress, "", CommunicationComponentsHelper.GetCultureInfoQueryString(), "", CommunicationComponentsHelper.QueryStringRandomizer() });
                            ServerBrowser updatesBrowser = new ServerBrowser(Settings.Instance(), updatesUrl);
                            if (updatesBrowser.Browser != null)
                            {
                                // Captured by the lambda below; each status field received
                                // overwrites it.
                                UpdateStatus updateStatus = 0;
                                updatesBrowser.ContentProvider += pc =>
                                {
                                    if (pc.Name.Equals(Statics.ORDER_ID))
                                    {
                                        pc.Valid = true;
                                        return;
                                    }
                                    if (pc.Name.Equals(Statics.VER_INFO))
                                    {
                                        pc.Valid = true;
                                        return;
                                    }
                                    if (pc.Name.Equals(Statics.UPDATES_STATUS))
                                    {
                                        string statusText = pc.Value;
                                        if (CommunicationComponentsHelper.IsBase64String(statusText))
                                        {
                                            statusText = CommunicationComponentsHelper.base64Decode(statusText);
                                        }
                                        int status = 0;
                                        if (statusText != null && int.TryParse(statusText, out status))
                                        {
                                            // Enum.ToObject accepts any integer, including
                                            // combinations with no named member. The flag test
                                            // below therefore shows updates whenever the
                                            // UpdateAvailable bit is set, whatever other bits are
                                            // present.
                                            updateStatus = (UpdateStatus)System.Enum.ToObject(typeof(UpdateStatus), status);
                                            if ((updateStatus & UpdateStatus.UpdateAvailable) == UpdateStatus.UpdateAvailable)
                                            {
                                                ShowUpdates();
                                            }
                                        }
                                    }
                                };
                                updatesBrowser.Browser.Navigate(updatesUrl);
                            }
                        }
                    }
                }
                else
                {
                    try
                    {
                        // The interval is 2 days, 1 hour and 1 minute. Example: if the last check
                        // was 48 hours ago, 48h is less than 49h01m and nothing is shown;
                        // ShowUpdates stores a new time when it succeeds.
                        TimeSpan updateInterval = new TimeSpan(2, 1, 1, 0);
                        if (DateTime.Now - Settings.Instance().UpdateLastTimeValue > updateInterval)
                        {
                            ShowUpdates();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Properties
        public static ProcessControl AppCInstance
        {
            get
            {
                return _appCInstance;
            }
            set
            {
                _appCInstance = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the version number from the first matching token of the license data.
        /// </summary>
        private static int GetVersionFromData(string data)
        {
            char[] delimiter = new char[1];
            delimiter[0] = ';';
            // RemoveEmptyEntries drops the pieces produced by doubled or trailing semicolons, so
            // "a;;b;" gives two tokens; empty data gives none and the method returns 1.
            string[] tokens = data.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            foreach (string token in tokens)
            {
                if (token.StartsWith(""))
                {
                    // Only the first character is removed, so the rest of the token must parse as
                    // an integer or int.Parse throws to the caller.
                    string number = token.Remove(0, 1);
                    return int.Parse(number);
                }
            }
            return 1;
        }

        /// <summary>
        /// Shows the updates control hosted on the main window's native handle, then persists only
        /// UpdateLastTimeValue through SaveMemberOnly.
        /// </summary>
        private static void ShowUpdates()
        {
            try
            {
                if (MainWnd != null)
                {
                    HwndSource source = PresentationSource.FromVisual(MainWnd) as HwndSource;
                    // A failed first attempt is retried once. If the retry also throws, the outer
                    // catch skips the timestamp update, so the unlicensed check shows the control
                    // again on the next start.
                    try
                    {
                        UpdatesHelper.ShowUpdatesControl(System.Windows.Forms.Control.FromChildHandle(source.Handle), Settings.Instance());
                    }
                    catch
                    {
                        UpdatesHelper.ShowUpdatesControl(System.Windows.Forms.Control.FromChildHandle(source.Handle), Settings.Instance());
                    }
                    Settings.Instance().UpdateLastTimeValue = DateTime.Now;
                    Settings.Instance().SaveMemberOnly(() => Settings.Instance().UpdateLastTimeValue);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The error's enum name is the resource key for the text and "Error" is the key for the
        /// title. Exceptions are swallowed so that a dialog or resource failure never reaches
        /// ProcessControl.
        /// </summary>
        private static void ShowErrorMessage(FT_MessageEvents_Errors error)
        {
            try
            {
                MessageBox.Show(ProtectionTexts.ResourceManager.GetString(error.ToString()), ProtectionTexts.ResourceManager.GetString("Error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as ShowErrorMessage, using the info's enum name and the "Message" title
        /// key.
        /// </summary>
        private static void ShowInfoMessage(FT_MessageEvents_Info info)
        {
            try
            {
                MessageBox.Show(ProtectionTexts.ResourceManager.GetString(info.ToString()), ProtectionTexts.ResourceManager.GetString("Message"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills a license-info record from the comma-separated host id string and a fresh feature
        /// query, then marks it handled.
        /// </summary>
        private static void OnLicenseInfo(LicenseInfoRecord info)
        {
            info.HostId = null;
            string hostId = ProcessControl.GetHostId(false);
            char[] delimiter = new char[1];
            delimiter[0] = ',';
            string[] hostIds = hostId.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            // With an empty host id the method returns before Handled is set, leaving the record
            // for another handler.
            if (string.IsNullOrEmpty(hostId))
                return;

            // The table takes every entry except the last; for "A,B,C" it holds A and B.
            info.HostIdTable = new string[hostIds.Length - 1];
            for (int i = 0; i < hostIds.Length - 1; i++)
            {
                info.HostIdTable[i] = hostIds[i];
            }

            string serverHostId = "";
            string orderId = "";
            try
            {
                // Queries FInfo through the instance each time rather than reading ActiveAppInfo;
                // only the first server host id is used.
                if (_appCInstance != null && _appCInstance.FInfo("") != null)
                {
                    orderId = _appCInstance.FInfo("").strKeyComment;
                    if (_appCInstance.FInfo("").ServerLicenseHostid != null &&
                        _appCInstance.FInfo("").ServerLicenseHostid.Length > 0)
                    {
                        serverHostId = _appCInstance.FInfo("").ServerLicenseHostid[0].ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            // Both values stay empty when the query fails or returns null.
            info.ServerHostId = serverHostId;
            info.OrderId = orderId;
            info.TextInfo = "";

            try
            {
                if (_appCInstance != null)
                    info.TextInfo = _appCInstance.GetLInfo();
            }
            catch (Exception)
            {
            }
            // Set only after every field is populated.
            info.Handled = true;
        }

        /// <summary>
        /// The parameters are not consulted; every connection gets the same answer, taken from the
        /// feature info captured by the static constructor.
        /// </summary>
        internal bool IsConnectionLicensed(ConnectionTypeEnum connectionType, ConnectionGroup connectionGroup, Norm norm)
        {
            if (ActiveAppInfo != null && ActiveAppInfo.strKey != null)
            {
                return true;
            }
            return false;
        }

        private void CollectGarbage()
        {
            // Forces a generation-0 collection, then blocks until pending finalizers have run.
            GC.Collect(0, GCCollectionMode.Forced);
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Runs a full collection and replaces the shared table with a new ModuleTable before the
        /// abort.
        /// </summary>
        private void ResetAndAbort()
        {
            GC.Collect();
            DatabaseTemporaryTable = new ModuleTable();
            // On .NET Framework this raises ThreadAbortException on the calling thread, so the
            // caller does not continue normally past this call.
            Thread.CurrentThread.Abort();
        }
        #endregion

        /// <summary>
        /// Parameterless delegate returning a string; it is the type of OffsetInfo.
        /// </summary>
        public delegate string getter();
    }
    #endregion
}
