/*
 * Plugs bolted-specific parts into the DeckTimberConnection base. It sets the icon and menu text,
 * builds four layout controls (elements, connectors, forces, verification) and creates bolted deck
 * data and calculation objects. A printable report is parsed from a named template into a
 * FlowDocument, and a web report is read from an embedded resource that the language code selects.
 * A Straight2JoinViewer, built once and cached, serves as the report viewer, and its image name
 * depends on the _isShort flag.
 */
#region Using directives
using System;
using System.IO;
using System.Reflection;

using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;

using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.Enums;
using BaseConnectionModule.ViewerElements.Entity;

using BIMCommonUtils;

using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Controls.DeckTimber.Layouts;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.Report;
#endregion

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedDeckTimberConnection : DeckTimberConnection
    {
        #region Properties
        public BoltedDeckTimberData DeckTimberData
        {
            get
            {
                // The as cast yields null instead of throwing when Data is absent or of another
                // type, so callers must check the result.
                var data = Data as BoltedDeckTimberData;
                return data;
            }
        }
        #endregion

        #region Methods

        #region -- Initializers --
        public override void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        /// <summary>
        /// Sets connection icone image
        /// </summary>
        public override void SetImage(bool enabled)
        {
            // A disabled connection gets the greyed icon and returns early; only enabled
            // connections reach the normal icon below.
            if (!enabled)
            {
                _connectionLogo = ImagesSources.DisabledStraightPT;
                return;
            }

            _connectionLogo = ImagesSources.StraightPT;
        }

        /// <summary>
        /// Gets menu item name
        /// </summary>
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedDeckTimberName;
        }

        /// <summary>
        /// Constructs connection layout controls
        /// </summary>
        protected override void ConstructControls()
        {
            // Each layout content is wrapped in its own MainWindowLayout, so the four tabs share
            // one window frame but keep separate content.
            ElementsControl = new MainWindowLayout(new DeckTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedDeckConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new DeckTimberForcesLayoutContent());
            VerificationControl = new MainWindowLayout(new DeckTimberVerificationLayout());
        }
        #endregion

        #region -- Data --
        /// <summary>
        /// Creates new data object
        /// </summary>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData connectionData = default(ConnectionData);
            Norm connectionNorm = ConnectionNorm;
            // Eurocode and Dutch norms both produce the same BoltedDeckTimberData. Any other norm
            // value matches no case, so connectionData stays at its default of null, and null is
            // returned.
            switch (connectionNorm)
            {
                case Norm.Eurocode:
                    connectionData = new BoltedDeckTimberData(this);
                    break;
                case Norm.Dutch:
                    connectionData = new BoltedDeckTimberData(this);
                    break;
            }
            return connectionData;
        }
        #endregion

        /// <summary>
        /// Binds business objects
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }
        #endregion

        #region -- Report --
        /// <summary>
        /// Generates report
        /// </summary>
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            string text = shortVersion ? Strings.DeckReportShortName : Strings.DeckReportName;
            // The shortVersion flag picks the template name. The as cast passes null to the parser
            // if Data is not a DeckTimberData.
            ReportParser reportParser = new DeckTimberParser(text, Data as DeckTimberData);
            return reportParser.ProcessTemplate();
        }

        /// <summary>
        /// Generates web report
        /// </summary>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string fileName = shortVersion ? Strings.DeckReportShortWebName : Strings.DeckReportWebName;
            string s = string.Empty;
            // The resource name is a format string that gets languageCode as argument 0, so a
            // placeholder in the name becomes the language-specific file name.
            fileName = string.Format(fileName, languageCode);
            Stream resourceStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), fileName);
            try
            {
                // A missing resource is reported and yields an empty string. The finally block
                // still runs, and its null check skips disposal.
                if (resourceStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(fileName);
                    return s;
                }
                // Unlike the as casts above, this direct cast throws InvalidCastException if Data
                // is not a ConnectionData.
                CommonConnectionWebParser commonConnectionWebParser = new DeckTimberWebParser((ConnectionData)Data, resourceStream, applicationTemporaryFolder);
                s = commonConnectionWebParser.ProcessReport(shortVersion, languageCode);
            }
            finally
            {
                // Disposal happens whether parsing succeeds or throws, so the parser must finish
                // reading the stream before ProcessReport returns.
                if (resourceStream != null)
                {
                    resourceStream.Dispose();
                }
            }
            return s;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The base class obtains its calculation engine through this factory, and this override
        /// supplies the bolted deck version.
        /// </summary>
        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoltedDeckTimberCalculations();
        }
        #endregion

        #region -- 3D Viewer --
        /// <summary>
        /// Gets report viewer as framework element
        /// </summary>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built on the first call and cached in noteViewer. Later calls return
            // the same instance, so the settings below apply only once.
            if (noteViewer != null)
            {
                return noteViewer;
            }

            Straight2JoinViewer straightTimberViewer = new Straight2JoinViewer();
            straightTimberViewer.VisibleTables = false;
            straightTimberViewer.VisibleMenu = false;
            straightTimberViewer.VisibleDimensionAsSymbol = false;
            // Connector dimensions and loads are shown, while tables, the menu and symbolic
            // dimensions are hidden. Connectors are drawn on the sides, with the deck described as
            // element E1.
            straightTimberViewer.VisibleDimensionForConnectors = true;
            straightTimberViewer.VisibleLoad = true;
            straightTimberViewer.DrawConnector = DrawConnectorEnum.Sides;
            straightTimberViewer.SetDescriptionElement = DescriptionElementEnum.E1Deck;
            // The logic object receives the viewer itself and is attached only after the display
            // flags are set.
            straightTimberViewer.ViewerLogic = new ViewerLogicStraight2Bar(straightTimberViewer);
            noteViewer = straightTimberViewer;
            return noteViewer;
        }

        /// <summary>
        /// Gets report viewer image name
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image name and returns early; every other case falls
            // through to the large image name.
            if (_isShort)
            {
                _imageName = Strings.BoltedDeckTimberReportImageSmall;
                return;
            }

            _imageName = Strings.BoltedDeckTimberReportImageLarge;
        }
        #endregion
    }
}
