/*
 * Defines a bolted, continuous, angled timber-to-timber connection for the shared connection
 * framework, supplying its description, menu name, logo, editor layouts, data and calculation
 * objects, report viewer and web report. The constructor hands the base the Bolted group and the
 * chosen norm. A data object exists only for the PNEN199511 norm. The web report loads a localized
 * HTML template embedded in this assembly and passes it, with the connection data, to a dedicated
 * parser.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using AngledTimberTimberConnectionModule;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.Controls.Viewers;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Together with the constructor taking SerializationInfo, this lets a connection be written to
    /// a file and read back.
    /// </summary>
    [Serializable]
    public class BoltedAngledContinousTimberTimberConnection : AngledContinousConnection
    {
        /// <summary>
        /// The description is assigned after the base constructor has received the Bolted group and
        /// the norm.
        /// </summary>
        public BoltedAngledContinousTimberTimberConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            ConnectionDescription = Strings.BoltedAngledContTTDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public BoltedAngledContinousTimberTimberConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region Methods

        /// <summary>
        /// Method gets localized connection name
        /// </summary>
        /// <returns>Connection name string.</returns>
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedAngledContTTName;
        }

        /// <summary>
        /// Method sets connection image.
        /// </summary>
        /// <param name="enabled">Indication if connection is enabled.</param>
        public override void SetImage(bool enabled)
        {
            // The disabled state picks a separate logo variant rather than altering the enabled
            // one.
            if (enabled)
            {
                _connectionLogo = ImagesSources.AngledContTT;
            }
            else
            {
            	_connectionLogo = ImagesSources.DisabledAngledContTT;
            }
        }

        /// <summary>
        /// Method construct all necessary controls.
        /// </summary>
        protected override void ConstructControls()
        {
            // The base runs first, so if it assigns any of the four layouts below, the bolted
            // layouts set here take their place.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.BoltedAngledTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.BoltedAngledTTForcesContLayoutContent());
            ConnectorsControl = new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.BoltedAngledTTContConnectorsLayoutContent());

            VerificationControl = new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.BoltedAngledTTVerificationLayoutContent());
        }

        /// <summary>
        /// Method creates associated BaseConnectionModule.BusinessObjects.ConnectionData object
        /// according to the norm type.
        /// </summary>
        /// <returns>BaseConnectionModule.BusinessObjects.ConnectionData object.</returns>
        protected override ConnectionData CreateDataObject()
        {
            // Any norm other than PNEN199511 yields null, so callers of this method must expect
            // null.
            switch (ConnectionNorm)
            {
                case Norm.PNEN199511:
                    return new BusinessObjects.BoltedAngledTimberTimberData(this);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Method creates html web report.
        /// </summary>
        /// <param name="shortVersion">Selection if short version or long version is created.</param>
        /// <param name="applicationTemporaryFolder">Temporary folder where graphics export should be stored.</param>
        /// <param name="languageCode">Language code for localization.</param>
        /// <returns>Html web report as a string.</returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportFileName;
            // The short and long reports use different template names, and each name is a format
            // string completed by the language code.
            if (shortVersion)
                reportFileName = Strings.AngledContinousTTWebReportNameShort;
            else
                reportFileName = Strings.AngledContinousTTWebReportName;
            // If the resource string holds a {0} placeholder, a code such as "en" is inserted
            // there to select the localized template.
            reportFileName = string.Format(reportFileName, languageCode);

            Stream reportTemplateStream = null;
            string webReport = string.Empty;
            try
            {
                // The template is looked up by name among the embedded resources of this assembly.
                reportTemplateStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportFileName);

                // A missing template is reported through Utils.ReportFileMissing, and the empty
                // report is returned instead of throwing.
                if (reportTemplateStream == null)
                {
                    Utils.ReportFileMissing(reportFileName);
                    return webReport;
                }

                // The temporary folder is given to the parser as the place for exported graphics,
                // and the same short flag and language code drive ProcessReport.
                CommonConnectionWebParser webParser = new AngledContinousTimberTimberWebParser(Data, reportTemplateStream, applicationTemporaryFolder);
                webReport = webParser.ProcessReport(shortVersion, languageCode);
            }
            finally
            {
                // This runs on success, on early return and on exceptions, so the template stream
                // never outlives the call.
                if (reportTemplateStream != null)
                    reportTemplateStream.Dispose();
            }
            return webReport;            
        }

        /// <summary>
        /// Method creates calculation object with neccessary calculations for the connection
        /// </summary>
        /// <returns>Basic connection calculation object.</returns>
        protected override BaseCalculations CreateCalculationObject()
        {
            // A new calculation object is created on every call.
            return new BusinessObjects.Calculations.BoldedAngledContinuousTTCalculations();
        }


        public override System.Windows.FrameworkElement GetReportViewer()
        {
            // The viewer is built lazily and cached in noteViewer, so the setup below runs only on
            // the first call and later calls return the same instance.
            if ((noteViewer == null))
            {
                Controls.Viewers.Angle2JoinViewer connectionViewer = new Angle2JoinViewer();
                // The report picture hides tables and menu, shows loads and connector dimensions,
                // and draws connectors as bolts.
                connectionViewer.VisibleTables = false;
                connectionViewer.VisibleMenu = false;
                connectionViewer.VisibleLoad = true;
                connectionViewer.VisibleDimensionAsSymbol = false;
                connectionViewer.VisibleDimensionForConnectors = true;
                connectionViewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Bolt;
                // The two-bar angle logic is bound to this viewer instance, which it receives in
                // its constructor.
                connectionViewer.ViewerLogic = new Controls.Viewers.Logic.ViewerLogicAngle2Bar(connectionViewer);
                
                noteViewer = connectionViewer;
            }
            return noteViewer;
        }

        /// <summary>
        /// Method selects image name that will be saved to the repository.
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // _isShort selects the small or large image name, matching the short or long report.
            if (_isShort)
            {
                _imageName = Strings.BoltedAngledContTTReportImageSmall;
            }
            else
            {
                _imageName = Strings.BoltedAngledContTTReportImageLarge;
            }
        }   

        #endregion      

    }
}
