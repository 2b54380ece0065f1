/*
 * Defines a serializable bolted steel-to-timber connection by overriding the hooks of
 * SteelTimberConnection. ConstructControls builds the four layout panels, while CreateDataObject
 * and CreateCalculationObject supply the data and calculation objects. The report methods read
 * Data and pick a short or full template. The web report loads its template as a resource embedded
 * in this assembly. The report viewer is built on first request and cached in noteViewer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using BIMCommonUtils;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.ViewerElements.Entity;
using BaseConnectionModule.Visualization.Entity;
using BoltedConnectionModule.BRTShapes;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedSteelTimberConnection : SteelTimberConnection
    {
        #region Methods

        /// <summary>
        /// The new keyword hides the base method rather than overriding it, so a call through a
        /// base-typed reference runs the base version directly; this one only forwards to it
        /// anyway.
        /// </summary>
        public new void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The as cast yields null instead of throwing when Data is not a BoltedSteelTimberData.
        /// </summary>
        public BoltedSteelTimberData SteelTimberData => Data as BoltedSteelTimberData;

        #endregion

        #region Overriden Methods

        /// <summary>
        /// When enabled is true the normal straight logo is stored; otherwise the disabled variant
        /// is stored.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
                _connectionLogo = ImagesSources.StraightST;

            else
            {
                _connectionLogo = Resources.ImagesSources.DisabledStraightST;
            }
        }

        public override string GetConnectionMenuName()
        {
            return Strings.BoltedSteelTimberName;
        }

        protected override void ConstructControls()
        {
            // Runs before the assignments below, so these four panels are the ones left in place
            // after construction.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new SteelTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedSteelConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new SteelTimberForcesLayoutContent());
            VerificationControl = new MainWindowLayout(new SteelTimberVerificationLayout());
        }

        protected override ConnectionData CreateDataObject()
        {
            // The new data object receives this connection, which links the data back to its
            // owner.
            return new BoltedSteelTimberData(this);
        }

        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override FlowDocument GenerateReport(bool shortVersion)
        {
            ReportParser parser = null;

            // The template name depends only on shortVersion. The parser gets Data cast to
            // SteelTimberData, which is null if Data is another type.
            string path = shortVersion
                              ? Strings.SteelReportShortName
                              : Strings.SteelReportName;

            parser = new SteelTimberParser(path, Data as SteelTimberData);

            return parser.ProcessTemplate();
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string path = shortVersion
                              ? Strings.SteelTimberWebReportNameShort
                              : Strings.SteelTimberWebReportName;
            // languageCode is formatted into the template name, so the resource that is looked up
            // depends on the language.
            path = string.Format(path, languageCode);

            // The stream is null when no resource of this assembly matches the formatted name.
            Stream stream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), path);

            string returnString = string.Empty;

            try
            {
                // A missing template is reported through ReportFileMissing, and the method then
                // returns the empty string set above.
                if (stream == null)
                    BaseConnectionModule.Utils.ReportFileMissing(path);
                else
                {
                    var parser = new SteelTimberWebParser(this.Data, stream, applicationTemporaryFolder);
                    returnString = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The finally block disposes the resource stream even when parsing throws.
                if (stream != null) stream.Dispose();
            }

            return returnString;
        }

        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoltedSteelTimberCalculations();
        }
            #endregion

        #region Viewer methods

        public override FrameworkElement GetReportViewer()
        {
            // The viewer is created only on the first call; later calls return the same cached
            // instance with its settings unchanged.
            if (noteViewer == null)
            {
                Straight2JoinViewer viewer = new Straight2JoinViewer
                                          {
                                              VisibleTables = false
                                              ,VisibleMenu = false
                                              ,VisibleDimensionAsSymbol = false
                                              ,VisibleDimensionForConnectors = true
                                              ,VisibleLoad = true
                                              ,DrawConnector = DrawConnectorEnum.BoltedSteelStraight
                                              ,SetDescriptionElement = DescriptionElementEnum.E1Steel
                                          };
                // The straight two-bar logic is attached after construction because it needs the
                // viewer instance it drives.
                viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);
                noteViewer = viewer;
            }

            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // A short report uses the small image name and returns early; otherwise the large
            // image name is used.
            if (_isShort)
            {
                _imageName = Strings.BoltedSteelTimberReportImageSmall;
                return;
            }

            _imageName = Strings.BoltedSteelTimberReportImageLarge;
        }
        #endregion
    }
}
