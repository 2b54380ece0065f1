/*
 * Opens a compiled HTML help file in the Windows help viewer, but only if the file exists on disk,
 * and swallows any exception the attempt throws.
 */
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;

namespace CommonControls.Help
{
    /// <summary>
    /// Winform的HelpHelper。
    /// </summary>
    public class CommonHelpHelper
    {
        /// <summary>
        /// winform用的showhelper。
        /// </summary>
        /// <param name="chmFile">要显示的帮助文件</param>
        public static void ShowHelp(string chmFile)
        {
            try
            {
                if (File.Exists(chmFile))
                {
                    // A throwaway form, never shown, serves as the parent control that
                    // Help.ShowHelp requires.
                    Form form = new Form();
                    form.CreateControl();
                    // The mk:@MSITStore: moniker makes the viewer open the path as a CHM storage.
                    System.Windows.Forms.Help.ShowHelp(form, "mk:@MSITStore:" + chmFile);
                }
            }
            catch { }
        }
    }
}
