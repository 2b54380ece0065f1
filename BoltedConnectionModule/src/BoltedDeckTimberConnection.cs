/*
 * Defines a bolted deck-timber connection that builds on the generic deck-timber connection by
 * supplying the bolt-specific pieces: its names and icon, its UI layouts, its data and calculation
 * objects, its reports and its report drawing. The constructor fixes the connection group to
 * Bolted, and the chosen norm later decides in CreateDataObject whether a data object exists at
 * all. The shared Data object feeds the desktop report parser, the web report parser and the
 * DeckTimberData property. The report viewer is created lazily and cached in noteViewer, while
 * _isShort picks which report image name is stored in _imageName.
 */
using System;
using System.IO;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.DeckTimber.Layouts;
using BIMCommonUtils;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.Report;
using System.ComponentModel;
using System.Runtime.Serialization;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using static BaseConnectionModule.ViewerElements.Entity;
using System.Windows.Documents;
using System.Windows;

namespace BoltedConnectionModule
{
    /// <summary>
    /// The streaming constructor and GetObjectData only defer to the base class, so this class adds
    /// no fields of its own to the serialized form.
    /// </summary>
    [Serializable]
    public class BoltedDeckTimberConnection : DeckTimberConnection
    {
        /// <summary>
        /// The connection group is always Bolted; only the norm varies between instances.
        /// </summary>
        public BoltedDeckTimberConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            ConnectionDescription = Strings.BoltedDeckTimberDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public BoltedDeckTimberConnection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region Properties Definitions

        /// <summary>
        /// Because of the `as` cast this yields null, not an exception, when Data is missing or is
        /// not a BoltedDeckTimberData.
        /// </summary>
        public BoltedDeckTimberData DeckTimberData
        {
            get { return Data as BoltedDeckTimberData; }
        }

        #endregion

        #region Functions Definitions

        #region Public Functions

        /// <summary>
        /// Initializes connection menu items
        /// </summary>
        public override void InitializeMenuItems()
        {
            // The base call runs first so that the bolted name and description assigned after it
            // are the values left in place.
            base.InitializeMenuItems();

            ConnectionMenuName = Strings.BoltedDeckTimberName;
            ConnectionDescription = Strings.BoltedDeckTimberDesc;
        }

        /// <summary>
        /// Set connection image to Component Tree
        /// </summary>
        /// <param name="enabled">Is connection enabled</param>
        public override void SetImage(bool enabled)
        {
            // Both states use the straight image pair; only the enabled flag picks the normal or
            // the disabled variant.
            if (enabled)
                _connectionLogo = ImagesSources.StraightPT;
            else
                _connectionLogo = ImagesSources.DisabledStraightPT;
        }

        /// <summary>
        /// Get connection name
        /// </summary>
        /// <returns>Connection name</returns>
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedDeckTimberName;
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Construct UI controls
        /// </summary>
        protected override void ConstructControls()
        {
            // Each of the four tabs wraps its content in a MainWindowLayout; only the connectors
            // content is bolt-specific, the other three are shared deck-timber layouts.
            ElementsControl = new MainWindowLayout(new DeckTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedDeckConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new DeckTimberForcesLayoutContent());
            VerificationControl = new MainWindowLayout(new DeckTimberVerificationLayout());
        }

        /// <summary>
        /// Override to create specific connection data object
        /// </summary>
        /// <returns>Connection data object</returns>
        protected override ConnectionData CreateDataObject()
        {
            // Both handled norms create the same BoltedDeckTimberData; for any other norm no case
            // matches and the method returns null.
            ConnectionData data = null;
            switch (ConnectionNorm)
            {
                case Norm.PNEN199511:
                    {
                        data = new BoltedDeckTimberData(this);
                        break;
                    }
                case Norm.PNB031502000:
                    {
                        data = new BoltedDeckTimberData(this);
                        break;
                    }
            }
            return data;
        }

        /// <summary>
        /// Binds business objects (kN, mm, cm) with WPF controls
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            // Adds nothing to the base binding and is kept only as an override point.
            base.BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// Generate Deck Timber report
        /// </summary>
        /// <param name="shortVersion">True if short</param>
        /// <returns>Generated report</returns>
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            // shortVersion only selects the template name; the parser gets Data cast to
            // DeckTimberData, which is null if Data is of another type.
            string reportPath = (shortVersion) ? Strings.DeckReportShortName : Strings.DeckReportName;
            ReportParser parser = new DeckTimberParser(reportPath, Data as DeckTimberData);
            return parser.ProcessTemplate();
        }

        /// <summary>
        /// Generate report for web viewer (html format)
        /// </summary>
        /// <param name="shortVersion">True if short</param>
        /// <param name="applicationTemporaryFolder">Temporary folder where report will be generated</param>
        /// <param name="languageCode">Language code</param>
        /// <returns>Generated report or empty string if the template is missing</returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string templatePath = (shortVersion) ? Strings.DeckReportShortWebName : Strings.DeckReportWebName;
            // The language code is substituted into the template name's format placeholders before
            // the resource lookup.
            templatePath = string.Format(templatePath, languageCode);
            string result = string.Empty;

            Stream templateFileStream = null;
            try
            {
                // The template is looked up as a resource of this assembly; when it is not found,
                // the missing file is reported and the result stays an empty string.
                templateFileStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), templatePath);
                if (templateFileStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(templatePath);
                }
                else
                {
                    DeckTimberWebParser parser = new DeckTimberWebParser(Data as ConnectionData, templateFileStream, applicationTemporaryFolder);
                    result = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The stream is released whether parsing succeeds or throws; an exception from the
                // parser still propagates after disposal.
                if (templateFileStream != null) templateFileStream.Dispose();
            }
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Creates calculation object
        /// </summary>
        /// <returns>Calculation object</returns>
        protected override BaseCalculations CreateCalculationObject()
        {
            // A new calculations object is returned on every call, so no calculation state is
            // shared between calls.
            return new BoltedDeckTimberCalculations();
        }

        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built only once; later calls return the cached instance, so the
            // settings below take effect only when it is first created.
            if (noteViewer == null)
            {
                Straight2JoinViewer viewer = new Straight2JoinViewer();
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.VisibleLoad = true;
                // Connectors are drawn as bolts, the first element is labelled as the deck, and
                // the straight two-bar logic handles the drawing.
                viewer.DrawConnector = DrawConnectorEnum.Bolt;
                viewer.SetDescriptionElement = DescriptionElementEnum.E1Deck;
                viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);
                noteViewer = viewer;
            }
            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image name and the full report uses the large one.
            if (_isShort)
            {
                _imageName = Strings.BoltedDeckTimberReportImageSmall;
            }
            else
            {
                _imageName = Strings.BoltedDeckTimberReportImageLarge;
            }
        }
        #endregion

        #endregion
    }
}
