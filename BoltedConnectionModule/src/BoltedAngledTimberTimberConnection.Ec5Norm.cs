/*
 * Adapts the shared angled timber-to-timber connection to bolts by overriding its factory and
 * presentation hooks. The base class calls these overrides to build the four input layouts, the
 * norm-specific data object and the calculation object. It also supplies the menu name, enabled or
 * disabled logo, web report text and report viewer. The viewer instance is cached in a field, so
 * every report reuses the one that was configured first.
 */
using System;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using Strings = BoltedConnectionModule.Resources.Strings;
using AngledTypeEnum = AngledTimberTimberConnectionModule.Enums.AngledTypeEnum;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;
using Utils = BaseConnectionModule.Utils;
using AngledConnection = AngledTimberTimberConnectionModule.AngledConnection;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedAngledTimberTimberConnection : AngledConnection
    {
        
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedAngledTTName;            
        }
        
        /// <summary>
        /// Only assigns the logo field, so the new image appears wherever the base class reads that
        /// field.
        /// </summary>
        public override void SetImage(bool enabled)
        {
          
            if (enabled)
                _connectionLogo = ImagesSources.AngledTT;
            else
                _connectionLogo = ImagesSources.DisabledAngledTT;

        }
        
        protected override void ConstructControls()
        {
            // The base runs first so these four bolted layouts replace whatever controls it
            // created.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new BoltedAngledTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new BoltedAngledTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedAngledTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new BoltedAngledTTVerificationLayoutContent());
        }
         
        protected override ConnectionData CreateDataObject()
        {

            ConnectionData dataObject = null;
            // Only Ec5 has a bolted data class; any other norm leaves the result null.
            switch (ConnectionNorm)
            {
                case Norm.Ec5: dataObject = new BoltedAngledTimberTimberData(this); break;
                default: break;

            }
            
            return dataObject;
            
        }

        
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            var ReportfileName = shortVersion ? Strings.AngledTTWebReportNameShort : Strings.AngledTTWebReportName;
            // The language code is substituted into the resource name pattern through
            // string.Format, so each language maps to its own embedded report file.
            ReportfileName = string.Format(ReportfileName, languageCode);            
            var summaryReport = string.Empty;            
            var ReportStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), ReportfileName);
            try
            {
                // A missing resource is reported through the shared handler and the method returns
                // an empty string rather than throwing.
                if (ReportStream == null)
                {
                    Utils.ReportFileMissing(ReportfileName);
                }
                else
                {
                  // The parser reads the template stream and fills it from the current connection
                  // data.
                  var  parser = new AngledTimberTimberWebParser(Data, ReportStream, applicationTemporaryFolder);
                    summaryReport = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The stream is disposed even if parsing throws, because it is opened outside the
                // try block.
                if (ReportStream != null)
                    ReportStream.Dispose();
            }
           

            return summaryReport;
        }
        
        protected override BaseCalculations CreateCalculationObject()
        { 
            return new BoldedAngledTTCalculations();
        }
        
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built once and reused, so settings changed on it later persist across
            // reports.
            if (noteViewer != null)
            {
                return noteViewer;
            }

            var viewer = new Angle2JoinViewer();

            // Tables and menu are hidden while loads and connector dimensions are shown, which
            // suits a static report image.
            viewer.VisibleTables = false;
            viewer.VisibleMenu = false;
            viewer.VisibleLoad = true;

            viewer.VisibleDimensionAsSymbol = false;
            viewer.VisibleDimensionForConnectors = true;

            viewer.DrawConnector = DrawConnectorEnum.LeftSideConnection;
          
            // The logic object takes the viewer itself, so it must be created after the viewer.
            viewer.ViewerLogic = new ViewerLogicAngle2Bar(viewer);

            noteViewer = viewer;
            
            return noteViewer;
        }

       
        /// <summary>
        /// The name is stored in a field rather than returned, so callers read it after this call.
        /// The short flag picks the small image.
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            if (_isShort)
                _imageName = Strings.BoltedAngledTTReportImageSmall;
            else
                _imageName = Strings.BoltedAngledTTReportImageLarge;
        }

    }

}
