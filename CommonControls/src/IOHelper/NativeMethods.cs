/*
 * Wraps two Windows API calls: one that converts a long path to its short form, and one that
 * positions a window, plus a flag constant for hiding it.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace CommonControls.IOHelper
{
    /// <summary>
    /// 类NativeMethods用于包装对Windows API调用的代表。
    /// 当前的类包装API用于通过短文件名访问程序集。
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Flag for the wFlags argument of SetWindowPos that hides the window.
        /// </summary>
        public const int SWP_HIDEWINDOW = 0x0080;

        /// <summary>
        /// 从操作系统获取短文件名。
        /// </summary>
        /// <param name="longName"></param>
        /// <returns></returns>
        public static string ToShortPathName(string longName)
        {
            // Room for 256 characters; a short path longer than this will not fit in the buffer.
            uint bufferSize = 256;
            StringBuilder sb = new StringBuilder((int)bufferSize);
            // The return value, which is zero on failure or the needed size when the buffer is too
            // small, is discarded, so the caller gets whatever the buffer holds, possibly an empty
            // string.
            GetShortPathName(longName, sb, bufferSize);
            return sb.ToString();
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
         [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath,
          uint cchBuffer
        );

        [DllImport("user32.dll")]
        public static extern int SetWindowPos(
            System.IntPtr hwnd,
            System.IntPtr hWndInsertAfter,
            int x,
            int y,
            int cx,
            int cy,
            int wFlags
        );
    }
}
