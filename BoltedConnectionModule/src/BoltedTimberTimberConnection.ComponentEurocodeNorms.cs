/*
 * Represents a bolted timber-to-timber connection: it builds the four layout controls, picks a
 * data object and a calculation object from the connection norm, and produces printable and web
 * reports. Connection data lives in the base Data property and is read back through an as-cast.
 * Both supported norms share one data class but use different calculation classes, and any other
 * norm gets null for both. The web report loads an embedded template from this assembly by a
 * language-specific name and hands it to a parser, while the report viewer is built once and
 * cached in noteViewer.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Serialization;
using System.IO;

using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using BIMCommonUtils;


namespace BoltedConnectionModule
{
    /// <summary>
    /// BoltedTimberTimberConnection
    /// </summary>
    [Serializable]
    public class BoltedTimberTimberConnection : TimberTimberConnection
    {
        public void InitializeMenuItems()
        {
            // Only delegates to the base; this class adds no menu items of its own.
            base.InitializeMenuItems();
        }

        public BoltedTimberTimberData TimberTimberData
        {
            get
            {
                // Uses an as-cast, so this returns null rather than throwing when Data is null or
                // holds another ConnectionData type.
                return base.Data as BoltedTimberTimberData;
            }
        }

        public override string GetConnectionMenuName()
        {
            return Strings.BoltedTimberTimberName;
        }

        #region PROPERTIES

        public override void SetImage(bool enabled)
        {
            // The enabled state stores the straight timber-timber logo in _connectionLogo, and the
            // disabled state stores its disabled variant.
            if (enabled)
            {
                _connectionLogo = ImagesSources.StraightTT;
                return;
            }
            _connectionLogo = ImagesSources.DisabledStraightTT;
        }

        #endregion // PROPERTIES

        /// <summary>
        /// Construct and set up controls for connection
        /// </summary>
        protected override void ConstructControls()
        {
            // Each content is wrapped in a MainWindowLayout; only the connectors page uses
            // bolted-specific content, and the other three use shared timber-timber layouts.
            ElementsControl = new MainWindowLayout(new TimberTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedTimberConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new TimberTimberForcesLayoutContent());
            VerificationControl = new MainWindowLayout(new TimberTimberVerificationLayout());
        }

        /// <summary>
        /// Create BoltedTimberTimberData object
        /// </summary>
        /// <returns>ConnectionData</returns>
        protected override ConnectionData CreateDataObject()
        {
            // COMPONENT and EUROCODE both create the same data class, since the norm-specific
            // difference lies in CreateCalculationObject; any other norm returns null, which
            // callers must handle.
            switch( ConnectionNorm)
            {
                case Norm.COMPONENT:
                    return new BoltedTimberTimberData(this);
                case Norm.EUROCODE:
                    return new BoltedTimberTimberData(this);
                default :
                    return null;
            }
        }

        /// <summary>
        /// Connect business objects with controls
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        #region WEB REPORT

        public override FlowDocument GenerateReport(bool shortVersion)
        {
            ReportParser parser = null;
            string reportName;

            // The short or full flag only selects which report template name is passed to the
            // parser.
            if (shortVersion)
                reportName = Strings.TimberReportShortName;
            else
                reportName = Strings.TimberReportName;

            // Data is cast to TimberTimberData with as, so the parser receives null if Data is of
            // another type.
            parser = new TimberTimberParser(reportName, Data as TimberTimberData);
            return parser.ProcessTemplate();
        }

        /// <summary>
        /// Serialize object
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No fields beyond those of the base are written.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// Generate HTML code with data from application
        /// </summary>
        /// <param name="shortVersion">Creates full or short report</param>
        /// <returns>Generated HTML code</returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string report;
            string fileName;
            Stream imageStream = null;
            TimberTimberWebParser parser;
            
            // The language code is inserted into the chosen name format, so each language needs
            // its own embedded template resource.
            if (shortVersion)
                fileName = string.Format(Strings.TimberTimberWebReportNameShort, languageCode);
            else
                fileName = string.Format(Strings.TimberTimberWebReportName, languageCode);

            report = string.Empty;
            // The stream is null when no resource with that name exists in the executing assembly.
            imageStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), fileName);

            try
            {
                if (imageStream == null)
                {
                    // A missing template is reported through ReportFileMissing, and the method
                    // then returns the empty string set above.
                    BaseConnectionModule.Utils.ReportFileMissing(fileName);
                }
                else
                {
                    parser = new TimberTimberWebParser(Data, imageStream, applicationTemporaryFolder);
                    report = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // Disposal sits in finally, so the stream is released even if the parser throws.
                if (imageStream != null)
                    imageStream.Dispose();
            }
            return report;
        }
        #endregion //WEB REPORT

        protected override BaseCalculations CreateCalculationObject()
        {
            // COMPONENT maps to the PN calculations and EUROCODE to the ECx calculations; any
            // other norm returns null.
            switch (this.ConnectionNorm)
            {
                case Norm.COMPONENT:
                    return new BoltedTimberTimberCalculationsPN();
                case Norm.EUROCODE:
                    return new BoltedTimberTimberCalculationsECx();
                default:
                    return null;
            }
        }

        #region IReportable

        /// <summary>
        /// Getter of ViewerControl
        /// </summary>
        /// <returns></returns>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is created only on the first call, and later calls return the cached
            // instance with the settings it was given then.
            if (noteViewer == null)
            {
                Straight2JoinViewer viewer = new Straight2JoinViewer();
                // The report viewer hides tables, menu and symbolic dimensions but shows connector
                // dimensions and loads.
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.VisibleLoad = true;
                viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.BoltedConnector1;
                viewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;
                // The logic object receives the viewer itself and is assigned after all display
                // options are set.
                viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);

                noteViewer = viewer;
            }
            return noteViewer;
        }

        /// <summary>
        /// Set image name of connection
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // _isShort decides whether the small or the large report image name is stored in
            // _imageName.
            if (_isShort)
                _imageName = Strings.BoltedTimberTimberReportImageSmall;
            else
                _imageName = Strings.BoltedTimberTimberReportImageLarge;
        }
        #endregion //IReportable

    }
}
