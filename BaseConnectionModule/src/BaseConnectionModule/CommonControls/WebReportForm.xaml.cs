/*
 * Shows a report file in a hosted Windows Forms web browser inside a WPF control and offers
 * toolbar actions on it. ShowReport navigates the browser to a path, and saving and Word export
 * later read that loaded file back through WebBrowser.Url.LocalPath. This means a report must be
 * shown before either action. Printing and page setup go to the browser's own dialogs.
 */
using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BaseConnectionModule;
using BaseConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Interaction logic for WebReportForm.xaml
    /// </summary>
    public partial class WebReportForm : UserControl, IReportForm
    {
        public WebReportForm()
        {
            InitializeComponent();

            // The named toolbar images exist only after InitializeComponent, so their sources are
            // assigned here from the shared image set.
            this.imgSave.Source = CommonImagesSources.TOOLBAR_save;
            this.imgPrint.Source = CommonImagesSources.TOOLBAR_print;
            this.imgPageSettings.Source = CommonImagesSources.TOOLBAR_pageSettings;
            this.imgWordExport.Source = CommonImagesSources.TOOLBAR_word;

            // Hooked once in the constructor so that focus handling runs after every page load.
            this.WebBrowser.Navigated += WebBrowser_Navigated;
        }

        #region DevicesDocument

        public void ShowReport(System.Windows.Documents.FlowDocument doc, BaseConnection connection, bool shortVersion)
        {
        }

        public void ShowReport(string docPath, BaseConnection connection, bool shortVersion)
        {
            // The path becomes the browser's Url, which the save and Word export handlers later
            // read.
            this.WebBrowser.Navigate(docPath);
        }


        #endregion

        #region Events

        private void WebBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            // If the browser cannot take focus, the request moves focus upward from the save
            // button instead.
            if (!this.WebBrowser.Focus())
            {
                TraversalRequest request = new TraversalRequest(
                         FocusNavigationDirection.Up);
                this.btnSave.MoveFocus(request);
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            this.WebBrowser.ShowPrintDialog();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
                string urlPath;

                // The returned value is cast to string; the copy runs only when the path contains
                // the report extension, otherwise nothing happens.
                urlPath = (string)FileUtil.GetReportDestinationFilePath();

                if (urlPath.Contains(FileUtil.ReportFileExtension))
                {
                    try
                    {
                        // Overwrites an existing destination file; any exception from the copy
                        // shows the save error box.
                        System.IO.File.Copy(this.WebBrowser.Url.LocalPath, urlPath, true);
                    }
                    catch
                    {
                        MessageBox.Show(BaseConnectionModule.Resources.ReportForm.SaveErrorText, BaseConnectionModule.Resources.ReportForm.SaveErrorCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            
        }

        private void btnPageSettings_Click(object sender, RoutedEventArgs e)
        {
          this.WebBrowser.ShowPageSetupDialog();
        }

        private void btnWordExport_Click(object sender, RoutedEventArgs e)
        {
            string docPath;

            docPath = this.WebBrowser.Url.LocalPath;

            try
            {
                // A missing Word.Application key under HKEY_CLASSES_ROOT is reported as missing
                // software before any COM object is created.
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey("Word.Application");
                if (regKey == null)
                    MessageBox.Show(BaseConnectionModule.Resources.ReportForm.MissingSoftware, BaseConnectionModule.Resources.ReportForm.ExportErrorCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                else
                {
                    // Late binding through the ProgID and dynamic needs no Word interop reference;
                    // any failure here shows the export error box.
                    Type appType = Type.GetTypeFromProgID("Word.Application");
                    dynamic wordApp = Activator.CreateInstance(appType);
                    wordApp.Visible = true;
                    wordApp.Documents.Open(docPath);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(BaseConnectionModule.Resources.ReportForm.ExportErrorText, BaseConnectionModule.Resources.ReportForm.ExportErrorCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        #endregion

    }
}
