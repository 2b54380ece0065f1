/*
 * Defines a serializable four-element timber-timber truss connection that plugs into the base
 * connection framework by overriding its hooks: the menu name and logo, the truss type, the four
 * layout screens, the data and calculation objects, the web report and the report viewer. A data
 * object is created only under the Eurocode national annex norm. The web report is built by
 * formatting a resource name with the language code, loading that embedded resource from this
 * assembly, and handing the stream and the connection data to a parser. The report viewer is built
 * once and then cached in a field.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using TrussConnectionModule;
using TrussConnectionModule.Enums;

namespace BoltedConnectionModule
{
    [Serializable]
    public class Bolted4ElementsTrussTTConnection : TimberTrussConnection
    {
        public override string GetConnectionMenuName()
        {
            return Strings.Bolted4ElementsTrussConnName;
        }

        /// <summary>
        /// Only the logo field is set; nothing is returned, so callers read the logo afterwards.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = ImagesSources.Truss4TT;
            }
            else
            {
                _connectionLogo = ImagesSources.DisabledTruss4TT;
            }
        }

        public override void SetConnectionType()
        {
            TrussType = TrussTypesEnum.TimberTimber;
        }

        protected override void ConstructControls()
        {
            // The base setup runs first, so the name, description and four layouts assigned below
            // overwrite anything it set for them.
            base.ConstructControls();

            ConnectionMenuName = Strings.Bolted4ElementsTrussConnName;
            ConnectionDescription = Strings.Bolted4ElementsTrussConnDesc;

            ElementsControl = new MainWindowLayout(new Bolted4ElementsTrussTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new Bolted4ElementsTrussTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new Bolted4ElementsTrussTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new Bolted4ElementsTrussTTVerificationLayoutContent());
        }

        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data = null;

            // Under any other norm the method returns null, so no data object exists for that
            // connection.
            if (ConnectionNorm == Norm.EurocodeNationalAnnex)
            {
                data = new BoltedTrussTTData(this);
            }

            return data;
        }

        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            // The chosen resource name is used as a format string; with language code "en", any
            // {0} placeholder in it becomes "en" before the lookup.
            string reportName = shortVersion ? Strings.Truss4ElementsWebReportNameShort : Strings.Truss4ElementsWebReportName;
            string content = String.Empty;

            reportName = string.Format(reportName, languageCode);

            using (Stream reportStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportName))
            {
                // If the resource is missing, it is passed to ReportFileMissing and content stays
                // empty.
                if (reportStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(reportName);
                }
                else
                {
                    // Parsing happens inside the using block, so the stream is still open while
                    // ProcessReport reads it.
                    var webReport = new Bolted4ElementsTrussParser((ConnectionData)Data, reportStream, applicationTemporaryFolder);
                    content = webReport.ProcessReport(shortVersion, languageCode);
                }
            }

            return content;
        }

        protected override BaseCalculations CreateCalculationObject()
        {
            return new Bolted4ElementsTrussTTCalculations();
        }

        public override FrameworkElement GetReportViewer()
        {
            // Later calls return the cached instance, so the settings below are applied only when
            // it is first built.
            if (noteViewer == null)
            {
                var viewer = new Angle4JoinViewer();

                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.DrawConnector = DrawConnectorEnum.NONE;
                viewer.VisibleMenu = false;
                viewer.VisibleLoad = true;
                viewer.VisibleDimensionAsSymbol = false;

                // The viewer logic is attached after the display flags are set, and the viewer is
                // cached only once it is fully configured.
                viewer.ViewerLogic = new ViewerLogicAngle4Bar(viewer);
                noteViewer = viewer;
            }

            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // The method sets _imageName rather than returning it, choosing the small image for
            // the short report and the large one otherwise.
            if (_isShort == true)
            {
                _imageName = Strings.Bolted4ElementsTrussReportImageSmall;
            }
            else
            {
                _imageName = Strings.Bolted4ElementsTrussReportImageLarge;
            }
        }
    }
}
