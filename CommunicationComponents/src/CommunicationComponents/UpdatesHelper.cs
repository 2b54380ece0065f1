using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using CommonControls;
using CommunicationComponents.Configuration.CommonCommunicationSettings;
using CommonControls.Configuration;
using CommonControls.Containers;
using CommunicationComponents.Properties;


namespace CommunicationComponents
{
    /// <summary>
    /// Contains methods to show updates form as well as logic of looking for new version on provided server.
    /// </summary>
    public class UpdatesHelper
    {
        // Typed as the plain form, so that the updates check can run without loading the WPF
        // types of the window.
        private static Form formToShow;
        /// <summary>
        /// Shows form with updates information.
        /// </summary>
        /// <param name="owner">Owner of this window. It's recomended to set owner to your main form.</param>
        /// <param name="settings">Settings object that will be used to show updates information</param>
        public static void ShowUpdatesControl(IWin32Window owner,ICommonAppSettings settings)
        {
            ShowUpdatesControl(owner, settings, null, null);
        }

        /// <summary>
        /// Shows form with updates information.
        /// </summary>
        /// <param name="owner">Owner of this window. It's recomended to set owner to your main form.</param>
        /// <param name="settings">Settings object that will be used to show updates information</param>
        /// <param name="ico">Icon that will be shown in the upper left corner of the window.</param>
        public static void ShowUpdatesControl(IWin32Window owner, ICommonAppSettings settings, Icon ico)
        {
            ShowUpdatesControl(owner, settings, ico, null);
        }


        /// <summary>
        /// Shows form with updates information. If the form is already open it is brought to front.
        /// </summary>
        /// <param name="owner">Owner of this window. It's recomended to set owner to your main form.</param>
        /// <param name="settings">Settings object that will be used to show updates information</param>
        /// <param name="ico">Icon that will be shown in the upper left corner of the window.</param>
        /// <param name="title">Title of this window.</param>
        public static void ShowUpdatesControl(IWin32Window owner, ICommonAppSettings settings, Icon ico, string title)
        {
            // Only one window is kept; a new one is built only after the previous window has been
            // disposed, otherwise the existing one is reused.
            if (formToShow==null || formToShow.IsDisposed)
            {
                ICommonAppSettings dettings=settings;
               ContactControl cc=new ContactControl(dettings);
                WPFHost<ContactControl> host = new WPFHost<ContactControl>(cc, CommunicationComponents.Properties.Resources.UpdatesFormTitle, ico);
                formToShow = host;
                if (host.HostedControl != null)
                {
                    // The address is read lazily, each time the control asks, and is null when the
                    // settings don't carry communication settings.
                    ContactControl.GetAddressDelegate myFunc = () =>
                        {
                            if(dettings!=null && dettings is ICommonCommunicationSettings) return ((ICommonCommunicationSettings)dettings).UpdatesAddress;
                            return null;
                        };
                    host.HostedControl.GetAddress += myFunc;
                }
                formToShow.Width = 690;
                formToShow.Height = 250;
                formToShow.StartPosition = FormStartPosition.CenterScreen;
                formToShow.Padding = new Padding(0);
                // A blank or whitespace title keeps the resource title passed to the host.
                if (!string.IsNullOrWhiteSpace(title))
                {
                    formToShow.Text = title;
                }

                // Show is modeless, so this method returns immediately; the owner keeps the window
                // above the owner's form.
                formToShow.Show(owner);
            }
            else
            {
                // The existing window keeps its original settings, icon and title; the arguments
                // of this call are ignored.
                formToShow.BringToFront();
            }
        }
        /// <summary>
        /// It looks for new version on the server.
        /// </summary>
        /// <param name="settings">Settings that will be used to build the address of the version information on server.
        /// This function is async - it doesn't block quering of the server.</param>
        /// <param name="callmeback">Function that will be called when query is finished. It's function parameter decides if new version is available</param>
        public static void CheckIfNewVersionIsAvailable(ICommonAppSettings settings,Action<bool> callmeback)
        {
            Func<ICommonAppSettings, bool> checkifnewversionavailable = (b) =>
                {
                    bool ret = false;
                    try
                    {
                        string q = null;
                        if (b != null)
                        {
                            if (b is ICommonCommunicationSettings)
                            {
                                ICommonCommunicationSettings settingsi = (ICommonCommunicationSettings)b;
                                // UpdatesAddress is a format string: {0} takes the parsed version
                                // and {1} the UI culture name, and ".html" is appended after
                                // formatting.
                                q = string.Format(settingsi.UpdatesAddress, CommonAppSettings.ParsedVersionString(b.VersionInfo), CommunicationComponentsHelper.GetCurrentCultureUI().ToString()) +".html";
                            }
                        }
                        // When settings are null or lack ICommonCommunicationSettings, q stays
                        // null, Create throws and the catch reports false.
                        WebRequest wb = WebRequest.Create(q);
                        WebResponse wbs = wb.GetResponse();
                        Stream r = wbs.GetResponseStream();
                        StreamReader s = new StreamReader(r);
                        string q1 = s.ReadToEnd();
                        s.Close();
                        wbs.Close();
                        // A newer release is reported only when the page body exactly equals this
                        // resource text; any other content, including extra whitespace, counts as
                        // no update.
                        if (q1 == string.Format(CommunicationComponents.Properties.Resources.VersionInfoResource))
                            ret = true;
                    }
                    catch
                    {
                        ret = false;
                    }
                    return ret;
                };
            // The check runs on a thread-pool thread through the delegate's BeginInvoke, and the
            // callback is passed as the async state so the completion handler can find it.
            checkifnewversionavailable.BeginInvoke(settings, new AsyncCallback((a) =>
                {
                    // EndInvoke must be called on the same delegate instance that started the
                    // call, so it is recovered from AsyncResult.AsyncDelegate.
                    AsyncResult ab = (AsyncResult)a;
                    Func<ICommonAppSettings, bool> q = (Func<ICommonAppSettings, bool>)ab.AsyncDelegate;
                    bool x = q.EndInvoke(a);
                    Action<bool> p = (Action<bool>)ab.AsyncState;
                    // This runs on the worker thread, not the UI thread; a callback that touches
                    // controls has to marshal back itself.
                    p(x);
                }), callmeback);
        }

    } // class UpdatesHelper
} // namespace CommunicationComponents
