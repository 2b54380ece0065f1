/*
 * Defines a three-member timber-to-timber bolted truss connection together with its GUI. It
 * supplies the menu name and logo, marks the truss type, and creates the calculation and data
 * objects. It also builds the four layout windows for elements, forces, connectors and
 * verification. Reports come from an embedded HTML template, chosen per language and filled in by
 * a parser that reads the connection's Data. The drawing is shown by a viewer that is built on
 * first request and kept in the noteViewer field. CreateDataObject returns data only for the EC5
 * 2004 norm, so ConnectionNorm must be set to it before the data object is created.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;

using BIMCommonUtils;

using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;

using TrussConnectionModule;
using TrussConnectionModule.Enums;

using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BaseConnectionModule.ViewerElements.Entity;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Class that represents Bolted connection WITH GUI.
    /// </summary>
    [Serializable]
    public class Bolted3ElementsTrussTTConnection : TimberTrussConnection
    {
        /// <summary>
        /// This method returns connecion name.
        /// </summary>
        /// <returns></returns>
        public override String GetConnectionMenuName()
        {
            return Strings.Bolted3ElementsTrussConnName;
        }

        /// <summary>
        /// This method sets image source.
        /// </summary>
        /// <param name="enabled">Enabled</param>
        public override void SetImage(bool enabled)
        {
            // The enabled flag picks between the normal logo and a separate disabled logo, both
            // stored in the same _connectionLogo field.
            if (enabled)
            {
                _connectionLogo = ImagesSources.Truss3TT;
            }
            else
            {
                _connectionLogo = ImagesSources.DisabledTruss3TT;
            }
        }

        /// <summary>
        /// This method provides calculation object.
        /// </summary>
        /// <returns></returns>
        protected override BaseCalculations CreateCalculationObject()
        {
            return new Bolted3ElementsTrussTTCalculations();
        }

        /// <summary>
        /// This method sets truss type property.
        /// </summary>
        public override void SetConnectionType()
        {
            TrussType = TrussTypesEnum.TIMBER_3ELEMENTS_TIMBER;
        }

        /// <summary>
        /// This method constructs controls that are
        /// representing connection GUI.
        /// </summary>
        protected override void ConstructControls()
        {
            // The base setup runs first. The four layout properties are assigned after it, so the
            // windows created here are the ones left in place when this method returns.
            base.ConstructControls();

            MainWindowLayout elementsWindow =
                new MainWindowLayout(new Bolted3ElementsTrussTTElementsLayoutContent());

            ElementsControl = elementsWindow;
            ForcesControl =
                new MainWindowLayout(new Bolted3ElementsTrussTTForcesLayoutContent());

            MainWindowLayout connectorWindow =
                new MainWindowLayout(new Bolted3ElementsTrussTTConnectorsLayoutContent());

            ConnectorsControl = connectorWindow;

            VerificationControl =
                new MainWindowLayout(new Bolted3ElementsTrussTTVerificationLayoutContent());
        }

        /// <summary>
        /// This method provides data model.
        /// </summary>
        /// <returns></returns>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData cd = null;

            // For any other norm cd stays null, so callers receive null instead of a data object.
            if (ConnectionNorm == Norm.EC5_2004) {
                cd = new BoltedTrussTTData(this);
            }

            return cd;
        }

        /// <summary>
        /// This method binds fields from business object with block controls.
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            // Adds no bindings of its own and only runs the base binding.
            base.BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// This method generates reports (HTML file)
        /// as a short or long version.
        /// </summary>
        /// <param name="shortVersion">True if short version is needed</param>
        /// <param name="applicationTemporaryFolder">Application temporary folder</param>
        /// <param name="languageCode">Language code</param>
        /// <returns></returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, 
            string languageCode)
        {
            string reportFileName;

            if (shortVersion)
            {
                reportFileName = Strings.Truss3ElementsWebReportNameShort;
            }else {
                reportFileName = Strings.Truss3ElementsWebReportName;
            }
            
            // The resource name is a format string, and languageCode fills its placeholder. Each
            // language therefore needs its own embedded template for both the short and the long
            // version.
            reportFileName = String.Format(reportFileName, languageCode);

            // If the template is not found, this empty string is returned after ReportFileMissing
            // has been called.
            string generatedReport = String.Empty;

            // The template is looked up among the resources of the assembly running this code. The
            // using block disposes the stream once parsing has finished.
            using (Stream reportStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), reportFileName))
            {
                if (reportStream != null)
                {
                    Bolted3ElementsTrussParser parser
                        = new Bolted3ElementsTrussParser(Data, reportStream, applicationTemporaryFolder);
                                    
                    // The same shortVersion and languageCode are passed on, so the parser
                    // processes the template in the form that was selected above.
                    generatedReport = parser.ProcessReport(shortVersion, languageCode);                    
                }else {
                    BaseConnectionModule.Utils.ReportFileMissing(reportFileName);
                }
            }

            return generatedReport;
        }

        /// <summary>
        /// This method provides element analythic dialog window.
        /// </summary>
        /// <returns></returns>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built only on the first call. Later calls return the same instance,
            // keeping the flags and logic set here.
            if (noteViewer == null)
            {
                Angle3JoinViewer _noteViewer = new Angle3JoinViewer();

                _noteViewer.VisibleTables = false;
                _noteViewer.VisibleMenu = false;
                _noteViewer.DrawConnector = DrawConnectorEnum.DrawWithoutKnots;
                _noteViewer.VisibleMenu = false;
                _noteViewer.VisibleLoad = true;
                _noteViewer.VisibleDimensionAsSymbol = false;
                _noteViewer.VisibleDimensionForConnectors = true;
                _noteViewer.IsContinuousE3 = false;

                // The viewer logic is attached after the display flags are set. The viewer is
                // stored in noteViewer only once it is fully configured.
                _noteViewer.ViewerLogic = new ViewerLogicAngle3Bar(_noteViewer);

                noteViewer = _noteViewer;
            }

            return noteViewer;
        }

        /// <summary>
        /// This method provides report image names.
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image name; every other report uses the large one.
            if (!_isShort) {
                _imageName = Strings.Bolted3ElementsTrussReportImageLarge;
            }else {
                _imageName = Strings.Bolted3ElementsTrussReportImageSmall;
            }
        }
    }
}
