/*
 * Bolted deck-to-timber connection for the EN and DK norms, built on DeckTimberConnection. It
 * supplies the enabled or disabled logo, the menu name, the four input layouts, the data and
 * calculation objects, the printed and web reports, and a cached report viewer. The report methods
 * and the DeckTimberData property all read the inherited Data object.
 */
using System;
using BoltedConnectionModule.BusinessObjects.Calculations;
using System.Windows;
using System.Windows.Documents;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Windows.Controls;

using BaseConnectionModule;

using BoltedConnectionModule.Controls.DeckTimber.Layouts;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Resources;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BIMCommonUtils;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedDeckTimberConnection : DeckTimberConnection
    {
        #region Properties
        /// <summary>
        /// Typed view of the inherited Data; the as-cast yields null when Data is not a
        /// BoltedDeckTimberData.
        /// </summary>
        public BoltedDeckTimberData DeckTimberData
        {
            get { return Data as BoltedDeckTimberData; }
        }
        #endregion

        #region Methods
        public override void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        public override void SetImage(bool enabled)
        {
            // The enabled flag picks between the normal straight logo and its disabled variant,
            // stored in _connectionLogo.
            if (enabled)
            {
                _connectionLogo = ImagesSources.StraightPT;
            }
            else
            {
                _connectionLogo = ImagesSources.DisabledStraightPT;
            }
        }

        public override string GetConnectionMenuName()
        {
            return Strings.BoltedDeckTimberName;
        }

        /// <summary>
        /// Builds one MainWindowLayout per tab (elements, connectors, forces and verification),
        /// each wrapping its own content control.
        /// </summary>
        protected override void ConstructControls()
        {
            ElementsControl = new MainWindowLayout(new DeckTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedDeckConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new DeckTimberForcesLayoutContent());
            this.VerificationControl = new MainWindowLayout(new DeckTimberVerificationLayout());
        }

        //override this, because BoltedDeckData is newly designed
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData deckData = null;
            // EN and DK both get the same BoltedDeckTimberData; any other norm leaves deckData
            // null, so null is returned.
            switch (ConnectionNorm)
            {
                case Norm.EN:
                    deckData = new BoltedDeckTimberData(this);
                    break;
                case Norm.DK:
                    deckData = new BoltedDeckTimberData(this);
                    break;
            };
            return deckData;
        }

#region BinderLayouts

        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }
#endregion BinderLayouts

#region Reports
        public override System.Windows.Documents.FlowDocument GenerateReport(bool shortVersion)
        {
            ReportParser parser = null;

            // The full and short reports differ only in the template name; both parse the same
            // Data cast to DeckTimberData.
            if(!shortVersion)
                parser = new DeckTimberParser(Strings.DeckReportName, this.Data as DeckTimberData);
            else
                parser = new DeckTimberParser(Strings.DeckReportShortName, this.Data as DeckTimberData);
            // The as-cast returns null if the parser result is not a FlowDocument.
            return parser.ProcessTemplate() as System.Windows.Documents.FlowDocument;
        }

        /// <summary>
        /// Create web report
        /// </summary>
        /// <param name="shortVersion"></param>
        /// <param name="applicationTemporaryFolder"></param>
        /// <param name="languageCode"></param>
        /// <returns></returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            // Picks the full or short web template name, then string.Format inserts languageCode
            // into it to give the per-language resource name.
            string reportFile = shortVersion == false ? Strings.DeckReportWebName : Strings.DeckReportShortWebName;
            reportFile = string.Format(reportFile, languageCode);
            string report = "";

            // The template is looked up among the resources of the executing assembly; a null
            // stream means no resource has that name.
            Stream reportStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), reportFile);
            try
            {
                // A missing template is reported and the empty report string is returned; the
                // finally block still runs on this path.
                if (reportStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(reportFile);
                    return report;
                }

                //generate report
                CommonConnectionWebParser parser = new DeckTimberWebParser(Data, reportStream, applicationTemporaryFolder);
                // The parser reads from reportStream, so it must finish before the stream is
                // disposed below.
                report = parser.ProcessReport(shortVersion, languageCode);
            }
            finally
            {
                // Disposes the stream on every exit, including the early return and any exception
                // thrown by the parser.
                if (reportStream != null)
                    reportStream.Dispose();
            }
            return report;
        }
#endregion Reports

        //serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds nothing beyond what the base class serializes.
            base.GetObjectData(info, context);
        }

#endregion Methods

#region ReportControl

        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoltedDeckTimberCalculations();
        }

        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built once and cached in noteViewer, so later calls return the same
            // instance and these settings apply only on first creation.
            if (noteViewer == null)
            {
                BoltedConnectionModule.Controls.Viewers.Straight2JoinViewer viewer = new BoltedConnectionModule.Controls.Viewers.Straight2JoinViewer();
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.VisibleLoad = true;
                viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.More;
                viewer.SetDescriptionElement = BoltedConnectionModule.Controls.Viewers.DescriptionElementEnum.E1Deck;
                // ViewerLogic takes the viewer itself, so it can only be assigned after the viewer
                // has been constructed.
                viewer.ViewerLogic = new BoltedConnectionModule.Controls.Viewers.Logic.ViewerLogicStraight2Bar(viewer);

                noteViewer = viewer;
            }
            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // The short-report flag selects the small image name; otherwise the large one is used.
            if (this._isShort == true) 
                _imageName = Strings.BoltedDeckTimberReportImageSmall;
            else 
                _imageName = Strings.BoltedDeckTimberReportImageLarge;
        }
#endregion ReportControl
    }
}
