/*
 * Defines a serializable bolted, angled, circled timber-to-timber connection by overriding the
 * hooks of its base connection class. The constructors pass the bolted group and a norm to the
 * base, or restore a connection from serialized data. The overrides supply the menu name, the
 * logo, four layout controls, the data and calculation objects, a web report, a report viewer and
 * the report image name. The web report loads a language-specific embedded template and hands it,
 * together with Data, to a parser. The report viewer is built on first request, stored in
 * noteViewer and returned from there afterwards.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using static BaseConnectionModule.ViewerElements.Entity;
using BIMCommonUtils;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations.Angled;
using BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts.Circled;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule
{
    [Serializable]
    public class BoltedAngledCircledTTConnection : AngledTimberTimberConnectionModule.AngledCircledConnection
    {
        /// <summary>
        /// Fixes the connection group to Bolted and keeps the caller's norm, then sets the
        /// description from a resource string.
        /// </summary>
        public BoltedAngledCircledTTConnection(Norm norm)
            : base(BaseConnectionModule.Enums.ConnectionGroup.Bolted, norm)
        {
            ConnectionDescription = Resources.Strings.BoltedAngledCircledTTConnDesc;
        }

        /// <summary>
        /// A connection read from a file.
        /// </summary>
        public BoltedAngledCircledTTConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String GetConnectionMenuName()
        {
            return Resources.Strings.BoltedAngledCircledTTConnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(Boolean enabled)
        {
            // The logo is kept in the base's _connectionLogo field rather than returned, so the
            // value depends on the last call.
            if (enabled)
            {
                _connectionLogo = Resources.ImagesSources.AngledCircledTT;
            }
            else
            {
                _connectionLogo = Resources.ImagesSources.DisabledAngledCircledTT;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConstructControls()
        {
            // The base setup runs first, so these four assignments are made after whatever it
            // does.
            base.ConstructControls();
            ElementsControl = new MainWindowLayout(new BoltedAngledCircledTTElementsLayoutContent());
            ForcesControl = new MainWindowLayout(new BoltedAngledCircledTTForcesLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedAngledCircledTTConnectorsLayoutContent());
            VerificationControl = new MainWindowLayout(new BoltedAngledCircledTTVerificationLayoutContent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData result;

            // A data object exists only for PNEN199511; any other norm makes this method return
            // null.
            switch (ConnectionNorm)
            {
                case Norm.PNEN199511:
                    result = new BoltedAngledTimberTimberData(this);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String GenerateWebReport(Boolean shortVersion, String applicationTemporaryFolder, String languageCode)
        {
            // Get template stream
            String filename;
            if (shortVersion)
            {
                filename = Resources.Strings.AngledCircledTTWebReportNameShort;
            }
            else
            {
                filename = Resources.Strings.AngledCircledTTWebReportName;
            }
            // The resource name acts as a format string whose placeholder receives languageCode,
            // so one entry can serve every language.
            filename = String.Format(filename, languageCode);

            // The using block disposes the template stream on both the early return and the normal
            // return.
            using (Stream template = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), filename))
            {
                // A missing template is reported and an empty string is returned, so callers get
                // no exception.
                if (template == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(filename);
                    return String.Empty;
                }

                AngledCircledTimberTimberWebParser parser = new AngledCircledTimberTimberWebParser(Data, template, applicationTemporaryFolder);
                return parser.ProcessReport(shortVersion, languageCode);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override BaseCalculations CreateCalculationObject()
        {
            return new BoltedAngledCircledTTCalculations();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FrameworkElement GetReportViewer()
        {
            // Later calls return the cached viewer without applying the settings below again.
            if (noteViewer != null)
            {
                return noteViewer;
            }
            AngleCircled2JoinViewer result = new AngleCircled2JoinViewer();

            result.VisibleTables = false;
            result.VisibleMenu = false;
            result.VisibleDimensionAsSymbol = false;
            result.VisibleLoad = true;
            result.IsContinuousE2 = false;
            result.VisibleMenu = false;
            // The bolts are drawn in the report picture.
            result.DrawConnector = DrawConnectorEnum.Bolt;
            // The logic object receives the viewer it drives, which links the two both ways.
            result.ViewerLogic = new ViewerLogicAngleCircled2Bar(result);

            noteViewer = result;
            return noteViewer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GetReportViewerImageName()
        {
            // Like SetImage, this stores its result in a field, _imageName, which is chosen by
            // _isShort.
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
