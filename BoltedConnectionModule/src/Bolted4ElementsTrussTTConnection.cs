/*
 * Describes a serializable bolted timber-to-timber truss connection with four elements by
 * overriding the hooks of TimberTrussConnection. The overrides set the menu name, logo and truss
 * type. They also build the input and verification layouts, create the norm-specific data object
 * and the calculation object, and produce the report. GenerateWebReport loads a language-specific
 * template from the assembly's resources and passes it, with the connection data, to
 * Bolted4ElementsTrussParser. The report preview viewer is created on first request and reused
 * through the noteViewer field.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using TrussConnectionModule;
using TrussConnectionModule.Enums;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Serializable, with the (SerializationInfo, StreamingContext) constructor below used to
    /// rebuild a saved connection.
    /// </summary>
    [Serializable]
    public class Bolted4ElementsTrussTTConnection : TimberTrussConnection
    {
        /// <summary>
        /// New connections always belong to the Bolted group and use the given norm for data
        /// creation.
        /// </summary>
        public Bolted4ElementsTrussTTConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            ConnectionDescription = Resources.Strings.Bolted4ElementsTrussConnDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public Bolted4ElementsTrussTTConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetConnectionMenuName()
        {
            return Resources.Strings.Bolted4ElementsTrussConnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            // The logo field holds either the enabled or the disabled image, depending on the
            // flag.
            if (enabled)
            {
                _connectionLogo = Resources.ImagesSources.Truss4TT;
            }
            else
            {
                _connectionLogo = Resources.ImagesSources.DisabledTruss4TT;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetConnectionType()
        {
            // Marks this connection as the four-element variant of the truss family.
            this.TrussType = TrussTypesEnum.FOUR_ELEMENTS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConstructControls()
        {
            // Base setup runs first, and then each of the four tabs gets its own content wrapped
            // in a MainWindowLayout.
            base.ConstructControls();

            this.ElementsControl =
                new MainWindowLayout(
                    new BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.Bolted4ElementsTrussTTElementsLayoutContent());

            this.ForcesControl =
                new MainWindowLayout(
                    new BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.Bolted4ElementsTrussTTForcesLayoutContent());

            this.ConnectorsControl =
                new MainWindowLayout(
                    new BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.Bolted4ElementsTrussTTConnectorsLayoutContent());

            this.VerificationControl =
                new MainWindowLayout(
                    new BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.Bolted4ElementsTrussTTVerificationLayoutContent());
        }
               
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ConnectionData CreateDataObject()
        {
            // Only PNEN199511 produces a data object; for any other norm, data stays null and null
            // is returned.
            ConnectionData data = null;
            switch (this.ConnectionNorm)
            {
                case Norm.PNEN199511:
                    data = new BoltedTrussTTData(this);
                    break;
            }

            return data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BindBusinessObjectsWithLayout()
        {
            // Adds nothing to the base binding; it only forwards the call.
            base.BindBusinessObjectsWithLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {            
            // The chosen resource name is a format string, and languageCode is inserted into it to
            // pick the template language.
            var webReportLocation = shortVersion ? Resources.Strings.Truss4ElementsWebReportNameShort : Resources.Strings.Truss4ElementsWebReportName;
            string report = string.Empty;
            webReportLocation = string.Format(webReportLocation, languageCode);
            // The stream is null when no embedded resource matches the formatted name.
            Stream resStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), webReportLocation);
            try
            {
                // When the template is missing, the event is reported through Utils and the method
                // returns an empty string.
                if (resStream == null)
                {
                    Utils.ReportFileMissing(webReportLocation);
                }
                else
                {
                    var parser = new Bolted4ElementsTrussParser(this.Data, resStream, applicationTemporaryFolder);
                    report = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The finally block releases the stream even if parsing throws.
                if (resStream != null)
                {
                    resStream.Dispose();
                }
            }

            return report;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override BaseCalculations CreateCalculationObject()
        {
            return new Bolted4ElementsTrussTTCalculations();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Windows.FrameworkElement GetReportViewer()
        {
            // The viewer is built only once; later calls return the same instance without applying
            // these settings again.
            if (noteViewer == null)
            {
                Angle4JoinViewer viewer = new Angle4JoinViewer();
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                // The preview draws the bolts and shows loads, without tables, menu or symbolic
                // dimensions.
                viewer.DrawConnector = DrawConnectorEnum.Bolt;
                viewer.VisibleMenu = false;
                viewer.VisibleLoad = true;
                viewer.VisibleDimensionAsSymbol = false;
                // The Angle4Bar logic takes the viewer itself, so it is created after the display
                // flags above are set.
                viewer.ViewerLogic = new ViewerLogicAngle4Bar(viewer);
                noteViewer = viewer;
            }

            return noteViewer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image name and the full report uses the large one;
            // the result is stored in _imageName rather than returned.
            if (_isShort)
            {
                _imageName = Resources.Strings.Bolted4ElementsTrussReportImageSmall;
            }
            else
            {
                _imageName = Resources.Strings.Bolted4ElementsTrussReportImageLarge;
            }
        }
    }
}
