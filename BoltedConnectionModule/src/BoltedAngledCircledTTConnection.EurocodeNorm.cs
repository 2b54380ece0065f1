/*
 * Defines a serializable bolted angled-circled timber-to-timber connection that supplies its own
 * layouts, data, calculations, web report and viewer to the AngledCircledConnection base. The data
 * object is built only for Eurocode, the web report pairs that Data with an embedded template, and
 * the report viewer is built once and reused.
 */
using System;
using System.Reflection;
using AngledTimberTimberConnectionModule;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations.Angled;
using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts.Circled;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedAngledCircledTTConnection : AngledCircledConnection
    {
        public override string GetConnectionMenuName ()
        {
            return Strings.BoltedAngledCircledTTConnName;
        }

        /// <summary>
        /// Stores the enabled or greyed-out logo in _connectionLogo instead of returning it.
        /// </summary>
        public override void SetImage (bool enabled)
        {
            _connectionLogo =
                enabled ? ImagesSources.AngledCircledTT : ImagesSources.DisabledAngledCircledTT;
        }

        protected override void ConstructControls ()
        {
            // The base setup runs first, and the four layouts below are assigned after it.
            base.ConstructControls ();

            ElementsControl = new MainWindowLayout (new BoltedAngledCircledTTElementsLayoutContent ());
            ForcesControl = new MainWindowLayout (new BoltedAngledCircledTTForcesLayoutContent ());
            ConnectorsControl = new MainWindowLayout (new BoltedAngledCircledTTConnectorsLayoutContent ());
            VerificationControl = new MainWindowLayout (new BoltedAngledCircledTTVerificationLayoutContent ());
        }

        protected override ConnectionData CreateDataObject ()
        {
            ConnectionData dataObject = null;

            Norm norm = ConnectionNorm;
            // Only EUROCODE builds a data object. Every other norm leaves dataObject null, so
            // callers get null.
            if (norm == Norm.EUROCODE)
            {
                dataObject = new BoltedAngledTimberTimberData(this);
            }
            return dataObject;
        }

        public override string GenerateWebReport (bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportName = shortVersion ? Strings.AngledCircledTTWebReportNameShort : Strings.AngledCircledTTWebReportName;
            // The resource string is a format pattern, and languageCode fills its placeholder to
            // select the template for that language.
            reportName = string.Format(reportName, languageCode);

            // Stays empty when the template is missing, so callers get an empty path instead of an
            // exception.
            string reportFilePath = string.Empty;
            System.IO.Stream reportStream =
                BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportName);
            try
            {
                //Cuando no hay stream no generamos informe
                if (reportStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(reportName);
                }
                else
                {
                    var webReportGenerator = new AngledCircledTimberTimberWebParser(Data, reportStream, applicationTemporaryFolder);
                    // The parser reads the template stream together with Data and writes its
                    // output under applicationTemporaryFolder. The returned path becomes this
                    // method's result.
                    reportFilePath = webReportGenerator.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The finally block disposes the stream whether parsing succeeds or throws. It is
                // null-checked because a missing resource yields no stream.
                if (reportStream != null)
                    reportStream.Dispose();
            }

            return reportFilePath;
        }

        protected override BaseCalculations CreateCalculationObject ()
        {
            return new BoltedAngledCircledTTCalculations ();
        }

        public override System.Windows.FrameworkElement GetReportViewer ()
        {
            // The viewer is built lazily on the first call, and later calls return the cached
            // instance. The settings below therefore apply only once.
            if (noteViewer == null)
            {
                var viewer = new AngleCircled2JoinViewer();

                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleLoad = true;
                
                viewer.IsContinuousE2 = false;

                viewer.DrawConnector = DrawConnectorEnum.Draw;

                // The logic object receives the viewer it drives, which links the two.
                viewer.ViewerLogic = new ViewerLogicAngleCircled2Bar(viewer);

                noteViewer = viewer;
            }
            return noteViewer;
        }

        protected override void GetReportViewerImageName ()
        {
            // _isShort decides between the small and large image name, which is stored in
            // _imageName rather than returned.
            if (_isShort)
                _imageName = Strings.BoltedAngledCircledTTReportImageSmall;
            else
                _imageName = Strings.BoltedAngledCircledTTReportImageLarge;
        }
    }
}
