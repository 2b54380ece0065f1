using BaseConnectionModule;
using BaseConnectionModule.ViewerElements;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Runtime.CompilerServices;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using BaseConnectionModule.ViewerElements.Entity;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Holds the information about bolted timber to timber connections.
    /// </summary>
    [Serializable()]
    public class BoltedTimberTimberConnection : TimberTimberConnection
    {
        /// <summary>
        /// Populates the menu items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        /// <summary>
        /// Gets the timber to timber connection data.
        /// </summary>
        public BoltedTimberTimberData TimberTimberData
        {
            // Returns null when Data is not a BoltedTimberTimberData, for example when no data
            // object was created for the current norm.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Data as BoltedTimberTimberData; }
        }

        /// <summary>
        /// Gets the name of the connection shown in the connection menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedTimberTimberName;
        }

        /// <summary>
        /// Sets the image for the connection in the connection menu of MainWindow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            // The disabled logo is used when the connection cannot be chosen in the menu.
            if (enabled)
                this._connectionLogo = ImagesSources.StraightTT;
            else
                this._connectionLogo = ImagesSources.DisabledStraightTT;
        }

        /// <summary>
        /// Creates the layout controls used in this connection and assigns them to their respective
        /// properties for future use by the framework.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConstructControls()
        {
            this.ElementsControl = new MainWindowLayout(new TimberTimberElementsLayoutContent());
            this.ConnectorsControl = new MainWindowLayout(new BoltedTimberConnectorsLayoutContent());
            this.ForcesControl = new MainWindowLayout(new TimberTimberForcesLayoutContent());
            this.VerificationControl = new MainWindowLayout(new TimberTimberVerificationLayout());
        }

        /// <summary>
        /// Creates the ConnectionData object in the connection and returns it to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData connection;
            // ECx and PN share the same data class; only the calculation object differs by norm.
            // Any other norm returns null, so callers must handle a missing data object.
            switch (this.ConnectionNorm)
            {
                case Norm.ECx:
                    connection = new BoltedTimberTimberData(this);
                    break;
                case Norm.PN:
                    connection = new BoltedTimberTimberData(this);
                    break;
                default:
                    connection = null;
                    break;
            }
            return connection;
        }

        /// <summary>
        /// Binds the business objects with the layout controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// Generates the report document, in its short or full version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            // The full report name is used unless the short version is requested.
            string str = !shortVersion ? Strings.TimberReportName : Strings.TimberReportShortName;
            // The 'as' cast passes null to the parser when Data is not a TimberTimberData.
            ReportParser templateReportParser = new TimberTimberParser(str, this.Data as TimberTimberData);
            return (FlowDocument)templateReportParser.ProcessTemplate();
        }

        /// <summary>
        /// We need to implement this interface to be able to serialize some of the fields in the
        /// connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Generates the web report.
        /// </summary>
        /// <returns>
        /// Will return the string for report in required format
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportTemplateName = shortVersion ? Strings.TimberTimberWebReportNameShort : Strings.TimberTimberWebReportName;
            // The template name is a format string with the language code inserted, so each
            // language loads its own embedded resource and an unsupported code leads to the
            // missing-file path.
            reportTemplateName = string.Format(reportTemplateName, languageCode);
            // The stream is disposed when the block exits, including after the parser's return, so
            // ProcessReport must finish reading it before returning.
            using (Stream reportConfigStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportTemplateName))
            {
                if (reportConfigStream == null)
                    BaseConnectionModule.Utils.ReportFileMissing(reportTemplateName);
                else
                    return new TimberTimberWebParser((ConnectionData)this.Data, reportConfigStream, applicationTemporaryFolder).ProcessReport(shortVersion, languageCode);
            }
            // Reached only when the template resource is missing, after ReportFileMissing has been
            // called, so callers get an empty string rather than a report.
            return string.Empty;
        }

        /// <summary>
        /// Creates the calculation object matching the connection norm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override BaseCalculations CreateCalculationObject()
        {
            BaseCalculations calculations;
            // Any norm other than ECx or PN yields null, so no calculation object exists for it.
            switch (this.ConnectionNorm)
            {
                case Norm.ECx:
                    calculations = new BoltedTimberTimberCalculationsECx();
                    break;
                case Norm.PN:
                    calculations = new BoltedTimberTimberCalculationsPN();
                    break;
                default:
                    calculations = null;
                    break;
            }
            return calculations;
        }

        /// <summary>
        /// Creates the viewer shown in the report on first use and returns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built once and cached in noteViewer, so these settings apply only on
            // first use; later calls return the same instance unchanged.
            if (this.noteViewer == null)
            {
                Straight2JoinViewer straight2JoinViewer = new Straight2JoinViewer();
                straight2JoinViewer.VisibleTables = false;
                straight2JoinViewer.VisibleMenu = false;
                straight2JoinViewer.VisibleDimensionAsSymbol = false;
                // Connector dimensions and loads are shown while tables, menu and symbolic
                // dimensions are hidden, keeping the report drawing free of interactive parts.
                straight2JoinViewer.VisibleDimensionForConnectors = true;
                straight2JoinViewer.VisibleLoad = true;
                straight2JoinViewer.DrawConnector = DrawConnectorEnum.Top;
                straight2JoinViewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;
                // The logic object receives the viewer it drives, so it is created after the
                // viewer and assigned to it.
                straight2JoinViewer.ViewerLogic = new ViewerLogicStraight2Bar(straight2JoinViewer);
                this.noteViewer = straight2JoinViewer;
            }
            return this.noteViewer;
        }

        /// <summary>
        /// Sets the report image name, the small one for the short version and the large one otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image and the full report the large one, matching
            // the report template chosen in GenerateReport.
            if (this._isShort)
                this._imageName = Strings.BoltedTimberTimberReportImageSmall;
            else
                this._imageName = Strings.BoltedTimberTimberReportImageLarge;
        }
    }
}
