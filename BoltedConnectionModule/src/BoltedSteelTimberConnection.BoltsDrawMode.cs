/*
 * Supplies the bolted steel-to-timber variant of SteelTimberConnection: its layouts, data and
 * calculation objects, report builders, report viewer and toolbox image. Both report builders read
 * the shared Data property and choose a full or short template from the shortVersion flag. The
 * desktop report goes through a FlowDocument parser, while the web report loads an embedded
 * resource named per language code. The report viewer is built once and then cached in the
 * inherited noteViewer field.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;
using BaseConnectionModule;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BoltedConnectionModule.Resources;
using System.Windows.Documents;
using System.Windows.Markup;
using System.IO;
using BaseConnectionModule.ReportEngine;
using BoltedConnectionModule.Report;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.ViewerElements.Entity;
using System.Windows.Controls;
using BoltedConnectionModule.BusinessObjects;
using BIMCommonUtils;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.BusinessObjects.Calculations;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule
{
    /// <summary>
    /// The class adds no fields, and GetObjectData only delegates, so serialization stores exactly
    /// what the base stores.
    /// </summary>
    [Serializable]
    public class BoltedSteelTimberConnection : SteelTimberConnection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConstructControls()
        {
            base.ConstructControls();
            // Set after the base call, so these four layouts replace any the base may have
            // assigned.
            ElementsControl = new MainWindowLayout(new SteelTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedSteelConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new SteelTimberForcesLayoutContent());
            VerificationControl = new MainWindowLayout(new SteelTimberVerificationLayout());
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ConnectionData CreateDataObject()
        {
            // Passing this lets the data object refer back to its owning connection.
            return new BoltedSteelTimberData(this);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            ReportParser parser = null;
            String reportName;
            if (!shortVersion)
                reportName = Strings.SteelReportName;
            else
                reportName = Strings.SteelReportShortName;
            // If Data is not a SteelTimberData, the as-cast passes null to the parser.
            parser = new SteelTimberParser(reportName, this.Data as BaseConnectionModule.BusinessObjects.SteelTimberData);
            return parser.ProcessTemplate();
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            String reportTemplate;
            if (!shortVersion)
                reportTemplate = Strings.SteelTimberWebReportName;
            else
                reportTemplate = Strings.SteelTimberWebReportNameShort;
            // The language code fills the template's format placeholder, giving a separate
            // resource name for each language.
            String result, resourceName = string.Format(reportTemplate, languageCode);
            Stream stream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), resourceName);
            try
            {
                // A missing resource is reported and yields an empty string instead of an
                // exception; the finally block still runs.
                if (stream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(resourceName);
                    return string.Empty;
                }
                SteelTimberWebParser parser = new SteelTimberWebParser(Data, stream, applicationTemporaryFolder);
                result = parser.ProcessReport(shortVersion, languageCode);
            }
            finally
            {
                // The stream is disposed on every path, including when the parser throws, so the
                // resource handle is not leaked.
                if (stream != null)
                    stream.Dispose();
            }
            return result;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoltedSteelTimberCalculations();
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FrameworkElement GetReportViewer()
        {
            Straight2JoinViewer viewer;
            // The viewer is configured fully in a local before it is stored, so noteViewer never
            // holds a half-set viewer; later calls return the same instance unchanged.
            if (noteViewer == null)
            {
                viewer = new Straight2JoinViewer();
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.VisibleLoad = true;
                viewer.DrawConnector = DrawConnectorEnum.Bolts;
                viewer.SetDescriptionElement = Controls.Viewers.DescriptionElementEnum.E1Steel;
                // The logic object receives the viewer it drives, so it is built last, after the
                // display flags are set.
                viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);
                noteViewer = viewer;
            }
            return noteViewer;
        }

        /// <summary>
        /// Gets the name of the generated image for report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GetReportViewerImageName()
        {
            // The result goes into the _imageName field, not a return value, so callers read that
            // field after this call.
            if (_isShort)
                _imageName = Strings.BoltedSteelTimberReportImageSmall;
            else
                _imageName = Strings.BoltedSteelTimberReportImageLarge;
        }

        /// <summary>
        /// Returns null when Data is not a BoltedSteelTimberData.
        /// </summary>
        public BoltedSteelTimberData SteelTimberData
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Data as BoltedSteelTimberData; }
        }

        /// <summary>
        /// Sets the connection`s image presentation in toolbox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            // Only the stored logo changes here; nothing in this method redraws the toolbox.
            if (enabled)
                _connectionLogo = ImagesSources.StraightST;
            else
                _connectionLogo = ImagesSources.DisabledStraightST;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedSteelTimberName;
        }

        /// <summary>
        /// Declared with new, so it hides the base method and only runs when called through this
        /// type; it adds nothing beyond the base call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }
    }
}
