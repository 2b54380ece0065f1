/*
 * Static entry points that open the platform's modal dialogs and turn their outcome into return
 * values, plus calls that log in through a PlatformProxy and fetch table data. Each dialog method
 * builds a fresh window and blocks on ShowDialog, so callers resume only after the user closes it.
 * The data methods first pass the proxy to LoginHelper.Login with an optional owner window. A
 * failed login or any exception from the proxy yields null instead of an error.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BIM.PlatformAccessLayer;
using Platform.Assets.Resources;
using Platform.Helpers;
using Platform.ViewModel;
using System.Data;
using System.Windows;
using Platform.Views.Dialogs;

namespace Platform
{
    public static class PlatformEntry
    {
        /// <summary>
        /// Opens dialog for adding comments.
        /// </summary>
        internal static void AddComments()
        {
            AddComments dialog = new AddComments();
            // This call is modal, so control returns here only after the dialog closes, and its
            // result is ignored.
            dialog.ShowDialog();
        }

        internal static void AddImageAttachment()
        {
            AddImgAttachments dialog = new AddImgAttachments();
            dialog.ShowDialog();
        }

        internal static void ManageTags()
        {
            ManageTags dialog = new ManageTags();
            dialog.ShowDialog();
        }

        internal static void CreateDuplicateRename()
        {
            CreateDuplicateRename dialog = new CreateDuplicateRename();
            dialog.ShowDialog();
        }

        /// <summary>
        /// Saves element to platform.
        /// </summary>
        /// <param name="element">Element to save in database.</param>
        /// <returns>Success of operation.</returns>
        public static bool SaveToPlatform(PlatformElement element)
        {

            // A null element, or one with no CalculationUnitId, returns false without showing any
            // dialog.
            if (element != null && !String.IsNullOrEmpty(element.CalculationUnitId))
            {
                var dialog = new SaveToPlatformDialogWindow(element);
                bool? dialogResult = dialog.ShowDialog();
                // Only an explicit true from ShowDialog counts as success; false and null both
                // fall through to false.
                if (dialogResult != null && (bool)dialogResult)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Loads element from platform.
        /// </summary>
        /// <returns>Element loaded from database.</returns>
        public static PlatformElement LoadFromPlatform(string calculationUnitId)
        {
            var dialog = new OpenFromPlatformDialogWindow(calculationUnitId);
            bool? dialogResult = dialog.ShowDialog();
            if (dialogResult != null && (bool)dialogResult)
            {
                // Result is read only after the dialog confirmed, so a cancelled open returns null
                // rather than a partly filled element.
                return dialog.Result;
            }
            return null;
        }

        /// <summary>
        /// Opens browser to browse platform's database.
        /// </summary>
        /// <returns>Always null.</returns>
        public static PlatformElement BrowsePlatform()
        {
            var dialog = new PlatformBrowserDialogWindow();
            dialog.ShowDialog();
            return null;
        }

        /// <summary>
        /// Opens user status screen.
        /// </summary>
        public static void ShowUserStatus()
        {
            var dialog = new PlatformUserStatus();
            dialog.ShowDialog();
        }

        /// <summary>
        /// Gets all table labels in the entire database.
        /// </summary>
        /// <returns>Al unique table labels.</returns>
        public static string[] GetAllTableLabels()
        {
            return GetAlltableLabels(null);
        }

        /// <summary>
        /// Gets all table labels in the entire database.
        /// </summary>
        /// <param name="owner">Calling window.</param>
        /// <returns>All unique table labels.</returns>
        public static string[] GetAlltableLabels(Window owner)
        {
            PlatformProxy proxy = new PlatformProxy();
            // A new proxy is made on every call and used only when LoginHelper.Login reports
            // success; otherwise null is returned.
            if (LoginHelper.Login(proxy, owner))
            {
                try
                {
                    // Any exception from the proxy is swallowed and the method falls through to
                    // return null, so a null result covers both a failed login and a failed
                    // request.
                    return proxy.GetTableLabels();
                }
                catch
                {
                }
            }

            return null;
        }

        public static void ShowNorvaRoMessageBox()
        {

            // Shows a box with OK and Cancel buttons and an exclamation icon; the chosen button is
            // not read back.
            NorvaRoMessageBox dialog = new NorvaRoMessageBox("Jestes pewnien że chcesz to zrobić?", "Usuwanie katalogu", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Exclamation);
            dialog.ShowDialog();
        }
        public static void ShowNorvaRoMessageBox2()
        {

            // Unlike the first variant, this method and the next two use the constructor overload
            // without a button argument and differ only in the image.
            NorvaRoMessageBox dialog = new NorvaRoMessageBox("Jestes pewnien że chcesz to zrobić? Jestes pewnien że chcesz to zrobić? Jestes pewnien że chcesz to zrobić?", "Usuwanie katalogu", System.Windows.MessageBoxImage.Question);
            dialog.ShowDialog();
        }
        public static void ShowNorvaRoMessageBox3()
        {

            NorvaRoMessageBox dialog = new NorvaRoMessageBox("Jestes pewnien że chcesz to zrobić?", "Usuwanie katalogu", System.Windows.MessageBoxImage.Hand);
            dialog.ShowDialog();
        }
        public static void ShowNorvaRoMessageBox4()
        {

            NorvaRoMessageBox dialog = new NorvaRoMessageBox("Jestes pewnien że chcesz to zrobić?", "Usuwanie katalogu", System.Windows.MessageBoxImage.Asterisk);
            dialog.ShowDialog();
        }


        /// <summary>
        /// Gets table in the entire database.
        /// </summary>
        /// <param name="owner">Calling window.</param>
        /// <param name="tableLabel">Table label of requested table.</param>
        /// <returns>table with specfied label.</returns>
        public static DataTable GetGlobalTable(Window owner, string tableLabel)
        {
            PlatformProxy proxy = new PlatformProxy();
            if (LoginHelper.Login(proxy, owner))
            {
                try
                {
                    // The proxy returns the table as XML text, which is read into a DataTable
                    // named after the requested label.
                    string globalTable = proxy.GetGlobalTable(tableLabel);
                    DataTable table = new DataTable(tableLabel);
                    StringReader stringReader = new StringReader(globalTable);
                    // DTD processing is prohibited and the resolver is null, so parsing cannot
                    // pull in a document type definition or external resources.
                    XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                    table.ReadXml(xmlReader);
                    return table;
                }
                catch (Exception)
                {
                }

            }

            // Reached when login fails, or when fetching or parsing throws; both cases return
            // null.
            return null;
        }

        /// <summary>
        /// Gets table in the entire database.
        /// </summary>
        /// <param name="tableLabel">Table label of requested table.</param>
        /// <returns>table with specfied label.</returns>
        public static DataTable GetGlobalTable(string tableLabel)
        {
            return GetGlobalTable(null, tableLabel);
        }

        public static DataTable GetTablePerProject(string tableLabel)
        {
            // The per-project lookup goes through a dialog rather than the proxy directly, and
            // ReturnValue is used only when the dialog ends with true.
            GetTablePerProject dialog = new GetTablePerProject(tableLabel);
            bool? dialogResult = dialog.ShowDialog();
            if (dialogResult != null && (bool)dialogResult)
            {
                return dialog.ReturnValue;

            }
            return null;
        }
        /// <summary>
        /// Opens platform login dialog.
        /// </summary>
        public static void ShowLoginScreen()
        {
            // The dialog result is ignored, so callers get no indication whether login succeeded.
            var dialog = new LoginDialog();
            dialog.ShowDialog();
        }
    }
}
