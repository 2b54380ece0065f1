/*
 * Defines the bolted timber-to-timber connection, which builds its data and calculation objects
 * according to the connection's norm, sets up four layout controls, and produces desktop and web
 * reports plus a cached drawing for the report. The data and calculation objects come from the
 * factory overrides, which return null for any norm other than PNEN199511 and PNB031502000. Both
 * report methods and the viewer work from the connection's Data, cast to timber-timber data, and
 * from report names taken from the Strings resources.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Documents;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using BaseConnectionModule;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls.BaseLayouts;
using static BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Marked serializable to pair with the SerializationInfo constructor, which restores the
    /// connection through the base class.
    /// </summary>
    [System.Serializable]
    public class BoltedTimberTimberConnection : TimberTimberConnection
    {
        public BoltedTimberTimberConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            ConnectionDescription = Strings.BoltedTimberTimberDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public BoltedTimberTimberConnection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        /// <summary>
        /// Uses an "as" cast, so this is null whenever Data is not a BoltedTimberTimberData.
        /// </summary>
        public BoltedTimberTimberData TimberTimberData
        {
            get { return Data as BoltedTimberTimberData; }
        }

        public override string GetConnectionMenuName()
        {
            return Strings.BoltedTimberTimberName;
        }

        /// <summary>
        /// The enabled flag selects the normal or the disabled logo, both stored in
        /// _connectionLogo.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = ImagesSources.StraightTT;
            }
            else
            {
                _connectionLogo = ImagesSources.DisabledStraightTT;
            }
        }

        /// <summary>
        /// Each of the four controls wraps its own content in a MainWindowLayout; only the
        /// connectors content is bolt-specific, while the other three are timber-timber layouts.
        /// </summary>
        protected override void ConstructControls()
        {
            ElementsControl = new MainWindowLayout(new TimberTimberElementsLayoutContent());

            ConnectorsControl = new MainWindowLayout(new BoltedTimberConnectorsLayoutContent());

            ForcesControl = new MainWindowLayout(new TimberTimberForcesLayoutContent());

            VerificationControl = new MainWindowLayout(new TimberTimberVerificationLayout());
        }

        /// <summary>
        /// Both supported norms build the same BoltedTimberTimberData; any other norm yields null,
        /// so no data object exists for it.
        /// </summary>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data;
            switch (ConnectionNorm)
            {
                case Norm.PNEN199511:
                    data = new BoltedTimberTimberData(this);
                    break;
                case Norm.PNB031502000:
                    data = new BoltedTimberTimberData(this);
                    break;
                default:
                    data = null;
                    break;
            }
            return data;
        }

        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        public override FlowDocument GenerateReport(bool shortVersion)
        {
            // shortVersion picks the short or full template name, and the parser fills that
            // template from Data.
            string reportName = shortVersion ? Strings.TimberReportShortName : Strings.TimberReportName;

            ReportParser parser = new TimberTimberParser(reportName, Data as TimberTimberData);

            return parser.ProcessTemplate();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportName = shortVersion ? Strings.TimberTimberWebReportNameShort : Strings.TimberTimberWebReportName;

            reportName = string.Format(reportName, languageCode);

            // The name is looked up as a resource in this assembly; a null stream means the
            // resource was not found.
            Stream templateStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), reportName);

            string result = string.Empty;

            // The stream is disposed in finally, so it is released even if parsing throws.
            if (templateStream != null)
            {
                try
                {
                    TimberTimberWebParser parser = new TimberTimberWebParser((ConnectionData)Data, templateStream, applicationTemporaryFolder);
                    result = parser.ProcessReport(shortVersion, languageCode);
                }
                finally
                {
                    templateStream.Dispose();
                }
            }
            else
            {
                // A missing template is reported, and the method then returns the empty string it
                // started with.
                BaseConnectionModule.Utils.ReportFileMissing(reportName);
            }

            return result;
        }

        /// <summary>
        /// Unlike the data factory, the norms differ here: PNEN199511 uses the ECx calculations,
        /// PNB031502000 uses the PN calculations, and any other norm gives null.
        /// </summary>
        protected override BaseCalculations CreateCalculationObject()
        {
            BaseCalculations calculateObject;
            switch (ConnectionNorm)
            {
                case Norm.PNEN199511:
                    calculateObject = new BoltedTimberTimberCalculationsECx();
                    break;
                case Norm.PNB031502000:
                    calculateObject = new BoltedTimberTimberCalculationsPN();
                    break;
                default:
                    calculateObject = null;
                    break;
            }
            return calculateObject;
        }

        /// <summary>
        /// The viewer is built on the first call and kept in noteViewer, so later calls return the
        /// same instance with the settings below.
        /// </summary>
        public override System.Windows.FrameworkElement GetReportViewer()
        {
            if (noteViewer == null)
            {
                Straight2JoinViewer viewer = new Straight2JoinViewer();

                // For the report, tables, menu and dimension symbols are hidden, while connector
                // dimensions and load are shown.
                viewer.VisibleTables = false;

                viewer.VisibleMenu = false;

                viewer.VisibleDimensionAsSymbol = false;

                viewer.VisibleDimensionForConnectors = true;

                viewer.VisibleLoad = true;

                viewer.DrawConnector = DrawConnectorEnum.Bolt;

                viewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;

                // The logic object receives the viewer it drives, so it is attached only after the
                // display settings are in place.
                viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);

                noteViewer = viewer;
            }

            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // _isShort selects the small or large report image name.
            _imageName = _isShort ? Strings.BoltedTimberTimberReportImageSmall : Strings.BoltedTimberTimberReportImageLarge;
        }
    }
}
