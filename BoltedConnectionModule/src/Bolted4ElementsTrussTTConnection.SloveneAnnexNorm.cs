/*
 * Defines a bolted timber-to-timber truss connection that fills in the hooks of its base truss
 * connection class. It supplies the menu name, the enabled or disabled logo, the truss type and
 * four layout controls. It builds a data object only for the Slovene national annex norm and
 * always creates the same calculation object. Web reports load an embedded template chosen by
 * length and language and hand it to a parser. The report viewer is built once and then reused.
 */
using System;
using System.IO;
using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Report;
using DALite.Connection.Language;
using BoltedConnectionModule.BusinessObjects.Calculations;
using System.Reflection;
using BIMCommonUtils;
using BoltedConnectionModule.Controls.Viewers;
using System.Windows;
using BoltedConnectionModule.Controls.Viewers.Logic;
using TrussConnectionModule.Enums;


namespace BoltedConnectionModule
{
    [Serializable]

    public class Bolted4ElementsTrussTTConnection : TrussConnectionModule.TimberTrussConnection
    {
        public override string GetConnectionMenuName()
        {
            // The resource string is stored in the property as well as returned, so later reads of
            // ConnectionMenuName match what the menu showed.
            ConnectionMenuName = Resources.Strings.Bolted4ElementsTrussConnName;

            return ConnectionMenuName;
        }

        public override void SetImage(bool enabled)
        {
            // The enabled flag picks between two image sources; there is no third state.
            if(enabled)
                this._connectionLogo = BoltedConnectionModule.Resources.ImagesSources.Truss4TT;
            else
                this._connectionLogo = BoltedConnectionModule.Resources.ImagesSources.DisabledTruss4TT;
        }

        public override void SetConnectionType()
        {
            // This fixed enum value is what the shared truss code sees as this connection's type.
            TrussType = TrussTypesEnum.TensileElement2E_Bolts4;
        }

        protected override void ConstructControls()
        {
            #region User Controls

            // The base setup runs first, so the four controls assigned below are the ones left in
            // place.
            base.ConstructControls();

            this.ElementsControl = new BaseConnectionModule.CommonControls.BaseLayouts.MainWindowLayout(new Bolted4ElementsTrussTTElementsLayoutContent());
            this.ForcesControl = new BaseConnectionModule.CommonControls.BaseLayouts.MainWindowLayout(new Bolted4ElementsTrussTTForcesLayoutContent());
            this.ConnectorsControl = new BaseConnectionModule.CommonControls.BaseLayouts.MainWindowLayout(new Bolted4ElementsTrussTTConnectorsLayoutContent());

            this.VerificationControl = new BaseConnectionModule.CommonControls.BaseLayouts.MainWindowLayout(new Bolted4ElementsTrussTTVerificationLayoutContent());

            #endregion
        }

        /// <summary>
        /// Only the Slovene annex norm is matched; any other norm falls through and null is
        /// returned.
        /// </summary>
        protected override BaseConnectionModule.BusinessObjects.ConnectionData CreateDataObject()
        {
            ConnectionData bTTensD = null;

            switch (this.ConnectionNorm)
            {
                case Norm.L_2_EN_1995_1_1_mm_2004_NA_slo_2006:
                    bTTensD = new BoltedTrussTTData(this);
                    break;
            }

            return bTTensD;
        }

        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string reportURI;
            if (shortVersion)
                reportURI = Resources.Strings.Truss4ElementsWebReportNameShort;
            else
                reportURI = Resources.Strings.Truss4ElementsWebReportName;

            // The language code fills any format placeholder in the resource name, so one name
            // entry serves every language.
            reportURI = String.Format(reportURI, languageCode);

            string result = String.Empty;
            using (Stream stream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportURI))
            {
                // When the resource stream cannot be found, the missing file is reported and the
                // method returns the empty string set above.
                if (stream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(reportURI);
                }
                else
                {
                    // The parser reads the stream inside the using block, because the stream is
                    // disposed as soon as the block ends.
                    Bolted4ElementsTrussParser parser = new Bolted4ElementsTrussParser((BaseConnectionModule.BusinessObjects.ConnectionData)this.Data, stream, applicationTemporaryFolder);
                    result = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            return result;
        }

        protected override BaseConnectionModule.BusinessObjects.Calculations.BaseCalculations CreateCalculationObject()
        {
            return new Bolted4ElementsTrussTTCalculations();
        }

        public override System.Windows.FrameworkElement GetReportViewer()
        {
            // The viewer is created on the first call and cached in noteViewer, so later calls
            // return the same instance with its settings.
            if (noteViewer == null)
            {
                Angle4JoinViewer viewer = new Angle4JoinViewer();
                viewer.VisibleTables = false;

                viewer.VisibleMenu = false;

                viewer.DrawConnector = DrawConnectorEnum.Bolts;

                viewer.VisibleMenu = false;

                viewer.VisibleLoad = true;

                viewer.VisibleDimensionAsSymbol = false;

                // The logic object takes the viewer itself, which ties the two together.
                viewer.ViewerLogic = new ViewerLogicAngle4Bar(viewer);

                noteViewer = viewer;
            }



            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // The _isShort flag picks the small or the large report image name and stores it in
            // _imageName.
            if (_isShort)
            {
                _imageName = Resources.Strings.Bolted4ElementsTrussReportImageSmall;
            }
            else
            {
                _imageName = Resources.Strings.Bolted4ElementsTrussReportImageLarge;
            }
        }
    }
}
