/*
 * Supplies a serializable three-element timber-to-timber bolted truss connection to the
 * TimberTrussConnection base: menu name, logo, truss type, calculation object, data object and the
 * four input layouts. The data object depends on ConnectionNorm and is built only for the EC norm.
 * GenerateWebReport loads a language-specific embedded report template and hands it, together with
 * Data and a temporary folder for images, to a parser that returns the HTML. GetReportViewer
 * builds one configured viewer on first call and reuses it afterwards, and
 * GetReportViewerImageName picks a small or large image name from the _isShort flag.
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
using BoltedConnectionModule.Controls.Truss.TimberTimber.Layouts.ThreeElementsTruss;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using TrussConnectionModule;
using TrussConnectionModule.Enums;

namespace BoltedConnectionModule
{
    [System.Serializable]
    public class Bolted3ElementsTrussTTConnection : TimberTrussConnection
	{
        /// <summary>
        /// Method for getting menu name.
        /// </summary>
        public override string GetConnectionMenuName()
        {
            return Strings.Bolted3ElementsTrussConnName;
        }

        /// <summary>
        /// Method for setting image.
        /// </summary>
        /// <param name="enabled">If connection is checked.</param>
        public override void SetImage(bool enabled)
        {
            // The enabled flag picks the normal logo, and a cleared flag picks the disabled
            // variant.
            if (enabled)
            {
                _connectionLogo = ImagesSources.Truss3TT;                
            }
            else
            {
                _connectionLogo = ImagesSources.DisabledTruss3TT;
            }
        }

        protected override BaseCalculations CreateCalculationObject()
        {
            // A new calculations instance is returned on every call, so no calculation state is
            // shared between calls.
            return new Bolted3ElementsTrussTTCalculations();
        }

        /// <summary>
        /// Method for setting type of Truss.
        /// </summary>
        public override void SetConnectionType()
        {
            TrussType = TrussTypesEnum.Truss_3_T_T;
        }

        /// <summary>
        /// Method for constructing controls.
        /// </summary>
        protected override void ConstructControls()
        {
            // The base setup runs before the four tab controls are assigned, and each control
            // wraps its own layout content in a MainWindowLayout.
            base.ConstructControls();

            ElementsControl = new MainWindowLayout(new Bolted3ElementsTrussTTElementsLayoutContent());                
            ForcesControl = new MainWindowLayout(new Bolted3ElementsTrussTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new Bolted3ElementsTrussTTConnectorsLayoutContent());                
            VerificationControl = new MainWindowLayout(new Bolted3ElementsTrussTTVerificationLayoutContent());                
        }

        protected override ConnectionData CreateDataObject()
        {
            // Stays null unless the norm is EC, so VB and any other norm value return null.
            ConnectionData data = null;

            switch (ConnectionNorm)
            {
                case Norm.EC:
                    data = new BoltedTrussTTData(this);
                    break;
                case Norm.VB:
                    break;
            }

            return data;
        }

        public override void BindBusinessObjectsWithLayout()
        {
            // Only delegates, and adds no binding of its own.
            base.BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// Method for generating web report of connection.
        /// </summary>
        /// <param name="shortVersion">Returns short version of report.</param>
        /// <param name="applicationTemporaryFolder">Folder for storing images.</param>
		/// <param name="languageCode">Code of language (sk-SK,en-US)</param>
        /// <returns>Report in HTML.</returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            // The selected name is a format pattern whose placeholder is filled with languageCode
            // on the next step, so each language resolves to its own embedded template.
            string pathToReport = shortVersion ? Strings.Truss3ElementsWebReportNameShort : Strings.Truss3ElementsWebReportName;

            string generateReport = string.Empty;

            pathToReport = string.Format(pathToReport, languageCode);

            // The lookup may return null when no resource matches the formatted name, and that
            // case is handled below.
            Stream reportStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), pathToReport);

            try
            {
                if (reportStream == null)
                {
                    // With no template, the missing file is reported and the method returns an
                    // empty string.
                    BaseConnectionModule.Utils.ReportFileMissing(pathToReport);
                }
                else
                {
                   Bolted3ElementsTrussParser reportParser = new Bolted3ElementsTrussParser(Data, reportStream, applicationTemporaryFolder);
                   // The parser reads the template stream, so it must finish before the finally
                   // block disposes that stream.
                   generateReport = reportParser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // Disposal runs even if parsing throws, and the null-conditional covers the
                // missing-resource case.
                reportStream?.Dispose();
            }
            return generateReport;
        }

        /// <summary>
        /// Method for getting report viewer.
        /// </summary>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is created once and cached in noteViewer, so settings made here apply
            // only on the first call.
            if (noteViewer == null)
            {
                Angle3JoinViewer viewer = new Angle3JoinViewer();
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.DrawConnector = DrawConnectorEnum.DrawConnectorMode_Er1;
                viewer.VisibleLoad = true;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.IsContinuousE3 = false;
                // The logic object receives the viewer it drives and is attached before the viewer
                // is cached.
                viewer.ViewerLogic = new ViewerLogicAngle3Bar(viewer);

                noteViewer = viewer;
            }

            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // The short report uses the small image name, and the full report uses the large one.
            if (_isShort)
            {
                _imageName = Strings.Bolted3ElementsTrussReportImageSmall;
            }
            else
            {
                _imageName = Strings.Bolted3ElementsTrussReportImageLarge;
            }
        }
    }
}
