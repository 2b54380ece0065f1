/*
 * Describes the bolted, angled, continuous timber-to-timber connection on top of the shared angled
 * continuous base. It supplies the menu name and logo, builds the four bolted-specific layout
 * controls, and creates the data object only under the Tkr norm. It also creates the calculation
 * object, renders the web report from a resource in this assembly, and builds the report viewer
 * when none is cached yet. Fields such as _connectionLogo, _imageName, _isShort, Data and
 * noteViewer come from the base type and are shared with it.
 */
using System;
using DatabaseAccessLite;
using BaseConnectionModule.CommonControls.BaseLayouts;
using System.Reflection;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using System.Windows;
using BIMCommonUtils;
using System.IO;
using System.Windows.Controls;
using AngledTimberTimberConnectionModule;
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.Enums;
using AngledTimberTimberConnectionModule.ConfigurationData;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts;
using AngledTimberTimberConnectionModule.Controls.Angled.CommonControls.BaseLayouts; 
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedAngledContinousTimberTimberConnection : AngledContinousConnection
    {
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedAngledContTTName;
        }

        /// <summary>
        /// The enabled flag picks the normal or the disabled logo; either way the result goes into
        /// _connectionLogo.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = ImagesSources.AngledContTT;
                return;
            }

            _connectionLogo = ImagesSources.DisabledAngledContTT;
        }

        protected override void ConstructControls()
        {
            // The base version runs first, and then the four controls below are assigned.
            base.ConstructControls();

            // Each control is a MainWindowLayout wrapping the bolted angled timber-timber content
            // for its tab.
            ElementsControl = (BaseLayout) new MainWindowLayout(new BoltedAngledTTElementsLayoutContent());
            ForcesControl = (BaseLayout) new MainWindowLayout(new BoltedAngledTTForcesContLayoutContent());
            ConnectorsControl = (BaseLayout) new MainWindowLayout(new BoltedAngledTTContConnectorsLayoutContent());
            VerificationControl = (BaseLayout) new MainWindowLayout(new BoltedAngledTTVerificationLayoutContent());
        }

        /// <summary>
        /// Any norm other than Tkr leaves baseData null, so the caller receives null.
        /// </summary>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData baseData = null;

            if (ConnectionNorm == Norm.Tkr)
            {
                baseData = new BoltedAngledTimberTimberData(this);
            }

            return baseData;
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder,
                                                 string languageCode)
        {
            string languageFile = "";
            string reportFile = string.Empty;
            Stream reportStream;
            AngledContinousTimberTimberWebParser reportParser;

            string webText = shortVersion ? Strings.AngledContinousTTWebReportNameShort : Strings.AngledContinousTTWebReportName;
            // The chosen resource name is a format pattern whose {0} is filled with languageCode,
            // so the short and long reports each have one resource per language.
            languageFile = string.Format(webText, languageCode);

            // The lookup runs against the executing assembly, so the report templates must be
            // embedded in this module.
            reportStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), languageFile);

            try
            {
                if (reportStream == null)
                {
                    // When the resource is not found, the missing file is reported and reportFile
                    // stays string.Empty, which is what the method returns.
                    BaseConnectionModule.Utils.ReportFileMissing(languageFile);
                }
                else
                {
                    // The parser reads the template stream together with the connection Data and
                    // uses the temporary folder given by the caller.
                    reportParser = new AngledContinousTimberTimberWebParser(Data, reportStream, applicationTemporaryFolder);
                    reportFile = reportParser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The finally block disposes the stream even when parsing throws; the null check
                // covers the missing-resource path.
                if (reportStream != null)
                {
                    reportStream.Dispose();
                }
            }

            return reportFile;
        }

        #region Methods necessary for Viewer inherited

        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoldedAngledContinuousTTCalculations();
        }

        public override FrameworkElement GetReportViewer()
        {
            Angle2JoinViewer controlViewer = null;

            // A new viewer is only built when noteViewer is null, so later calls return the cached
            // instance unchanged.
            if (noteViewer == null)
            {
                controlViewer = new Angle2JoinViewer();

                controlViewer.VisibleTables = false;
                controlViewer.VisibleMenu = false;
                controlViewer.VisibleLoad = true;
                controlViewer.VisibleDimensionAsSymbol = false;
                controlViewer.VisibleDimensionForConnectors = true;
                controlViewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.ConnectorBarAndPlateAndBolt;
                // The viewer logic receives the viewer it drives, so it is set last, after the
                // display flags.
                controlViewer.ViewerLogic = new ViewerLogicAngle2Bar(controlViewer);

                noteViewer = controlViewer;
            }

            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // _isShort selects the small or the large report image name, stored in _imageName.
            if (_isShort)
            {
                _imageName = Strings.BoltedAngledContTTReportImageSmall;
                return;
            }

            _imageName = Strings.BoltedAngledContTTReportImageLarge;
        }

        #endregion
    }
}
