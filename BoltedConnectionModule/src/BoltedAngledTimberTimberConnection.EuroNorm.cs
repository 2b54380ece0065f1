using System;
using System.Windows;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.Controls.Viewers;
using BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using System.IO;
using System.Reflection;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BIMCommonUtils;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Ovaj modul se koristi za angled spojeve sa zavrtnjevima
    /// izmedju dva drvena elementa.
    /// </summary>
    [Serializable]
    public class BoltedAngledTimberTimberConnection : AngledTimberTimberConnectionModule.AngledConnection
    {

        /// <summary>
        /// Nazive moduala cuvate u resources fajlu koji mozete naci na Resources/Strings.resx
        /// </summary>
        public override string GetConnectionMenuName()
        {
            return Strings.BoltedAngledTTName;
        }

        /// <summary>
        /// Ovde je kod koli se koristi za setovanje ikone.
        /// </summary>
        /// <param name="enabled">da li je veza omogucena</param>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                _connectionLogo = Resources.ImagesSources.AngledTT;
            }
            else
            {
                _connectionLogo = Resources.ImagesSources.DisabledAngledTT;
            }
        }

        /// <summary>
        /// Ovde je kod koji se koristi za konstruisanje  4 tabova u sta pripadaju
        /// elements, forces, connectors, verification
        /// </summary>
        protected override void ConstructControls()
        {
            // The base runs first, so the four tab assignments below are the last ones made here.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new BoltedAngledTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new BoltedAngledTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedAngledTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new BoltedAngledTTVerificationLayoutContent());
        }

        /// <summary>
        /// Creta nove data metode zavisi o koj normi element se nalazi
        /// </summary>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data = null;
            // Only the EURO norm gets a data object; for any other norm this returns null.
            if (ConnectionNorm == Norm.EURO)
            {
                data = new BoltedAngledTimberTimberData(this);
            }
            return data;
        }


        /// <summary>
        /// Generise WEB report iz sablona za dati jezik
        /// </summary>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, String languageCode)
        {
            String templateUrl;
            String htmlCode;
            Stream templateStream;
            
            if (shortVersion)
            {
                // The resource name comes from a format string filled with the language code, so
                // each language needs its own embedded template, in a short and a full variant.
                templateUrl = string.Format(Strings.AngledTTWebReportNameShort, languageCode);
            }
            else
            {
                templateUrl = string.Format(Strings.AngledTTWebReportName, languageCode);
            }

            templateStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), templateUrl);

            try
            {
                if (templateStream == null)
                {
                    // A missing template is reported and an empty string is returned instead of
                    // throwing.
                    BaseConnectionModule.Utils.ReportFileMissing(templateUrl);
                    htmlCode = String.Empty;
                }
                else
                {
                    AngledTimberTimberWebParser parser = new AngledTimberTimberWebParser(Data, templateStream, applicationTemporaryFolder);
                    htmlCode = parser.ProcessReport(shortVersion, languageCode);
                }
            }
            finally
            {
                // The stream can be null when the template resource is not found, so it is only
                // disposed when it exists. Disposal sits in finally so it also runs if the parser
                // throws.
                if (templateStream != null)
                {
                    templateStream.Dispose();
                }
            }

            return htmlCode;
        }

       



        /// <summary>
        /// Kreira objekat za proracun
        /// </summary>
        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoldedAngledTTCalculations();
        }

        /// <summary>
        /// Kreira viewer za report, ukoliko vec nije kreiran.
        /// </summary>
        public override FrameworkElement GetReportViewer()
        {
            // The viewer is built once and the same instance is returned on later calls, so these
            // settings apply only on first creation.
            if (noteViewer == null)
            {
                var viewer = new Angle2JoinViewer();

                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleLoad = true;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.DrawConnector = DrawConnectorEnum.FistAndSecond;
                viewer.ViewerLogic = new ViewerLogicAngle2Bar(viewer);

                // The field is assigned only after the viewer is fully configured, so a returned
                // viewer always has these settings.
                noteViewer = viewer;
            }
            return noteViewer;

        }

        /// <summary>
        /// Postavlja ime slike za report u zavisnosti od duzine reporta
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            // The image name follows the short or full report setting, the same choice that picks
            // the web template.
            if (_isShort)
            {
                _imageName = Strings.BoltedAngledTTReportImageSmall;
            }
            else
            {
                _imageName = Strings.BoltedAngledTTReportImageLarge;
            }
        }
    }
}
