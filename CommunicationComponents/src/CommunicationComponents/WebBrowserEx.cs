/*
 * Extends the Windows Forms web browser control with extra events that come straight from the
 * underlying ActiveX browser. When the control builds its event sink, it also registers a private
 * sink object on the DWebBrowserEvents2 connection point, and disconnects it again when the sink
 * is detached. Each COM callback on that sink calls a protected On method on the control. That
 * method reads a private delegate field and invokes the subscribed handlers, copying any cancel or
 * ref result back to the COM caller. Subscriptions change those fields through lock-free
 * compare-exchange loops, so add and remove may run on any thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CommunicationComponents
{
    /// <summary>
    /// Each of the six public events is backed by its own private delegate field rather than by a
    /// field-like event. A field that is null means nobody is subscribed, and the On methods check
    /// for that before invoking.
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
        /// <summary>
        /// Non-null only between CreateSink and DetachSink. DetachSink tests it for null, so a
        /// second detach is a no-op.
        /// </summary>
        private AxHost.ConnectionPointCookie _cookie;
        /// <summary>
        /// The sink registered with the connection point. Every CreateSink call replaces it with a
        /// new instance bound to this control.
        /// </summary>
        private WebBrowserExtendedEvents _events;
        /// <summary>
        /// This field and the five that follow each hold the current handler list of one event. The
        /// add and remove accessors replace them as a whole, and the On methods invoke them.
        /// </summary>
        private WebBrowserNavigateErrorEventHandler _navigateError;
        private WebBrowserDownloadCompleteEventHandler _downloadComplete;
        private WebBrowserRefreshEventHandler _refresh;
        private WebBrowserRefresh2EventHandler _refresh2;
        private EventHandler<WebBrowserExtendedNavigatingEventArgs> _beforeNavigate;
        private EventHandler<WebBrowserExtendedNavigatingEventArgs> _beforeNewWindow;
        #region ProperSinkManagement 

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void CreateSink()
        {
            // The base call comes first so the base class still sets up its own sink, which drives
            // the standard WebBrowser events. The extra connection below is made in addition to
            // it, not instead of it.
            base.CreateSink();

            _events = new WebBrowserExtendedEvents(this);

            // Subscribes _events to the DWebBrowserEvents2 callbacks of the live ActiveX instance.
            // From then on, the browser calls the methods of the nested class for each matching
            // notification.
            _cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance,
                _events, typeof(DWebBrowserEvents2));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void DetachSink()
        {
            // Disconnects this class's own connection before the base class tears down its sink,
            // then clears the cookie so a repeated call skips this block.
            if (_cookie != null)
            {
                this._cookie.Disconnect();
                _cookie = null;
            }
            base.DetachSink();
        }
        #endregion

        /// <summary>
        /// Occurs when a navigation fails.
        /// </summary>
        public new event WebBrowserNavigateErrorEventHandler NavigateError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Takes a snapshot of the current list, builds a new list with the handler
                // appended, and stores it only if the field still equals the snapshot.
                // CompareExchange returns the field's actual value, and a mismatch means another
                // thread changed it in between. The loop then retries from that newer list. For
                // example, if threads add A and B at once and A's exchange wins, B's exchange
                // returns the list holding A, and B's next pass stores A+B, so neither handler is
                // lost.
                WebBrowserNavigateErrorEventHandler handler = _navigateError;
                WebBrowserNavigateErrorEventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserNavigateErrorEventHandler value2 = (WebBrowserNavigateErrorEventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _navigateError, value2, assumed);
                } while (handler != assumed);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry loop as add, but built with Delegate.Remove. A handler that is not in
                // the list leaves it unchanged. Removing the only handler yields null, which the
                // On method then treats as having no subscribers.
                WebBrowserNavigateErrorEventHandler handler = _navigateError;
                WebBrowserNavigateErrorEventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserNavigateErrorEventHandler value2 = (WebBrowserNavigateErrorEventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _navigateError, value2, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Occurs when a download has completed.
        /// </summary>
        public new event WebBrowserDownloadCompleteEventHandler DownloadComplete
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-exchange add loop as NavigateError, applied to _downloadComplete.
                WebBrowserDownloadCompleteEventHandler handler = _downloadComplete;
                WebBrowserDownloadCompleteEventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserDownloadCompleteEventHandler value2 = (WebBrowserDownloadCompleteEventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _downloadComplete, value2, assumed);
                } while (handler != assumed);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // Same compare-exchange remove loop, applied to _downloadComplete.
                WebBrowserDownloadCompleteEventHandler handler = _downloadComplete;
                WebBrowserDownloadCompleteEventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserDownloadCompleteEventHandler value2 = (WebBrowserDownloadCompleteEventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _downloadComplete, value2, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Occurs when the page is refreshed.
        /// </summary>
        public new event WebBrowserRefreshEventHandler Refresh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-exchange add loop, applied to _refresh.
                WebBrowserRefreshEventHandler handler = _refresh;
                WebBrowserRefreshEventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserRefreshEventHandler value2 = (WebBrowserRefreshEventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _refresh, value2, assumed);
                } while (handler != assumed);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // Same compare-exchange remove loop, applied to _refresh.
                WebBrowserRefreshEventHandler handler = _refresh;
                WebBrowserRefreshEventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserRefreshEventHandler value2 = (WebBrowserRefreshEventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _refresh, value2, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Occurs when the page is refreshed with a refresh level.
        /// </summary>
        public new event WebBrowserRefresh2EventHandler Refresh2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-exchange add loop, applied to _refresh2.
                WebBrowserRefresh2EventHandler handler = _refresh2;
                WebBrowserRefresh2EventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserRefresh2EventHandler value2 = (WebBrowserRefresh2EventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _refresh2, value2, assumed);
                } while (handler != assumed);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // Same compare-exchange remove loop, applied to _refresh2.
                WebBrowserRefresh2EventHandler handler = _refresh2;
                WebBrowserRefresh2EventHandler assumed;

                do
                {
                    assumed = handler;
                    WebBrowserRefresh2EventHandler value2 = (WebBrowserRefresh2EventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _refresh2, value2, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Occurs before navigation.
        /// </summary>
        public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNavigate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-exchange add loop, applied to _beforeNavigate.
                EventHandler<WebBrowserExtendedNavigatingEventArgs> handler = _beforeNavigate;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> assumed;

                do
                {
                    assumed = handler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> value2 = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _beforeNavigate, value2, assumed);
                } while (handler != assumed);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // Same compare-exchange remove loop, applied to _beforeNavigate.
                EventHandler<WebBrowserExtendedNavigatingEventArgs> handler = _beforeNavigate;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> assumed;

                do
                {
                    assumed = handler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> value2 = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _beforeNavigate, value2, assumed);
                } while (handler != assumed);
            }
        }

        
        /// <summary>
        /// Occurs before new window opens.
        /// </summary>
        public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNewWindow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-exchange add loop, applied to _beforeNewWindow.
                EventHandler<WebBrowserExtendedNavigatingEventArgs> handler = _beforeNewWindow;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> assumed;

                do
                {
                    assumed = handler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> value2 = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _beforeNewWindow, value2, assumed);
                } while (handler != assumed);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // Same compare-exchange remove loop, applied to _beforeNewWindow.
                EventHandler<WebBrowserExtendedNavigatingEventArgs> handler = _beforeNewWindow;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> assumed;

                do
                {
                    assumed = handler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> value2 = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _beforeNewWindow, value2, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Raises the BeforeNewWindow event.
        /// </summary>
        /// <param name="url">The URL to be opened in the new window.</param>
        /// <param name="cancel">If set to true cancels opening the new window.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnBeforeNewWindow(string url, out bool cancel)
        {
            // Copies the field into a local once. A concurrent remove that sets the field to null
            // between the check and the call therefore cannot make the invocation fail.
            EventHandler<WebBrowserExtendedNavigatingEventArgs> handler = _beforeNewWindow;
            // No frame is known for a new window, so the frame argument is null.
            WebBrowserExtendedNavigatingEventArgs e = new WebBrowserExtendedNavigatingEventArgs(url, null);

            if (handler != null)
            {
                // Every handler in the list receives the same args object. Each one sees the
                // Cancel value left by the previous handler, so the last handler to set Cancel
                // decides the result.
                handler(this, e);
            }

            // Written whether or not there were handlers. With no subscribers, cancel is simply
            // the Cancel value the args object was created with.
            cancel = e.Cancel;
        }

        /// <summary>
        /// Raises the BeforeNavigate event.
        /// </summary>
        /// <param name="url">The URL to be navigated to.</param>
        /// <param name="frame">The frame this navigation occurs in.</param>
        /// <param name="cancel">If set to true cancels the navigation. Otherwise
        /// navigation continues.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnBeforeNavigate(string url, string frame, out bool cancel)
        {
            // Local snapshot for the same reason as in OnBeforeNewWindow.
            EventHandler<WebBrowserExtendedNavigatingEventArgs> handler = _beforeNavigate;
            WebBrowserExtendedNavigatingEventArgs e = new WebBrowserExtendedNavigatingEventArgs(url, frame);

            if (handler != null)
            {
                handler(this, e);
            }

            // The value reaches the browser through the sink's out argument, so a handler that
            // sets Cancel to true stops the navigation.
            cancel = e.Cancel;
        }
        /// <summary>
        /// Invokes the selected eventhandler, if it is not null
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnDownloadComplete()
        {
            // Reads the field directly. DownloadComplete handlers take no sender or arguments.
            if (_downloadComplete != null)
            {
                _downloadComplete();
            }
        }

        /// <summary>
        /// Invokes the selected eventhandler, if it is not null
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            // Virtual, so a subclass can override it to inspect or change e, including e.Cancel,
            // before the sink copies Cancel back to the browser.
            if (_navigateError != null)
            {
                _navigateError(this, e);
            }
        }

        /// <summary>
        /// Invokes the selected eventhandler, if it is not null
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRefresh()
        {
            // Refresh handlers are called without sender or arguments.
            if (_refresh != null)
            {
                _refresh();
            }
        }

        /// <summary>
        /// Invokes the selected eventhandler, if it is not null
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRefresh2(ref object level)
        {
            if (_refresh2 != null)
            {
                // level is passed by reference all the way from the COM callback. Any value a
                // handler assigns therefore reaches the browser's caller.
                _refresh2(ref level);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WebBrowserEx()
        {
            // Sets the base property explicitly when the control is constructed, so navigation is
            // turned on from the start.
            base.AllowNavigation = true;
        }



        /// <summary>
        /// The sink object the browser calls back into. Deriving from StandardOleMarshalObject
        /// makes COM use standard marshaling for it, so calls coming from another apartment are
        /// routed through proxies to the apartment that owns this object. It holds no state of its
        /// own beyond the control it forwards to.
        /// </summary>
        private class WebBrowserExtendedEvents : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private WebBrowserEx _browser;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public WebBrowserExtendedEvents(WebBrowserEx b)
            {
                // The back reference every callback below uses to reach the control's On methods.
                _browser = b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void NavigateError(Object pDisp, ref Object URL, ref Object Frame, ref Object StatusCode, ref bool Cancel)
            {
                // The casts need URL and Frame to be strings or null, and StatusCode to be a boxed
                // int. Any other runtime type throws InvalidCastException inside the COM callback.
                // Cancel is copied into the args by value, and the handlers' final value is copied back.
                WebBrowserNavigateErrorEventArgs e = new WebBrowserNavigateErrorEventArgs((string)URL, (string)Frame, (int)StatusCode, Cancel);
                // Goes through the virtual method, so overrides in subclasses run before Cancel is
                // copied back.
                _browser.OnNavigateError(e);
                // Reads the value after all handlers have run and hands it back through the ref
                // parameter to the browser.
                Cancel = e.Cancel;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void BeforeNavigate2(Object pDispatch, ref Object URL, ref Object flags, ref Object targetFrameName, ref Object postData, ref Object Headers, ref bool cancel)
            {
                // Only the URL and target frame are forwarded. The dispatch pointer, flags, post
                // data and headers are ignored. The cast to string requires both values to be
                // strings or null. The out argument writes the handlers' Cancel value straight
                // into the browser's ref bool.
                _browser.OnBeforeNavigate((string)URL, (string)targetFrameName, out cancel);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void DownloadComplete()
            {
                // Forwards with no arguments, because the COM notification carries none.
                this._browser.OnDownloadComplete();

            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void NewWindow3(ref Object pDisp, ref bool cancel, uint flags, String urlContext, String url)
            {
                // Only url is forwarded. The dispatch pointer, flags and urlContext are not passed
                // on, and the handlers' Cancel value is written straight into the browser's cancel
                // flag.
                _browser.OnBeforeNewWindow(url, out cancel);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Refresh()
            {
                // Forwards with no arguments.
                this._browser.OnRefresh();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Refresh2(ref object level)
            {
                // Passes level through by reference so that any handler's assignment returns to
                // the COM caller.
                this._browser.OnRefresh2(ref level);
            }
        }
    }

}
