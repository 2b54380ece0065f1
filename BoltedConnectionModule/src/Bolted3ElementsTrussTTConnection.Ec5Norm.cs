/*
 * Defines a three-element bolted timber-to-timber truss connection with a hanger, built on the Ec5
 * norm, by overriding the hooks of the truss connection base. It supplies the menu name, the logo,
 * the truss type tag, the calculation and data objects, four layout tabs and the report pieces. A
 * report is made from an embedded HTML template, picked by length and language, that a parser
 * fills with the connection data. The report viewer is built once and then reused. The data object
 * depends on ConnectionNorm as it stands when CreateDataObject is called.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using BIMCommonUtils;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using TrussConnectionModule;
using TrussConnectionModule.Enums;
using System.Runtime.CompilerServices;
namespace BoltedConnectionModule
{
    [Serializable]
    public class Bolted3ElementsTrussTTConnection : TimberTrussConnection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetConnectionMenuName()
        {
            return Resources.Strings.Bolted3ElementsTrussConnName;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetImage(bool enabled) {
			if (enabled) {
			
			// Only the _connectionLogo field is set here, with either the enabled or the disabled
			// truss image.
			_connectionLogo = ((ImageSource)(Resources.ImagesSources.Truss3TT));
				}
			else {
			_connectionLogo = ((ImageSource)(Resources.ImagesSources.DisabledTruss3TT));
				}
		}
		
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override BaseCalculations CreateCalculationObject()
        {
            return new Bolted3ElementsTrussTTCalculations();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetConnectionType()
        {
            TrussType = TrussTypesEnum.ThreeElementsTrussWithHangerBoltedTimberToTimber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConstructControls()
        {
            // The base call runs first, so the four tab assignments below win over anything it
            // sets on these properties.
            base.ConstructControls();

            ElementsControl = new MainWindowLayout(new Bolted3ElementsTrussTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new Bolted3ElementsTrussTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new Bolted3ElementsTrussTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new Bolted3ElementsTrussTTVerificationLayoutContent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data = null;

            Norm actualNorm = ConnectionNorm;

            // Only Ec5 yields a data object; for any other norm the method returns null.
            if (actualNorm == Norm.Ec5)
            {
                data = new BoltedTrussTTData(this);
            }

            return data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            // The full or short template name is picked first. String.Format then fills any {0}
            // placeholder with languageCode, so the language selects the embedded resource.
            var resourceFileName = !shortVersion ? Resources.Strings.Truss3ElementsWebReportName : Resources.Strings.Truss3ElementsWebReportNameShort;
            resourceFileName = String.Format(resourceFileName, languageCode);

            var html = String.Empty;

            using (var reportHtmlStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), resourceFileName))
            {
                // When the resource is missing, the gap is reported and an empty string is
                // returned, not an exception.
                if (reportHtmlStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(resourceFileName);

                    return html;
                }

                // Parsing happens inside the using block because ProcessReport reads the stream,
                // which is disposed once the block ends.
                var parser = new Bolted3ElementsTrussParser((ConnectionData)Data, reportHtmlStream, applicationTemporaryFolder);

                html = parser.ProcessReport(shortVersion, languageCode);
            }

            return html;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is created lazily and cached in noteViewer, so later calls return the
            // same instance with the settings from the first call.
            if (noteViewer == null)
            {
                var tmpView = new Angle3JoinViewer()
                {
                    VisibleTables = false,
                    VisibleMenu = false,
                    DrawConnector = DrawConnectorEnum.WithLoads,
                    VisibleLoad = true,
                    VisibleDimensionAsSymbol = false,
                    VisibleDimensionForConnectors = true,
                    IsContinuousE3 = false,
                };
                // The logic is attached after construction because its constructor takes the
                // viewer itself.
                tmpView.ViewerLogic = new ViewerLogicAngle3Bar(tmpView);

                noteViewer = tmpView;
            }

            return noteViewer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GetReportViewerImageName()
        {
            // _isShort picks the small or large image name, and the result is stored in _imageName
            // rather than returned.
            if (_isShort)
            {
                _imageName = Resources.Strings.Bolted3ElementsTrussReportImageSmall;
            }
            else
            {
                _imageName = Resources.Strings.Bolted3ElementsTrussReportImageLarge;
            }
        }
    }
}
