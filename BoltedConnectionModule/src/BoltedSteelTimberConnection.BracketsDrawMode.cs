using System;
using System.Linq;
using BaseConnectionModule;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BaseConnectionModule.Controls.MenuControls;
using System.Resources;
using System.Reflection;
using System.Windows.Controls.Primitives;
using BaseConnectionModule.CommonControls.BaseLayouts;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule
{
    #region BoltConnection
    
    /// <summary>
    /// Bolted steel-to-timber connection: supplies its own layouts, data object, calculation
    /// object, report templates and schematic viewer on top of the shared steel-timber behaviour.
    /// </summary>
    [Serializable]
    public class BoltedSteelTimberConnection : SteelTimberConnection
    {
        /// <summary>
        /// Inicializace menu Vrstvy a pohledy
        /// </summary>
        public void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        /// <summary>
        /// Returns data from user, return null if data are not from user
        /// </summary>
        public BoltedConnectionModule.BusinessObjects.BoltedSteelTimberData SteelTimberData
        {
            // Yields null when Data is not a BoltedSteelTimberData, so callers must check the
            // result before use.
            get { return Data as BoltedConnectionModule.BusinessObjects.BoltedSteelTimberData; }
        }

        public override void SetImage(bool enabled)
        {
            // The disabled logo is chosen when the module cannot be picked, so the menu shows it
            // greyed out.
            if (enabled)
                _connectionLogo = BoltedConnectionModule.Resources.ImagesSources.StraightST;
            else _connectionLogo = BoltedConnectionModule.Resources.ImagesSources.DisabledStraightST;
        }

        /// <summary>
        /// Returns name of connection that is shown in menu of connection modules
        /// </summary>
        /// <returns></returns>
        public override string GetConnectionMenuName()
        {
            return BoltedConnectionModule.Resources.Strings.BoltedSteelTimberName;
        }

        /// <summary>
        /// Creates Smr Control and binds data objects to controls
        /// </summary>
        protected override void ConstructControls()
        {
            // The base controls are built first; the layouts assigned below then replace the base
            // elements, connectors and forces screens and set the verification screen.
            base.ConstructControls();
            this.ElementsControl = new MainWindowLayout(
                                    new BoltedConnectionModule.Controls.SteelTimber.Layouts.SteelTimberElementsLayoutContent());
            this.ConnectorsControl = new MainWindowLayout(
                new BoltedConnectionModule.Controls.SteelTimber.Layouts.BoltedSteelConnectorsLayoutContent());
            this.ForcesControl = new MainWindowLayout(
                                    new BoltedConnectionModule.Controls.SteelTimber.Layouts.SteelTimberForcesLayoutContent());

            VerificationControl = new MainWindowLayout(new BoltedConnectionModule.Controls.SteelTimber.Layouts.SteelTimberVerificationLayout());
        }

        /// <summary>
        /// Creates CM data object
        /// </summary>
        /// <returns></returns>
        protected override BaseConnectionModule.BusinessObjects.ConnectionData CreateDataObject()
        {
            // The data object receives this connection so it can refer back to its owner.
            return new BoltedConnectionModule.BusinessObjects.BoltedSteelTimberData(this);
        }


        /// <summary>
        /// Binds CM business objects with controls
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }


        /// <summary>
        /// whenever cm object is serialized, data class must also be serialized
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the base fields are written, so anything added to this class must be serialized
            // here as well or it is lost on save.
            base.GetObjectData(info, context);
        }



        /// <summary>
        /// Generates new report and returns it as FlowDocument
        /// </summary>
        /// <returns></returns>
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            BoltedConnectionModule.Report.SteelTimberParser cParser;

            string templateName;
            // The long and short printed reports use separate templates; the flag only chooses the
            // resource name.
            if (!shortVersion) templateName = BoltedConnectionModule.Resources.Strings.SteelReportName;
            else templateName = BoltedConnectionModule.Resources.Strings.SteelReportShortName;

            // The parser takes Data as SteelTimberData; if Data is another type the cast yields
            // null.
            cParser = new Report.SteelTimberParser(templateName, Data as BaseConnectionModule.BusinessObjects.SteelTimberData);

            return cParser.ProcessTemplate();
        }

        /// <summary>
        /// Creates a full report in html form
        /// </summary>
        /// <returns></returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportNameWithCultureInfo;
            //Returned documen in HTML
            string retVal = string.Empty;
            

            string reportName;
            if (shortVersion) reportName = BoltedConnectionModule.Resources.Strings.SteelTimberWebReportNameShort;
            else reportName = BoltedConnectionModule.Resources.Strings.SteelTimberWebReportName;
            // The web report resource name is a format string, and the language code fills its
            // placeholder to pick the template for that culture.
            reportNameWithCultureInfo = string.Format(reportName, languageCode);


            //Retrieves a stream for a given template
            using (var stream = BIMCommonUtils.Utils.GetResourceStream(
                                                            Assembly.GetExecutingAssembly(), reportNameWithCultureInfo))
            {

                // A missing template is reported to the user and an empty string is returned
                // instead of an exception.
                if (stream == null)
                {
                    //If there is no stream, it means corrupted installation, must reinstall program
                    BaseConnectionModule.Utils.ReportFileMissing(reportNameWithCultureInfo);
                    return retVal;
                }

                //creates parser tuned for steel timber html template
                CommonConnectionWebParser cParser;
                // The parser reads the template stream, so it must finish inside the using block
                // before the stream is disposed.
                cParser = new Report.SteelTimberWebParser(Data, stream, applicationTemporaryFolder);


                //and processes it
                retVal = cParser.ProcessReport(shortVersion, languageCode);
            }

            return retVal;


        }

        /// <summary>
        /// Creates new report calculation object
        /// </summary>
        /// <returns></returns>
        protected override BaseConnectionModule.BusinessObjects.Calculations.BaseCalculations CreateCalculationObject()
        {
            return new BoltedConnectionModule.BusinessObjects.Calculations.BoltedSteelTimberCalculations();
        }


        /// <summary>
        /// Creates a viewer that will draw a schema of connection
        /// </summary>
        /// <returns></returns>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built once and cached in noteViewer; later calls return the same
            // instance with the settings made here.
            if (noteViewer == null)
            {
                var viewer = new Controls.Viewers.Straight2JoinViewer();
                // Tables, menu and symbolic dimensions are hidden because the viewer is used only
                // as a static picture in the report.
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;

                viewer.VisibleLoad = true;

                viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Brackets;
                // The first element is described as the steel member, matching the steel plate
                // side of this connection.
                viewer.SetDescriptionElement = Controls.Viewers.DescriptionElementEnum.E1Steel;


                // Viewer logic is attached after the display flags are set, and the viewer is
                // cached only once fully configured.
                viewer.ViewerLogic = new Controls.Viewers.Logic.ViewerLogicStraight2Bar(viewer);
                
                noteViewer = viewer;
            }

            return noteViewer;
        }


        /// <summary>
        /// asigns resource connection report viewer
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            //assigns right resource name for visualization scheme
            if (_isShort) _imageName = BoltedConnectionModule.Resources.Strings.BoltedSteelTimberReportImageSmall;
            else _imageName = BoltedConnectionModule.Resources.Strings.BoltedSteelTimberReportImageLarge;
        }
    }
    #endregion
}
