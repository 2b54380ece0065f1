using System;
using System.Runtime.InteropServices;

namespace CommunicationComponents
{
    /// <summary>
    /// Raised through WebBrowserEx.NavigateError once the sink has converted the COM variants.
    /// </summary>
    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);

    public delegate void WebBrowserDownloadCompleteEventHandler();

    public delegate void WebBrowserRefreshEventHandler();

    /// <summary>
    /// The level is passed by reference, so a handler's replacement value reaches the caller.
    /// </summary>
    public delegate void WebBrowserRefresh2EventHandler(ref object level);

    /// <summary>
    /// The events of the browser ActiveX control (Windows SDK, exdisp.h) that WebBrowserEx sinks.
    /// </summary>
    [ComImport]
    [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents2
    {
        /// <summary>
        /// COM calls these methods by DispId rather than by name, so each number must match the
        /// browser's dispatch ID for that event.
        /// </summary>
        [DispId(250)]
        void BeforeNavigate2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers, [In, Out] ref bool cancel);

        [DispId(104)]
        void DownloadComplete();

        [DispId(271)]
        void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);

        [DispId(273)]
        void NewWindow3([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool cancel, [In] uint dwFlags, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrlContext, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);
    }
}
