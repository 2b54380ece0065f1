/*
 * Defines the serializable bolted timber-to-timber connection that the base connection framework
 * drives. It builds the element, connector, force and verification layouts, and uses the
 * connection norm (EC or PN) to choose the data and calculation objects. It produces printed and
 * web reports through timber report parsers. It also supplies a report viewer that is created once
 * and reused.
 */
using System;
using System.Windows.Controls;
using System.Runtime.Serialization;
using BaseConnectionModule;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BIMCommonUtils;
using System.Windows.Documents;
using System.IO;
using System.Reflection;
using BaseConnectionModule.ResourcesDictionary;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;

namespace BoltedConnectionModule
{
    [Serializable()]
    public class BoltedTimberTimberConnection: TimberTimberConnection
    {
        

        public override void InitializeMenuItems()
        {
            base.InitializeMenuItems();
        }

        /// <summary>
        /// The `as` cast gives null when the base data object is not a BoltedTimberTimberData, so
        /// callers must check before use.
        /// </summary>
        public BoltedTimberTimberData TimberTimberData
        {
            get
            {
                return base.Data as BoltedTimberTimberData;
            }
        }

        
        #region BaseConnection Implementation
        public override string GetConnectionMenuName()
        {
            return Resources.Strings.BoltedTimberTimberName;
        }

        /// <summary>
        /// The enabled flag selects the normal logo and false selects its disabled variant, stored
        /// in the shared logo field.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled == true)
            {
                this._connectionLogo = Resources.ImagesSources.StraightTT;
            }
            else
            {
                this._connectionLogo = Resources.ImagesSources.DisabledStraightTT;    
            }
        }

        /// <summary>
        /// Each of the four tabs wraps its own content in a MainWindowLayout, so the base class
        /// gets a uniform shell per tab.
        /// </summary>
        protected override void ConstructControls()
        {
            ElementsControl = new MainWindowLayout(new TimberTimberElementsLayoutContent());
            ConnectorsControl = new MainWindowLayout(new BoltedTimberConnectorsLayoutContent());
            ForcesControl = new MainWindowLayout(new TimberTimberForcesLayoutContent());
            VerificationControl = new MainWindowLayout(new TimberTimberVerificationLayout());
        }



        /// <summary>
        /// EC and PN both produce the same BoltedTimberTimberData, so norm differences live only in
        /// the calculation object; any other norm leaves the data null.
        /// </summary>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData temp = null;
            switch (this.ConnectionNorm)
            {
                case Norm.EC:
                    temp = new BoltedTimberTimberData(this);
                    break;
                case Norm.PN:
                    temp = new BoltedTimberTimberData(this);
                    break;
                default:
                    temp = null;
                    break;
            }
            return temp; 
        }
           
        
        public override void BindBusinessObjectsWithLayout()
        {
            base.BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// The parser field is reset before a new parser is built, so a stale parser from an
        /// earlier report is not kept. The flag picks the short or full template name. The data is
        /// passed as TimberTimberData, which is null if the data has another type.
        /// </summary>
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            this._reportParser = null;
            string name;
            name = shortVersion ? Resources.Strings.TimberReportShortName : Resources.Strings.TimberReportName;
            this._reportParser = new Report.TimberTimberParser(name, this.Data as TimberTimberData);
            return this._reportParser.ProcessTemplate();
        }

        /// <summary>
        /// Only the base fields are serialized, since this class adds no state of its own.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion

        #region IConnectionWebComponent Members

        /// <summary>
        /// The report resource name is a format string that takes the language code as its
        /// argument, so each language loads its own embedded template.
        /// </summary>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string fileName;
            Stream xmlFileStream;

            
            fileName = shortVersion ? Resources.Strings.TimberTimberWebReportNameShort : Resources.Strings.TimberTimberWebReportName;
            fileName = string.Format(fileName, languageCode);
           

            xmlFileStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(),  fileName);
            // A missing template is reported through the shared handler, and the method returns an
            // empty string instead of throwing.
            if (xmlFileStream == null)
            {
                BaseConnectionModule.Utils.ReportFileMissing(fileName);
                return string.Empty;
            }

            
            string result = string.Empty;

            // The finally block disposes the template stream whether parsing returns or throws,
            // while any exception still reaches the caller.
            try
            {
                _reportParser = new Report.TimberTimberWebParser((Data as TimberTimberData), xmlFileStream, applicationTemporaryFolder);
                result = _reportParser.ProcessReport(shortVersion, languageCode);
                return result;
            }
            finally 
            {
                if (xmlFileStream != null)
                {
                    xmlFileStream.Dispose();
                }
            }

        }
        #endregion

        


        /// <summary>
        /// EC maps to the ECx calculations and PN maps to the PN calculations; any other norm
        /// returns null.
        /// </summary>
        protected override BaseCalculations CreateCalculationObject()
        {
            BaseCalculations calc = null;
            switch (this.ConnectionNorm)
            {
                case Norm.EC:
                    calc = new BoltedTimberTimberCalculationsECx();
                    break;
                case Norm.PN:
                    calc = new BoltedTimberTimberCalculationsPN();
                    break;
                default:
                    break;
            }
            return calc;
        }




        #region IConnectionWindows Members

        public override System.Windows.FrameworkElement GetReportViewer()
        {
            // The viewer is built on the first call and cached in noteViewer, so the settings
            // below apply only then and later calls return the same instance.
            if (noteViewer == null)
            {
                Straight2JoinViewer viewer = new Straight2JoinViewer();

                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;

                viewer.VisibleLoad = true;
                viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.None;

                viewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;
                viewer.ViewerLogic = new Controls.Viewers.Logic.ViewerLogicStraight2Bar(viewer);

                noteViewer = viewer;
            }
            return noteViewer;
        }

        /// <summary>
        /// _isShort selects the small image name for short reports and the large one otherwise.
        /// </summary>
        protected override void GetReportViewerImageName()
        {
            if (_isShort == true)
            {
                _imageName = Resources.Strings.BoltedTimberTimberReportImageSmall;
            }
            else
            {
                _imageName = Resources.Strings.BoltedTimberTimberReportImageLarge;
            }
        }


        #endregion
    }
}
