/*
 * Defines the bolted angled circled timber-to-timber connection as a serializable subclass of the
 * angled circled connection, filling in its overrides. They supply the menu name and logo, the
 * four layout controls, the data and calculation objects, an HTML report built from an embedded
 * template, and a report viewer that is created once and then reused.
 */
using System;
using System.IO;
using System.Reflection;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BIMCommonUtils;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedAngledCircledTTConnection : AngledTimberTimberConnectionModule.AngledCircledConnection
    {
        public override string GetConnectionMenuName()
        {
            return Resources.Strings.BoltedAngledCircledTTConnName;
        }

        /// <summary>
        /// Stores the enabled or disabled logo in the shared _connectionLogo field, so the most
        /// recent call decides which image is shown.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = Resources.ImagesSources.AngledCircledTT;
            }
            else
            {
                _connectionLogo = Resources.ImagesSources.DisabledAngledCircledTT;
            }
        }

        /// <summary>
        /// The base construction runs first, so these four layout assignments come after it and
        /// replace any values it gives the same properties.
        /// </summary>
        protected override void ConstructControls()
        {
            base.ConstructControls();
            ElementsControl =
                new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.Circled.BoltedAngledCircledTTElementsLayoutContent());
            ForcesControl =
                new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.Circled.BoltedAngledCircledTTForcesLayoutContent());
            ConnectorsControl =
                new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.Circled.BoltedAngledCircledTTConnectorsLayoutContent());
            VerificationControl =
                new MainWindowLayout(new Controls.Angled.TimberTimber.Layouts.Circled.BoltedAngledCircledTTVerificationLayoutContent());
        }

        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data;
            // Only Norm1 has a data type here; for any other norm this returns null.
            switch (ConnectionNorm)
            {
                case Norm.Norm1:
                    data = new BusinessObjects.BoltedAngledTimberTimberData(this);
                    break;
                default:
                    data = null;
                    break;
            }
            return data;
        }

        /// <summary>
        /// The full or short template name is chosen first and then formatted with languageCode, so
        /// each language resolves to its own embedded resource.
        /// </summary>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string resName = Resources.Strings.AngledCircledTTWebReportName;
            if (shortVersion)
            {
                resName = Resources.Strings.AngledCircledTTWebReportNameShort;
            }
            resName = string.Format(resName, languageCode);

            string report = string.Empty;
            // The resource is looked up in this assembly and the stream is disposed after parsing;
            // if it is missing, the missing file is reported and an empty string is returned.
            using (Stream s = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), resName))
            {
                if (s == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(resName);
                }
                else
                {
                    // The parser reads the current Data, writes to the temporary folder, and
                    // receives the same shortVersion and languageCode flags.
                    BoltedConnectionModule.Report.AngledCircledTimberTimberWebParser parser =
                        new Report.AngledCircledTimberTimberWebParser(this.Data, s, applicationTemporaryFolder);
                    report = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            return report;
        }

        protected override BaseCalculations CreateCalculationObject()
        {
            return new BusinessObjects.Calculations.Angled.BoltedAngledCircledTTCalculations();
        }

        /// <summary>
        /// The viewer is cached in noteViewer, so the settings below take effect only on the first
        /// call and later calls return that same instance.
        /// </summary>
        public override System.Windows.FrameworkElement GetReportViewer()
        {
            if (noteViewer != null)
            {
                return noteViewer;
            }

            Controls.Viewers.AngleCircled2JoinViewer viewer = new Controls.Viewers.AngleCircled2JoinViewer();
            viewer.VisibleTables = false;
            viewer.VisibleMenu = false;
            viewer.VisibleDimensionAsSymbol = false;
            viewer.VisibleLoad = true;
            viewer.IsContinuousE2 = false;
            viewer.VisibleMenu = false;
            viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.NoDrawConnector;

            // The logic object is given the viewer it drives.
            viewer.ViewerLogic = new Controls.Viewers.Logic.ViewerLogicAngleCircled2Bar(viewer);
            noteViewer = viewer;
            return noteViewer;
        }

        /// <summary>
        /// Sets _imageName to the small image when _isShort is true and to the large image
        /// otherwise.
        /// </summary>
        protected override void GetReportViewerImageName()
        {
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
