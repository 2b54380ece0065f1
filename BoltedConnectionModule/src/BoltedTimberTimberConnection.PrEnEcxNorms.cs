/*
 * Implements a bolted timber-to-timber connection by overriding the hooks of its base connection
 * class. The active ConnectionNorm decides what CreateDataObject and CreateCalculationObject
 * return: PrEn and ECx get objects from this module, and any other norm gets null. Menu text,
 * logo, report templates and report images come from the Strings and ImagesSources resources, and
 * the editing UI is built from four layout contents. Reports are produced either as a FlowDocument
 * or as a web report whose path is returned, and the calculation viewer is built once and then
 * reused.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Reflection;
using System.Runtime.Serialization;
using BaseConnectionModule;
using BaseConnectionModule.ConnectionMenuItems;
using BaseConnectionModule.Elements;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.ExtendedElements;
using BaseConnectionModule.BusinessObjects.GraphicsObjects;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Controls.Elements;
using BaseConnectionModule.Controls.Geometry;
using BaseConnectionModule.Controls.Material;
using BaseConnectionModule.Controls.Rebars;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.CommonControls.BaseLayouts;


using BoltedConnectionModule.Logic;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Settings;
using BoltedConnectionModule.Controls.SteelTimber;
using BoltedConnectionModule.Controls.SteelTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Resources;
using BoltedConnectionModule.ReportEngine;
using BoltedConnectionModule.Report;

[assembly: CLSCompliant(false)]
namespace BoltedConnectionModule
{
	/// <summary>
	/// Bolted timber-timber connection.
	/// </summary>
	[Serializable]
	public class BoltedTimberTimberConnection : TimberTimberConnection
	{
		#region methods

		/// <summary>
		/// Внутреннай метод. Инициализация элементов меню.
		/// </summary>
		public void InitializeMenuItems()
		{
            // Sets the menu name and description from resources, then selects the enabled logo, so
            // a menu entry built after this call shows the active image.
            this.ConnectionMenuName = Strings.BoltedTimberTimberName;
            this.ConnectionDescription = Strings.BoltedTimberTimberDesc;

            SetImage(true);
        }

        public BoltedTimberTimberData TimberTimberData
        {
            get
            {
                // The "as" cast returns null when Data is null or of another type, so callers must
                // handle a null result.
                BoltedTimberTimberData boltedTimberTimberData = this.Data as BoltedTimberTimberData;
                return boltedTimberTimberData;
            }
        }

        public override string GetConnectionMenuName()
        {
            return Strings.BoltedTimberTimberName;
        }

        public override void SetImage(bool enabled)
        {
            // The caller's flag selects between the normal and the greyed-out logo resource, and
            // the result is stored in _connectionLogo.
            if (enabled)
            {
				this._connectionLogo = BoltedConnectionModule.Resources.ImagesSources.StraightTT;
			}
            else
            {
                this._connectionLogo = BoltedConnectionModule.Resources.ImagesSources.DisabledStraightTT;
			}
        }

        /// <summary>
        /// Метод construct controls
        /// </summary>
        protected override void ConstructControls()
        {
            // Each area of the window is a MainWindowLayout that wraps one content object:
            // elements, bolted connectors, forces and verification.
            ElementsControl = new MainWindowLayout(new TimberTimberElementsLayoutContent());

            this.ConnectorsControl = new MainWindowLayout(new BoltedTimberConnectorsLayoutContent());

            this.ForcesControl = new MainWindowLayout(new TimberTimberForcesLayoutContent());

            this.VerificationControl = new MainWindowLayout(new TimberTimberVerificationLayout());
        }

        /// <summary>
        /// Внутренний метод. Создание дата-объекта.
        /// </summary>
        /// <returns></returns>
        protected override ConnectionData CreateDataObject()
        {
            ConnectionData data;

            // Both supported norms build the same BoltedTimberTimberData, while the calculation
            // object still differs by norm.
            switch (base.ConnectionNorm)
            {
                case Norm.PrEn:
                    {
                        data = new BoltedTimberTimberData(this);
					}
					break;

                case Norm.ECx:
                    {
                        data = new BoltedTimberTimberData(this);
                    }
                    break;

                default:
                    {
                        // A norm other than PrEn or ECx leaves the connection without a data
                        // object.
                        data = null;
                    }
                    break;
            }

            return data;
        }

        /// <summary>
        /// Внутренний метод. Получение параметров из дата-объекта и инициализация БО.
        /// </summary>
        public override void BindBusinessObjectsWithLayout()
        {
            // Binding is left entirely to the base class.
            base.BindBusinessObjectsWithLayout();
        }
		#endregion

		/// <summary>
		/// Generates the report.
		/// </summary>
		/// <param name="shortVersion">Если true - краткая версия отчета. Если false - полная версия отчета.</param>
		/// <returns>
		/// Document.
		/// </returns>
        public override FlowDocument GenerateReport(bool shortVersion)
        {
            ReportParser reportParser;

            // The flag only picks which report template name is read from the resources.
            string templateFile = shortVersion ? Strings.TimberReportShortName : Strings.TimberReportName;
            // When Data is not a TimberTimberData, the cast passes null to the parser.
            reportParser = new TimberTimberParser(templateFile, this.Data as TimberTimberData);

            return reportParser.ProcessTemplate();
        }

		/// <summary>
		/// Generates the object data for serialization.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No fields of its own are added, so the serialized state is exactly what the base
            // class writes.
            base.GetObjectData(info, context);
		}

		/// <summary>
		/// Generates the web report.
		/// </summary>
		/// <param name="shortVersion">If true for smal version.</param>
		/// <param name="applicationTemporaryFolder">The application temporary folder.</param>
		/// <param name="languageCode">The language code.</param>
		/// <returns>Web report uri.</returns>
        public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            string templateFile;
            string resultFile;

            if (shortVersion)
            {
                templateFile = Strings.TimberTimberWebReportNameShort;
            }
            else
            {
                templateFile = Strings.TimberTimberWebReportName;
            }

            // The language code fills any {0} placeholder in the resource name. If that name holds
            // malformed braces, string.Format throws a FormatException.
            templateFile = string.Format(templateFile, languageCode);

            resultFile = string.Empty;

            // The stream is disposed at the end of the using block, so the parser must finish
            // reading it inside the block.
            using (Stream inputStream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), templateFile))
            {
                // A missing template is reported through the base module, and an empty string is
                // then returned in place of a report path.
                if (inputStream == null)
                {
                    BaseConnectionModule.Utils.ReportFileMissing(templateFile);
                }
                else
                {
                    // The parser gets the whole Data object, the template stream and the temporary
                    // folder where it writes its output.
                    var testWebParser = new TimberTimberWebParser(this.Data, inputStream, applicationTemporaryFolder);
                    resultFile = testWebParser.ProcessReport(shortVersion, languageCode);
                }
            }

            return resultFile;
        }

		/// <summary>
		/// Create connection design calculation object.
		/// </summary>
		/// <returns></returns>
        protected override BaseCalculations CreateCalculationObject()
        {
            BaseCalculations calculation;

            // PrEn maps to the PN calculations and ECx to the ECx calculations; the returned
            // object depends on the norm in effect when this method runs.
            switch (base.ConnectionNorm)
            {
                case Norm.PrEn:
                    {
                        calculation = new BoltedTimberTimberCalculationsPN();
                        break;
                    }

                case Norm.ECx:
                    {
                        calculation = new BoltedTimberTimberCalculationsECx();
                        break;
                    }

                default:
                    {
                        // Other norms produce no calculation object.
                        calculation = null;
                        break;
                    }
            }

            return calculation;
        }

        /// <summary>
        /// Создает объект просмотра расчетов
        /// </summary>
        /// <returns></returns>
        public override System.Windows.FrameworkElement GetReportViewer()
        {
            // The viewer is created and configured only on the first call. Later calls return the
            // cached instance unchanged, so edits to the settings below only affect newly created
            // viewers.
            if (noteViewer == null)
            {
                Straight2JoinViewer viewer = new Straight2JoinViewer();
                viewer.VisibleTables = false;
                viewer.VisibleMenu = false;
                viewer.VisibleDimensionAsSymbol = false;
                viewer.VisibleDimensionForConnectors = true;
                viewer.VisibleLoad = true;

                // Connectors are drawn on the left element only.
                viewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Left;

                viewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;

                viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);

                // The viewer is cached in noteViewer only after all its properties and its logic
                // have been set.
                noteViewer = viewer;
            }

            return noteViewer;
        }

        protected override void GetReportViewerImageName()
        {
            // The large image is the default, and the small one replaces it when the short report
            // is requested.
            this._imageName = Strings.BoltedTimberTimberReportImageLarge;

            if (this._isShort)
            {
                this._imageName = Strings.BoltedTimberTimberReportImageSmall;
            }
        }
	}

}
