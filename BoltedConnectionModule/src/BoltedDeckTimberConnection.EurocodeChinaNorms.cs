/*
 * Defines the bolted deck-to-timber connection, supplying its own data object, calculation object,
 * input layouts, logo and reports on top of DeckTimberConnection. ConstructControls builds the
 * four layout controls, and CreateDataObject picks the data object from ConnectionNorm, which the
 * DeckTimberData property casts back to the bolted type. Reports take two paths: GenerateReport
 * fills a FlowDocument template through DeckTimberParser, while GenerateWebReport loads a
 * language-specific embedded resource stream and passes it to DeckTimberWebParser. GetReportViewer
 * builds its drawing viewer on first use and returns that cached instance afterwards.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Reflection;

using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Report;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedDeckTimberConnection : DeckTimberConnection
    {
        #region Public readonly properties

        /// <summary>
        /// Uses `as`, so this yields null instead of throwing when Data holds some other data type.
        /// </summary>
        public BoltedDeckTimberData DeckTimberData => Data as BoltedDeckTimberData;

        #endregion
        #region Overrides

        public override void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        public override void SetImage(bool enabled)
        {
            // The early return keeps the enabled logo from overwriting the disabled one.
            if (enabled == false)
            {
                _connectionLogo = Resources.ImagesSources.DisabledStraightPT;
                return;
            }

            _connectionLogo = Resources.ImagesSources.StraightPT;
        }

        public override string GetConnectionMenuName()
        {
            return Resources.Strings.BoltedDeckTimberName;
        }

        protected override void ConstructControls()
        {
            ConnectionMenuName = Resources.Strings.BoltedDeckTimberName;
            ConnectionDescription = Resources.Strings.BoltedDeckTimberDesc;
            ElementsControl = new MainWindowLayout(new Controls.DeckTimber.Layouts.DeckTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new Controls.DeckTimber.Layouts.BoltedDeckConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new Controls.DeckTimber.Layouts.DeckTimberForcesLayoutContent());
            VerificationControl = new MainWindowLayout(new Controls.DeckTimber.Layouts.DeckTimberVerificationLayout());
        }

        protected override BaseConnectionModule.BusinessObjects.ConnectionData CreateDataObject()
        {
            // Both handled norms build the same BoltedDeckTimberData. Any other norm returns null,
            // so no data object exists for it.
            switch (ConnectionNorm)
            {
                case Norm.EUROCODE:
                    return new BoltedDeckTimberData(this);
                case Norm.CHINA:
                    return new BoltedDeckTimberData(this);
                default:
                    return null;
            }
        }

        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        public override FlowDocument GenerateReport(bool shortVersion)
        {
            BaseConnectionModule.ReportEngine.ReportParser templateProcessor = null;

            #region Code initialization

            string reportName;
            // The full and short reports come from different template names, chosen only by
            // shortVersion.
            if (shortVersion == false)
                reportName = Resources.Strings.DeckReportName;
            else
                reportName = Resources.Strings.DeckReportShortName;

            // Data is cast with `as` to the base DeckTimberData type, so the parser receives null
            // if Data is not of that type.
            templateProcessor = new DeckTimberParser(reportName, Data as BaseConnectionModule.BusinessObjects.DeckTimberData);

            #endregion

            return templateProcessor.ProcessTemplate();
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            #region Code initialization

            string reportName = string.Empty;
            string result = string.Empty;

            if (shortVersion == false)
                reportName = Resources.Strings.DeckReportWebName;
            else
                reportName = Resources.Strings.DeckReportShortWebName;

            // string.Format inserts languageCode into the chosen resource-name pattern, so each
            // language selects its own embedded template.
            reportName = string.Format(reportName, languageCode);

            Stream steam = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportName);

            // A missing resource is reported through ReportFileMissing, and the method returns an
            // empty string rather than null.
            if (steam == null)
            {
                BaseConnectionModule.Utils.ReportFileMissing(reportName);
                return result;
            }
            #endregion
            // The finally block disposes the stream even when the parser throws. The exception
            // still reaches the caller, and result is not returned.
            try
            {
                DeckTimberWebParser templateProcessor = new DeckTimberWebParser(Data, steam, applicationTemporaryFolder);
                result = templateProcessor.ProcessReport(shortVersion, languageCode);
            }
            finally
            {
                steam.Dispose();
            }

            return result;
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        protected override BaseConnectionModule.BusinessObjects.Calculations.BaseCalculations CreateCalculationObject()
        {
                // A new calculation object is created on each call. Unlike CreateDataObject, the
                // choice does not depend on ConnectionNorm.
                return new BusinessObjects.Calculations.BoltedDeckTimberCalculations();
        }

        public override FrameworkElement GetReportViewer()
        {
            Controls.Viewers.Straight2JoinViewer result;

            // The viewer is created and configured only on the first call. Later calls return the
            // same cached instance, so settings a caller changes on it persist.
            if (noteViewer == null)
            {
                result = new Controls.Viewers.Straight2JoinViewer();

                result.VisibleTables = false;
                result.VisibleMenu = false;
                result.VisibleDimensionAsSymbol = false;
                result.VisibleDimensionForConnectors = true;
                result.VisibleLoad = true;
                result.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.NoDrawn;
                result.SetDescriptionElement = Controls.Viewers.DescriptionElementEnum.E1Deck;
                // The logic object is given the configured viewer and is assigned after the
                // display flags are set.
                result.ViewerLogic = new Controls.Viewers.Logic.ViewerLogicStraight2Bar(result);

                noteViewer = result;
            }
            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // _isShort chooses between the small and large report image names. Any value other
            // than true selects the large one.
            if (_isShort == true)
            {
                _imageName = Resources.Strings.BoltedDeckTimberReportImageSmall;
                return;
            }

            _imageName = Resources.Strings.BoltedDeckTimberReportImageLarge;
        }
        #endregion
    }
}
