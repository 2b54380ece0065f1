using BaseConnectionModule;
using BaseConnectionModule.BaseReportLibrary;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.Utils;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using AngledTimberTimberConnectionModule;
using AngledTimberTimberConnectionModule.Enums;

using System.Windows;
using System.Windows.Media;
using BoltedConnectionModule.BusinessObjects.Calculations;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Connection for two angled timber-timber elements with bolt connections
    /// </summary>
    [Serializable]
    public class BoltedAngledTimberTimberConnection : AngledConnection
    {
        /// <summary>
        /// Gets the connection name that will be in the menu.
        /// </summary>
        public override String GetConnectionMenuName()
        {
            return Strings.BoltedAngledTTName;
        }

        /// <summary>
        /// Sets the connection logo.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public override void SetImage(bool enabled)
        {   
            // The disabled logo is shown when the connection cannot be selected in the menu.
            if (!enabled)
                _connectionLogo = (ImageSource)ImagesSources.DisabledAngledTT;
            else
                _connectionLogo = (ImageSource)ImagesSources.AngledTT;
        }

        /// <summary>
        /// Creates the app controls.
        /// </summary>
        protected override void ConstructControls()
        {
            // The base controls are created first; the four panels below then replace the element,
            // force, connector and verification layouts with the angled timber-timber contents.
            base.ConstructControls();

            ElementsControl = new MainWindowLayout(new BoltedAngledTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new BoltedAngledTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedAngledTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new BoltedAngledTTVerificationLayoutContent());
        }

        /// <summary>
        /// Creates the connection data object, we try to use this
        /// as the only way to access to connection data.
        /// </summary>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData connectionData = null;

            // Only CTE2004 is handled; any other norm leaves the data object null, so callers must
            // cope with a missing data object.
            if (this.ConnectionNorm == Norm.CTE2004)
            {
                connectionData = new BoltedAngledTimberTimberData(this);
            }

            return connectionData;
        }

        /// <summary>
        /// Implements the generation of the web report.
        /// </summary>
        /// <param name="shortVersion">Version: short = true, large = false</param>
        /// <param name="applicationTemporaryFolder">Temporary folder for images.</param>
        /// <param name="languageCode">Report language code.</param>
        /// <returns>Report web content.</returns>
        public override string GenerateWebReport(bool shortVersion, String applicationTemporaryFolder, String languageCode)
        {
            String strReport = string.Empty;

            String reportName;
            if (shortVersion)
                reportName = Strings.AngledTTWebReportNameShort;
            else
                reportName = Strings.AngledTTWebReportName;

            // The resource name is a format pattern; the language code fills its placeholder, so
            // one embedded template exists per language and version.
            reportName = String.Format(reportName, languageCode);

            // Get the resource information from the report file.
            Stream streamReport = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportName);

            // The finally block disposes the resource stream on every path, including when parsing
            // or report processing throws.
            try
            {
                // A missing template is reported through ReportFileMissing instead of throwing,
                // and the method then returns an empty string.
                if (streamReport == null)
                    BaseConnectionModule.Utils.ReportFileMissing(reportName);
                else
                {
                    BaseConnectionModule.ReportEngine.CommonConnectionWebParser reportParser;
                    reportParser = new BoltedConnectionModule.Report.AngledTimberTimberWebParser(Data, streamReport, applicationTemporaryFolder);
                    strReport = reportParser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                if (streamReport != null)
                    streamReport.Dispose();
            }

            return strReport;
        }

        /// <summary>
        /// We create a new calculation element.
        /// </summary>
        protected override BaseCalculations CreateCalculationObject()
        {

            return new BoldedAngledTTCalculations();
        }

        /// <summary>
        /// Get the application reports window to show the connection.
        /// </summary>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built once and cached in noteViewer, so later calls return the same
            // instance with the settings applied here.
            if (noteViewer == null)
            {               
                Controls.Viewers.Angle2JoinViewer viewer = new Controls.Viewers.Angle2JoinViewer();
                // Tables and menu are hidden because this viewer only renders a static picture for
                // the report.
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;     

                viewer.VisibleLoad = true;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;               

                // The bolts are drawn in the report image together with their dimensions.
                viewer.DrawConnector = DrawConnectorEnum.Bolt;

                // The viewer logic is attached last and takes the viewer itself, so the visibility
                // and connector settings above are already in place when it is constructed.
                viewer.ViewerLogic = new Controls.Viewers.Logic.ViewerLogicAngle2Bar(viewer);

                noteViewer = viewer;
            }

            return noteViewer;
        }

        /// <summary>
        /// Gets the name of the report viewer image.
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image and the full report the large one, matching
            // the template chosen in GenerateWebReport.
            if (_isShort)
                _imageName = Strings.BoltedAngledTTReportImageSmall;
            else
                _imageName = Strings.BoltedAngledTTReportImageLarge;
        }
    }
}
