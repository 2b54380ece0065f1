/*
 * Defines a serializable bolted connection between two timber members meeting at an angle, built
 * on AngledConnection. Its overrides supply the description, menu name, icon, four bolted layouts,
 * the data and calculation objects, and report output. A data object exists only under the
 * PNEN199511 norm. Web reports load a language-specific embedded resource and pass it, with Data,
 * to a parser. The report viewer is built once and cached in noteViewer.
 */
namespace BoltedConnectionModule
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;

    using AngledTimberTimberConnectionModule;
    using AngledTimberTimberConnectionModule.Enums;
    using BIMCommonUtils;

    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Calculations;
    using BaseConnectionModule.CommonControls.BaseLayouts;
    using static BaseConnectionModule.ViewerElements.Entity;

    using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts;
    using BoltedConnectionModule.Controls.Viewers;
    using BoltedConnectionModule.Controls.Viewers.Logic;
    using BoltedConnectionModule.BusinessObjects;
    using BoltedConnectionModule.BusinessObjects.Calculations;
    using BoltedConnectionModule.Report;

    using BoltedConnectionModule.Resources;

    /// <summary>
    /// Bolted connection defines connection of angled timber with other timber in the angle.
    /// </summary>
    [Serializable]
    public class BoltedAngledTimberTimberConnection : AngledConnection
    {
        public BoltedAngledTimberTimberConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            // The description is set only after the base constructor has run with the Bolted group
            // and the given norm.
            ConnectionDescription = Strings.BoltedAngledTTDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public BoltedAngledTimberTimberConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets connection menu name as a translated string depends on language
        /// </summary>
        /// <returns>connection menu name</returns>
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedAngledTTName;
        }

        /// <summary>
        /// Sets [icon of the connection with the normal background]
        /// </summary>
        /// <param name="enabled">Indicates if user control is enabled</param>
        public override void SetImage(bool enabled)
        {
            // Stores the logo in the inherited field: the normal icon when enabled, the disabled
            // variant otherwise.
            _connectionLogo = enabled ? ImagesSources.AngledTT : ImagesSources.DisabledAngledTT;
        }

        protected override void ConstructControls()
        {
            // The base setup runs first, and then the four controls are assigned MainWindowLayout
            // wrappers around the bolted angled timber-timber contents.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new BoltedAngledTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new BoltedAngledTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedAngledTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new BoltedAngledTTVerificationLayoutContent());
        }

        protected override ConnectionData CreateDataObject()
        {
            // Any norm other than PNEN199511 yields null, so no data object exists for other
            // norms.
            return ConnectionNorm == Norm.PNEN199511
                       ? new BoltedAngledTimberTimberData(this)
                       : null;
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string resourcePath = shortVersion
                            ? Strings.AngledTTWebReportNameShort
                            : Strings.AngledTTWebReportName;

            // The chosen resource name is a format string whose first placeholder receives
            // languageCode, so each language resolves to its own embedded report.
            resourcePath = string.Format(resourcePath, languageCode);

            string result = string.Empty;

            Stream stream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), resourcePath);

            try
            {
                // When the resource is missing, the missing file is reported and an empty string
                // is returned; the finally block still runs but skips disposal because the stream
                // is null.
                if (stream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(resourcePath);
                    return result;
                }

                var wt = new AngledTimberTimberWebParser(Data, stream, applicationTemporaryFolder);

                result = wt.ProcessReport(shortVersion, languageCode);
            }
            finally
            {
                // Runs whether parsing succeeds or throws, so the resource stream is released on
                // every path.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }

            return result;
        }

        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoldedAngledTTCalculations();
        }

        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built only on the first call, and later calls return the same cached
            // instance, so these options are applied once.
            if (noteViewer == null)
            {
                var viewer = new Angle2JoinViewer
                                 {
                                     // special options for viewer for this connection
                                     VisibleTables = false,
                                     VisibleMenu = false,
                                     VisibleLoad = true,
                                     VisibleDimensionAsSymbol = false,
                                     VisibleDimensionForConnectors = true,
                                     DrawConnector = DrawConnectorEnum.Bolt,
                                 };
                // The logic object receives the viewer it drives, so it is attached after the
                // viewer exists.
                viewer.ViewerLogic = new ViewerLogicAngle2Bar(viewer);

                noteViewer = viewer;
            }

            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // _isShort selects the small or large image name; the result goes into _imageName
            // rather than being returned.
            _imageName = _isShort
                             ? Strings.BoltedAngledTTReportImageSmall
                             : Strings.BoltedAngledTTReportImageLarge;
        }
    }
}
