/*
 * Defines a bolted timber-to-timber truss connection with four elements by overriding the hooks of
 * TimberTrussConnection. Those hooks cover its menu name, logo, truss type, the four editing
 * layouts, its data and calculation objects, and its report output. A data object is only created
 * under the Ec norm. The web report takes a full or short template name, fills in the language
 * code, loads that template as an embedded resource of this assembly and hands it, with the
 * connection data, to Bolted4ElementsTrussParser. The report viewer is built on first request and
 * then reused.
 */
namespace BoltedConnectionModule {
    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Calculations;
    using BaseConnectionModule.CommonControls.BaseLayouts;
    using BoltedConnectionModule.BusinessObjects;
    using BoltedConnectionModule.BusinessObjects.Calculations;
    using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts;
    using BoltedConnectionModule.Controls.Viewers;
    using BoltedConnectionModule.Controls.Viewers.Logic;
    using BoltedConnectionModule.Report;
    using BoltedConnectionModule.Resources;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using TrussConnectionModule;
    using TrussConnectionModule.Enums;
    
    
    [Serializable()]
    public class Bolted4ElementsTrussTTConnection : TimberTrussConnection {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetConnectionMenuName() {
            return Strings.Bolted4ElementsTrussConnName;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled) {
            // The enabled flag chooses between the normal and the disabled logo, and the result is
            // stored in _connectionLogo rather than returned.
            if (enabled) {
                this._connectionLogo = ImagesSources.Truss4TT;
            }
            else {
                this._connectionLogo = ImagesSources.DisabledTruss4TT;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetConnectionType() {
            this.TrussType = TrussTypesEnum.Truss2BarsXXX;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConstructControls() {
            base.ConstructControls();
            // These assignments run after the base call, so they take precedence over any value
            // the base gave these four control properties.
            this.ElementsControl = new MainWindowLayout(new Bolted4ElementsTrussTTElementsLayoutContent());
            this.ForcesControl = new MainWindowLayout(new Bolted4ElementsTrussTTForcesLayoutContent());
            this.ConnectorsControl = new MainWindowLayout(new Bolted4ElementsTrussTTConnectorsLayoutContent());
            this.VerificationControl = new MainWindowLayout(new Bolted4ElementsTrussTTVerificationLayoutContent());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ConnectionData CreateDataObject() {
            ConnectionData connectionData;
            connectionData = null;
            // Only the Ec norm has a data class here, so for any other norm the method returns
            // null and callers must cope with a missing data object.
            if ((this.ConnectionNorm == Norm.Ec)) {
                connectionData = new BoltedTrussTTData(this);
            }
            return connectionData;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BindBusinessObjectsWithLayout() {
            base.BindBusinessObjectsWithLayout();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode) {
            string defaultNameStream;
            string reportNameSpecificForLanguage;
            Stream manifestResourceStream;
            defaultNameStream = Strings.Truss4ElementsWebReportName;
            // The short flag swaps in the short template name before formatting, so both variants
            // are resolved per language in the same way.
            if (shortVersion) {
                defaultNameStream = Strings.Truss4ElementsWebReportNameShort;
            }
            // languageCode is substituted into the template name with string.Format, which gives a
            // separate resource name for each language.
            reportNameSpecificForLanguage = string.Format(defaultNameStream, languageCode);
            manifestResourceStream = ((Stream)(BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), reportNameSpecificForLanguage)));
            // When the resource is missing, the absence is reported and the method returns an
            // empty string instead of a report name.
            if ((manifestResourceStream == null)) {
                Utils.ReportFileMissing(reportNameSpecificForLanguage);
                reportNameSpecificForLanguage = string.Empty;
            }
            else {
                // The finally block disposes the resource stream even when the parser throws.
                try {
                    Bolted4ElementsTrussParser parser;
                    parser = new Bolted4ElementsTrussParser(this.Data, manifestResourceStream, applicationTemporaryFolder);
                    // The parser's result replaces the resource name as the value returned to the
                    // caller.
                    reportNameSpecificForLanguage = parser.ProcessReport(shortVersion, languageCode);
                }
                finally {
                    manifestResourceStream.Dispose();
                }
            }
            return reportNameSpecificForLanguage;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override BaseCalculations CreateCalculationObject() {
            return new Bolted4ElementsTrussTTCalculations();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Windows.FrameworkElement GetReportViewer() {
            Angle4JoinViewer view;
            // The viewer is built once and cached in noteViewer, and later calls return that same
            // instance with the settings applied below.
            if ((noteViewer == null)) {
                view = new Angle4JoinViewer();
                view.VisibleTables = false;
                view.VisibleMenu = false;
                view.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Both;
                view.VisibleLoad = true;
                view.VisibleDimensionAsSymbol = false;
                view.ViewerLogic = new ViewerLogicAngle4Bar(view);
                noteViewer = view;
            }
            return noteViewer;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GetReportViewerImageName() {
            // _isShort selects the small or the large report image name, and the choice is stored
            // in _imageName instead of being returned.
            if ((this._isShort == true)) {
                this._imageName = Strings.Bolted4ElementsTrussReportImageSmall;
            }
            else {
                this._imageName = Strings.Bolted4ElementsTrussReportImageLarge;
            }
        }
    }
}
