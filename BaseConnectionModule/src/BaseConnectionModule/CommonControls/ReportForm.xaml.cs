/*
 * A WPF user control that shows a report FlowDocument in a reader and lets the user print it or
 * save it as RTF. ShowReport must be called first, because it puts the document into the reader
 * and stores the connection and short-version flag that saving uses later. Printing works on the
 * document being shown. Saving instead asks the stored connection to generate a new report.
 */
using BaseConnectionModule.BusinessObjects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Runtime.CompilerServices;
using BaseConnectionModule.ReportEngine;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Interaction logic for ReportForm.xaml
    /// </summary>
    public partial class ReportForm : UserControl, IReportForm
    {
        bool shortVersionReport;
        /// <summary>
        /// Set only by ShowReport; btnSave_Click dereferences this, so a save before ShowReport, or
        /// after ShowReport with null, throws.
        /// </summary>
        BaseConnection currentConnection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportForm()
        {
            InitializeComponent();
            this.imgPrint.Source = BaseConnectionModule.Resources.CommonImagesSources.TOOLBAR_print;
            this.imgSave.Source = BaseConnectionModule.Resources.CommonImagesSources.TOOLBAR_save;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            FlowDocument doc = flowDocRdr.Document;
            if (doc == null)
                return;

            PrintDialog dialog = new PrintDialog();
            // Cancelling the dialog returns false, and printing stops there.
            if (!dialog.ShowDialog().Value)
                return;

            doc.PagePadding = new Thickness(40, 40, 40, 10);
            // With ColumnWidth set to the printable width, the text stays in a single column per
            // page. doc is the reader's own document, so these settings also change what is shown
            // on screen.
            doc.ColumnWidth = dialog.PrintableAreaWidth;
            dialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, BaseConnectionModule.Resources.ReportForm.DescriptionPrintHeaderPage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // An empty result ends the handler without writing anything.
            string path = FileUtil.GetReportDestinationFilePath();
            if (path == string.Empty)
                return;

            new DirectoryInfo(path);
            if (string.IsNullOrEmpty(path))
                return;

            // Only a path ending exactly in ".rtf" is saved; any other extension does nothing.
            if (System.IO.Path.GetExtension(path) == ".rtf")
            {
                // The file content comes from a newly generated report that uses the stored flag,
                // not from the document in the reader.
                FlowDocument reportDoc = currentConnection.GenerateReport(shortVersionReport);
                TextRange range = new TextRange(reportDoc.ContentStart, reportDoc.ContentEnd);
                // FileMode.Create overwrites any existing file at the path.
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    range.Save(fs, DataFormats.Rtf);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        FlowDocument CreatePrintFlowDocumentFromCurrentReport(bool shortVersion)
        {
            return new FlowDocument();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowReport(FlowDocument doc, BaseConnection connection, bool shortVersion)
        {
            flowDocRdr.Document = doc;
            currentConnection = connection;
            shortVersionReport = shortVersion;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TestDoc()
        {
            // The relative template path resolves against the process working directory. The
            // parsed result replaces the reader's document without storing a connection.
            ReportParser parser = new TestReportParser(@"..\..\Reports\Report_Deutsche.xml");
            TableDesign tableTest = new TableDesign();
            tableTest.Height = 100;
            tableTest.Width = 200;
            tableTest.InitializeComponent();
            flowDocRdr.Document = parser.ProcessTemplate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowReport(string docPath,  BaseConnection connection, bool shortVersion)
        {
        }
    }
}
