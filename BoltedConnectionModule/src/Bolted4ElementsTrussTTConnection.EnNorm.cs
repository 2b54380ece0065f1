/*
 * Defines a bolted timber truss connection of four elements for the EN norm by supplying its
 * specific parts to the TimberTrussConnection base. The menu name, logo, truss type and
 * description come from string and image resources. The overrides create the four layout controls,
 * the BoltedTrussTTData object and the calculations object that the base then works with. Reports
 * draw on the current Data: the web report loads an embedded template chosen by length and
 * language and hands it to a parser, while the report viewer is built once and then reused.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.Sections;
using BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls;
using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.Report;
using DALite.Services.Implementation;
using DALite.Services.Interface;
using TrussConnectionModule;
using TrussConnectionModule.Enums;

namespace BoltedConnectionModule
{
    [Serializable]
    public class Bolted4ElementsTrussTTConnection : TimberTrussConnection
    {
        #region Base

        /// <summary>
        /// Return connection menu name.
        /// </summary>
        /// <returns>Connection menu name.</returns>
        public override string GetConnectionMenuName()
        {
            return Strings.Bolted4ElementsTrussConnName;
        }

        /// <summary>
        /// Set connection image.
        /// </summary>
        /// <param name="enabled">Modul is enabled.</param>
        public override void SetImage(bool enabled)
        {
            // The enabled flag only chooses between the normal and the disabled logo; both go into
            // the same _connectionLogo field.
            if (enabled)
                _connectionLogo = ImagesSources.Truss4TT;
            else
                _connectionLogo = ImagesSources.DisabledTruss4TT;
        }

        /// <summary>
        /// Set connection type, description and menu name.
        /// </summary>
        public override void SetConnectionType()
        {
            // Fixes the truss type to Bolted and sets the menu name and description shown for this
            // connection from resources.
            TrussType = TrussTypesEnum.Bolted;
            ConnectionMenuName = Strings.Bolted4ElementsTrussConnName;
            ConnectionDescription = Strings.Bolted4ElementsTrussConnDesc;
        }

        /// <summary>
        /// Constructs forces, elements, connector and verification controls.
        /// </summary>
        protected override void ConstructControls()
        {
            // Base setup runs first, so it happens before the four controls below are assigned.
            base.ConstructControls();
            // Each control wraps its own layout content in a MainWindowLayout.
            ElementsControl = new MainWindowLayout(new Bolted4ElementsTrussTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new Bolted4ElementsTrussTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new Bolted4ElementsTrussTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new Bolted4ElementsTrussTTVerificationLayoutContent());
        }

        /// <summary>
        /// Create connection data object.
        /// </summary>
        /// <returns>Connection data object.</returns>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data = null;
            // Only the EN norm gets a data object; for any other norm the method returns null.
            if (ConnectionNorm == Norm.EN)
            {
                data = new BoltedTrussTTData(this);
            }
            return data;
        }

        /// <summary>
        /// Bind all business objects with layout.
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            // Nothing is added here; binding is left entirely to the base implementation.
            base.BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// Generates web report based on last calculation.
        /// </summary>
        /// <param name="shortVersion">Short version.</param>
        /// <param name="applicationTemporaryFolder">Application temporary folder.</param>
        /// <param name="languageCode">Language code.</param>
        /// <returns>Returns HTML string with report.</returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string report;
            string result = string.Empty;
            // The short flag picks the short or full template name, which string.Format then fills
            // with the language code as its only argument, so a {0} placeholder becomes that code.
            report = (shortVersion) ? Strings.Truss4ElementsWebReportNameShort : Strings.Truss4ElementsWebReportName;
            report = string.Format(report, languageCode);
            using (Stream reportStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), report))
            {
                // A missing resource is reported through ReportFileMissing, and the method then
                // returns the empty string set above instead of throwing.
                if (reportStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(report);
                }
                else
                {
                    // The parser combines the current Data with the template stream, and the
                    // stream is disposed when the using block ends, after ProcessReport has
                    // finished.
                    Bolted4ElementsTrussParser reportParser = new Bolted4ElementsTrussParser(Data, reportStream, applicationTemporaryFolder);
                    result = reportParser.ProcessReport(shortVersion, languageCode);
                }
            }
            return result;
        }

        /// <summary>
        /// Creates specific calculations object.
        /// </summary>
        /// <returns>New calculations object.</returns>
        protected override BaseCalculations CreateCalculationObject()
        {
            // Each call returns a fresh calculations object.
            return new Bolted4ElementsTrussTTCalculations();
        }

        /// <summary>
        /// Return report viewer control.
        /// </summary>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is created on the first call and cached in noteViewer, so later calls
            // return the same instance and the settings below are applied only once.
            if (noteViewer != null)
                return noteViewer;

            Angle4JoinViewer viewer = new Angle4JoinViewer();
            // Tables, menu and symbolic dimensions are hidden and loads are shown, with connector
            // drawing limited to the connection, for the picture used in reports.
            viewer.VisibleTables = false;
            viewer.VisibleMenu = false;
            viewer.DrawConnector = DrawConnectorEnum.Connection;
            viewer.VisibleLoad = true;
            viewer.VisibleDimensionAsSymbol = false;
            // The logic object is constructed with the same viewer it is assigned to.
            viewer.ViewerLogic = new ViewerLogicAngle4Bar(viewer);
            noteViewer = viewer;
            return noteViewer;
        }

        /// <summary>
        /// Returns a name of an image in report viewer.
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // Despite its name this method returns nothing; it stores the small image name for
            // short reports and the large one otherwise in _imageName.
            if (_isShort)
                _imageName = Strings.Bolted4ElementsTrussReportImageSmall;
            else
                _imageName = Strings.Bolted4ElementsTrussReportImageLarge;
        }

        #endregion
    }
}
