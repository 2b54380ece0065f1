#region NAMESPACE

using System;
using System.Windows.Documents;
using System.Runtime.Serialization;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.CommonControls.BaseLayouts;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;

#endregion
namespace BoltedConnectionModule
{
    // Summary:
    //     Class for Connection specification
    [Serializable()]
    public class BoltedSteelTimberConnection : SteelTimberConnection
    {
        public BoltedSteelTimberConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            ConnectionDescription = Strings.BoltedSteelTimberDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public BoltedSteelTimberConnection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }
        public BoltedSteelTimberData SteelTimberData
        {
            get
            {
                // Returns null rather than throwing when Data was created as some other type.
                return this.Data as BoltedSteelTimberData;
            }
        }
        // Summary:
        //     Set image to logo of connection
        //
        // Parameters:
        //   enabled:
        //     True if image is supposed to be enabled (in color)
        public override void SetImage(bool enabled)
        {
            // The disabled logo is a separate image rather than a recoloured version of the
            // enabled one.
            if (enabled)
                _connectionLogo = ImagesSources.StraightST;
            else
                _connectionLogo = ImagesSources.DisabledStraightST;
        }

        //Summary:
        //     Get Connection name for menu
        //
        //Returns:
        //     Connection name
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedSteelTimberName;
        }

        //Summary:
        //     Constructs all controls needed for showing connection specification
        protected override void ConstructControls()
        {
            // The base controls are constructed first; the four panels assigned afterwards then
            // hold the steel-timber layouts.
            base.ConstructControls();
            this.ElementsControl = new MainWindowLayout(new SteelTimberElementsLayoutContent());
            this.ConnectorsControl = new MainWindowLayout(new BoltedSteelConnectorsLayoutContent());
            this.ForcesControl = new MainWindowLayout(new SteelTimberForcesLayoutContent());
            this.VerificationControl = new MainWindowLayout(new SteelTimberVerificationLayout());

        }

        //Summary:
        //     Creates business object
        //
        //Returns:
        //     Connection business class
        protected override ConnectionData CreateDataObject()
        {
            // Passes this connection to the data object, so each data instance is tied to the
            // connection that created it.
            return new BoltedSteelTimberData(this);
        }

        //Summary:
        //     Binds Business Objects with Layout
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        //Summary:
        //     Gets the data object for serialization
        //
        //Parameters:
        //   info:
        //
        //   context:
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        //Summary:
        //     Generates the report
        //
        //Parameters:
        //   shortVersion:
        //     True if report is short, false if it is full
        //
        //Returns:
        //     Flow Document that needs to be formatted
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            ReportParser parser;
            string reportName;
            reportName = shortVersion ? Strings.SteelReportShortName : Strings.SteelReportName;
            // Data is passed with an as-cast, so the parser receives null if the data object is
            // not SteelTimberData.
            parser = new SteelTimberParser(reportName, this.Data as SteelTimberData);
            return parser.ProcessTemplate();
        }

        //Summary:
        //     Generates the web report
        //
        //Parameters:
        //   shortVersion:
        //     True if report is short, false if it is full
        //
        //Returns:
        //     Name of the generated report file, empty if the report template is missing
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportFileName = string.Empty;
            string reportName;
            reportName = shortVersion ? Strings.SteelTimberWebReportNameShort : Strings.SteelTimberWebReportName;
            // The report name is a format string; the language code fills its placeholder to pick
            // the localized template.
            reportName = string.Format(reportName, languageCode);
            reportFileName = string.Empty;
            // The template is an embedded resource named after the report kind and language code;
            // a null stream means no template exists for that combination.
            System.IO.Stream htmlStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), reportName);
            try
            {
                if (htmlStream == null)
                {
                    Utils.ReportFileMissing(reportName);
                }
                else
                {
                    SteelTimberWebParser parser = new SteelTimberWebParser((ConnectionData)this.Data, htmlStream, applicationTemporaryFolder);
                    reportFileName = (string)parser.ProcessReport(shortVersion, languageCode);
                }
                // Returns an empty string when the template is missing, after reporting it, so
                // callers must treat empty as no report produced.
                return reportFileName;
            }
            finally
            {
                // The finally block disposes the resource stream on both paths, including when the
                // parser throws.
                if (htmlStream != null)
                {
                    htmlStream.Dispose();
                }
            }
        }

        //Summary:
        //     Creates calculation object
        //
        //Returns:
        //     Calculation class with details
        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoltedSteelTimberCalculations();
        }

        //Summary:
        //     Gets control for viewing connection in 3D
        //
        //Returns:
        //     Control for viewing connection in 3D
        public override System.Windows.FrameworkElement GetReportViewer()
        {
            // The viewer is built once and cached; later calls return the same instance, so
            // settings changed on it afterwards persist across reports.
            if (this.noteViewer != null)
                return this.noteViewer;
            Straight2JoinViewer viewer;
            viewer = new Straight2JoinViewer();
            viewer.VisibleTables = false;
            viewer.VisibleMenu = false;
            viewer.VisibleDimensionAsSymbol = false;
            viewer.VisibleDimensionForConnectors = true;
            viewer.VisibleLoad = true;
            viewer.DrawConnector = DrawConnectorEnum.Bolt;
            viewer.SetDescriptionElement = DescriptionElementEnum.E1Steel;
            // The viewer logic is given the viewer itself, so it is assigned only after the
            // display flags are set.
            viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);
            this.noteViewer = viewer;
            return this.noteViewer;
        }

        //Summary:
        //     Sets report image according to current configuration
        protected override void GetReportViewerImageName()
        {
            // The image name depends on _isShort, which must be set before this is called.
            if (_isShort)
                _imageName = Strings.BoltedSteelTimberReportImageSmall;
            else
                _imageName = Strings.BoltedSteelTimberReportImageLarge;
        }
    }
}
