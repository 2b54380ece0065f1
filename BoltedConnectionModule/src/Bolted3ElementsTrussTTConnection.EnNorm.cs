// ReSharper disable CheckNamespace
namespace BoltedConnectionModule
// ReSharper restore CheckNamespace
{
    using System;
    using System.IO;
    using exR = BoltedConnectionModule.Resources.Strings;
    using System.Windows.Forms;
    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Calculations;
    using BoltedConnectionModule.BusinessObjects;
    using BoltedConnectionModule.BusinessObjects.Connectors;
    using BoltedConnectionModule.BusinessObjects.Fasteners;
    using BusinessObjects.Calculations;
    using Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss;
    using BaseConnectionModule.CommonControls.BaseLayouts;
    using Controls.Viewers;
    using Controls.Viewers.Logic;
    using TrussConnectionModule;
    using TrussConnectionModule.BusinessObjects;
    using Report;
    using ResourcesCZ = BoltedConnectionModule.Resources.Strings;
    using System.Reflection;
    using TrussConnectionModule.Enums;
    using BaseConnectionModule.ViewerElements.Entity;
    using System.Windows;

    /// <summary>
    /// Connection module.
    /// Timber - timber truss connection with bolts.
    /// 3 elements - truss with 3 elements.
    /// </summary>
    [Serializable]
    public class Bolted3ElementsTrussTTConnection : TimberTrussConnection
    {
        #region Connection display methods
        /// <summary>
        /// Get connection name for application navigation menu
        /// </summary>
        public override string GetConnectionMenuName()
        {
            return exR.Bolted3ElementsTrussConnName;
        }


        /// <summary>
        /// Set truss type of the connection
        /// </summary>
        public override void SetConnectionType()
        {
            // This connection always reports the TT truss type.
            TrussType = TrussTypesEnum.TT;
        }


        /// <summary>
        /// Set connection image for connection list in applications.
        /// </summary>
        /// <param name="enabled">Connection is enabled (choosed)</param>
        public override void SetImage(bool enabled)
        {
            // The enabled flag picks the normal icon, otherwise the disabled icon is shown in the
            // connection list.
            if (enabled)
            {
                _connectionLogo = BoltedConnectionModule.Resources.ImagesSources.Truss3TT;
            }
            else
            {
                _connectionLogo = BoltedConnectionModule.Resources.ImagesSources.DisabledTruss3TT;
            }
        }

        #endregion

        #region Prototype methods

        /// <summary>
        /// Create calculation object.
        /// </summary>
        /// <returns>Calculation object</returns>
        protected override BaseCalculations CreateCalculationObject()
        {
            // Each call returns a new calculation object specific to the three-element TT truss.
            return new Bolted3ElementsTrussTTCalculations();
        }


        /// <summary>
        /// Construct user interface controls with their view models
        /// </summary>
        protected override void ConstructControls()
        {
            // The base controls are built first, then the four layouts below replace the elements,
            // forces, connectors and verification screens with the three-element truss versions.
            base.ConstructControls();

            // DIMENSIONS
            ElementsControl = new MainWindowLayout(new Bolted3ElementsTrussTTElementsLayoutContent());

            // FORCES
            ForcesControl = new MainWindowLayout(new Bolted3ElementsTrussTTForcesLayoutContent());

            // CONNECTORS
            ConnectorsControl = new MainWindowLayout(new Bolted3ElementsTrussTTConnectorsLayoutContent());

            // VERIFICATION
            VerificationControl = new MainWindowLayout(new Bolted3ElementsTrussTTVerificationLayoutContent());
        }


        /// <summary>
        /// Create business object suitable for calculations and data storage.
        /// </summary>
        /// <returns>Connection data</returns>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data;
            // Only the EN norm has a data object; any other norm yields null, which callers of
            // this method receive unchanged.
            switch (ConnectionNorm)
            {
                case Norm.EN:
                    data = new BoltedTrussTTData(this);
                    break;

                default:

                    data = null;
                    break;
            }

            return data;
        }


        /// <summary>
        /// Bind business data with connection layout using dependency properties
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }


        #region Report methods

        /// <summary>
        /// Create web report as html code
        /// </summary>
        /// <param name="shortVersion">Short report version</param>
        /// <param name="applicationTemporaryFolder">Temporary folder path which can be used for creating, read and write temporary file</param>
        /// <param name="languageCode">Report language</param>
        /// <returns>Result report with calculation or empty string if report file is missing</returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportName;
            string result = string.Empty;

            // The resource name chosen here is a format pattern; the language code is inserted
            // next, so each language needs its own embedded report file.
            reportName = shortVersion ? Resources.Strings.Truss3ElementsWebReportNameShort : Resources.Strings.Truss3ElementsWebReportName;
            reportName = string.Format(reportName, languageCode);

            Stream donorStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportName);
            Bolted3ElementsTrussParser parser;

            try
            {
                // A missing report resource is reported through ReportFileMissing and the method
                // then returns an empty string instead of throwing.
                if (donorStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(reportName);
                }
                else
                {
                    // The parser reads the current Data, so the data object must already exist for
                    // the chosen norm before a report is generated.
                    parser = new Bolted3ElementsTrussParser(Data, donorStream, applicationTemporaryFolder);
                    result = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The stream is disposed even when the parser throws, so the embedded resource
                // handle is released on every path.
                if (donorStream != null)
                {
                    donorStream.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Get report viewer for WPF
        /// </summary>
        /// <returns>Report viewer</returns>
        public override FrameworkElement GetReportViewer()
        {
            Angle3JoinViewer result;
            // The viewer is built once and cached in noteViewer; later calls return the same
            // instance with the settings made on first creation.
            if (noteViewer == null)
            {
                result = new Angle3JoinViewer();
                result.VisibleMenu = false;
                result.VisibleDimensionForConnectors = true;
                result.DrawConnector = DrawConnectorEnum.KTR;
                result.IsContinuousE3 = false;
                result.VisibleTables = false;
                result.VisibleLoad = true;
                result.VisibleDimensionAsSymbol = false;
                // The viewer logic receives the viewer it drives, so it is attached after the
                // display flags are set on that viewer.
                result.ViewerLogic = new ViewerLogicAngle3Bar(result);
                noteViewer = result;
            }

            return noteViewer;
        }


        /// <summary>
        /// Get report image size by defined norm (short, large)
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // The short flag selects the small report image and the full report selects the large
            // one; the result is kept in _imageName.
            _imageName = _isShort
                             ? Resources.Strings.Bolted3ElementsTrussReportImageSmall
                             : Resources.Strings.Bolted3ElementsTrussReportImageLarge;
        }


        #endregion
            #endregion
        }

    

}
