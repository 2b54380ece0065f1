/*
 * Defines a serializable bolted connection for a three-element timber-to-timber truss, built on
 * TimberTrussConnection by overriding its setup and factory hooks. The overrides supply the
 * calculation object, a data object chosen by norm, four layout controls, the menu name, enabled
 * and disabled logos, and the three-element truss type. A report is made by loading a per-language
 * template embedded in this assembly and passing it, with the connection data, to a parser. The
 * report viewer is built once and then reused.
 */
using System;
using System.IO;
using System.Reflection;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using TrussConnectionModule;
using TrussConnectionModule.Enums;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using Resources = BoltedConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Marked serializable so a connection can be saved; the constructor taking SerializationInfo
    /// restores one by handing everything to the base.
    /// </summary>
    [Serializable]
    public class Bolted3ElementsTrussTTConnection : TimberTrussConnection
    {
        /// <summary>
        /// New connections go into the bolted group under the given norm, and the description is
        /// set after the base constructor has run.
        /// </summary>
        public Bolted3ElementsTrussTTConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            ConnectionDescription = Resources.Strings.Bolted3ElementsTrussConnDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public Bolted3ElementsTrussTTConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public override string GetConnectionMenuName()
        {
            return Resources.Strings.Bolted3ElementsTrussConnName;
        }

        /// <summary>
        /// With false, the greyed image is stored in _connectionLogo instead of the normal one.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = BoltedConnectionModule.Resources.ImagesSources.Truss3TT;

            }
            else
            {
                _connectionLogo = BoltedConnectionModule.Resources.ImagesSources.DisabledTruss3TT;
            }
        }
        protected override BaseCalculations CreateCalculationObject()
        {
            return new Bolted3ElementsTrussTTCalculations();
        }
       
        /// <summary>
        /// The truss type is fixed to three elements, whatever state the connection is in.
        /// </summary>
        public override void SetConnectionType()
        {
            TrussType = TrussTypesEnum.THREE_ELEMENTS;
        }
        protected override void ConstructControls()
        {
            // The base runs first, and then its elements, forces, connectors and verification
            // controls are replaced with three-element layouts wrapped in MainWindowLayout.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss.Bolted3ElementsTrussTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss.Bolted3ElementsTrussTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss.Bolted3ElementsTrussTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss.Bolted3ElementsTrussTTVerificationLayoutContent());
        }
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data = null;
            // Only PNEN199511 yields a data object; for any other norm the method returns null.
            switch (ConnectionNorm)
            {
                case Norm.PNEN199511:
                    data = new BoltedTrussTTData(this);
                    break;
                default:
                    break;
            }
            return data;
        }
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// Genera the report of the current session.
        /// </summary>
        /// <param name="shortVersion">If true a short version report is generated.
        /// Otherwise a long version is generated.</param>
        /// <param name="applicationTemporaryFolder">The path the application uses as temporaly folder.</param>
        /// <param name="languageCode">String with the language code. Zero length
        /// string should be understood as "English" if needed.</param>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportName = shortVersion ? Resources.Strings.Truss3ElementsWebReportNameShort : Resources.Strings.Truss3ElementsWebReportName;
          
            // The chosen resource name is a format string, and the language code is inserted at
            // its placeholder to pick a per-language template.
            reportName = String.Format(reportName, languageCode);

            // A null stream means that no embedded resource exists under the formatted name.
            Stream reportStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportName);
            string outFilePath = string.Empty; //return value

            // A using block accepts a null stream and skips disposal in that case; otherwise the
            // stream is disposed after the parser has finished with it.
            using (reportStream)
            {
                // When the template is missing, the failure is reported and the method returns the
                // empty string instead of a path.
                if (reportStream == null)
                {
                    // File is missing
                    BaseConnectionModule.Utils.ReportFileMissing(reportName);
                }
                else
                {
                    // Create the web parser object
                    Bolted3ElementsTrussParser webParser = new Bolted3ElementsTrussParser(
                        (ConnectionData)Data, reportStream, applicationTemporaryFolder);
                    // The parser is given Data cast to ConnectionData and the temporary folder,
                    // and the path it returns becomes this method's result.
                    outFilePath = webParser.ProcessReport(shortVersion, languageCode);
                }
            }
            return outFilePath;
        }

        public override System.Windows.FrameworkElement GetReportViewer()
        {
            // The viewer is created on the first request and cached in noteViewer, so later calls
            // get the same instance with whatever state it has.
            if (noteViewer == null)
            {
                // It is set up for bolts with loads and connector dimensions shown, and with
                // tables, menu and symbolic dimensions hidden; the logic object is bound to this
                // viewer.
                Angle3JoinViewer viewer = new Angle3JoinViewer();
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Bolt;
                viewer.VisibleLoad = true;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.IsContinuousE3 = false;
                viewer.ViewerLogic = new ViewerLogicAngle3Bar(viewer);
                noteViewer = viewer;
            }
           
            return noteViewer;
        }
       
        protected override void GetReportViewerImageName()
        {
            // Nothing is returned; _imageName is set from _isShort, using the small image for the
            // short report and the large one otherwise.
            if (_isShort)
                _imageName = Resources.Strings.Bolted3ElementsTrussReportImageSmall;
            else
                _imageName = Resources.Strings.Bolted3ElementsTrussReportImageLarge;
            
        }
    }
}
