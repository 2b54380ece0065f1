/*
 * Describes a bolted, angled, circled timber-to-timber connection. It supplies its menu name and
 * logo, and builds four layout controls for elements, connectors, verification and forces. It
 * creates a data object only under the Eurocode8 norm, and uses the calculation class specific to
 * this connection. It renders a web report by loading an embedded template, named by version and
 * language, and passing it to a dedicated parser. It builds a report viewer once and reuses it,
 * and picks the report image name from the `_isShort` flag.
 */
using System;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations.Angled;
using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts.Circled;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using System.Windows;
using AngledTimberTimberConnectionModule;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedAngledCircledTTConnection : AngledCircledConnection
    {
        public override string GetConnectionMenuName()
        {
            return Resources.Strings.BoltedAngledCircledTTConnName;
        }

        public override void SetImage(bool enabled)
        {
            _connectionLogo = enabled ? Resources.ImagesSources.AngledCircledTT : Resources.ImagesSources.DisabledAngledCircledTT;
        }

        protected override void ConstructControls()
        {
            // The base construction runs first, so these four assignments are made after whatever
            // it sets up.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new BoltedAngledCircledTTElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedAngledCircledTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new BoltedAngledCircledTTVerificationLayoutContent());
            ForcesControl = new MainWindowLayout(new BoltedAngledCircledTTForcesLayoutContent());
        }

        protected override ConnectionData CreateDataObject()
        {
            ConnectionData dataObject = null;
            // Under any norm other than Eurocode8 no data object is created, and null is returned
            // to the caller.
            if (ConnectionNorm == Norm.Eurocode8)
            {
                dataObject = new BoltedAngledTimberTimberData(this);
            }
            return dataObject;
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string pathCombine = Resources.Strings.AngledCircledTTWebReportName;
            if (shortVersion)
            {
                pathCombine = Resources.Strings.AngledCircledTTWebReportNameShort;
            }
            // The chosen resource name is used as a format pattern, with the language code as its
            // single argument, to give the final resource path.
            pathCombine = string.Format(pathCombine, languageCode);

            System.IO.Stream pathWebReportTemplateStream = BIMCommonUtils.Utils.GetResourceStream(System.Reflection.Assembly.GetExecutingAssembly(), pathCombine);
            // If the template resource cannot be found, the missing file is reported and an empty
            // string is returned without building a parser.
            if (pathWebReportTemplateStream == null)
            {
                BaseConnectionModule.Utils.ReportFileMissing(pathCombine);
                return string.Empty;
            }

            CommonConnectionWebParser webParser = null;
            string result;

            // The try/finally disposes the template stream even if the parser constructor or
            // ProcessReport throws. Any such exception still propagates to the caller.
            try
            {
                webParser = new AngledCircledTimberTimberWebParser(Data, pathWebReportTemplateStream, applicationTemporaryFolder);
                result = webParser.ProcessReport(shortVersion, languageCode);
            }
            finally
            {
                if (pathWebReportTemplateStream != null)
                {
                    pathWebReportTemplateStream.Dispose();
                }
            }

            return result;
        }

        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoltedAngledCircledTTCalculations();
        }

        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built on the first call only and cached in `noteViewer`, so later
            // calls return the same instance.
            if (noteViewer == null)
            {
                var viewer = new AngleCircled2JoinViewer
                {
                    VisibleTables = false,
                    VisibleMenu = false,
                    VisibleDimensionAsSymbol = false,
                    VisibleLoad = true,
                    IsContinuousE2 = false,
                };
                viewer.VisibleMenu = false;
                viewer.DrawConnector = DrawConnectorEnum.DoubleMulti;
                // The viewer logic receives the viewer itself and is attached before the viewer is
                // cached.
                viewer.ViewerLogic = new ViewerLogicAngleCircled2Bar(viewer);
                noteViewer = viewer;
            }
            return noteViewer;

        }

        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image name and the full report uses the large one.
            if (_isShort)
            {
                _imageName = Resources.Strings.BoltedAngledCircledTTReportImageSmall;
            }
            else
            {
                _imageName = Resources.Strings.BoltedAngledCircledTTReportImageLarge;
            }
        }
    }
}
