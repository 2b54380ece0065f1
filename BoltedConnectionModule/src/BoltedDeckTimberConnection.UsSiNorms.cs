/*
 * Specialises the deck-to-timber connection for bolted connectors. It builds the four editing
 * panels, creates the data and calculation objects, and supplies the menu name and logo. It also
 * produces the desktop report, the web report and the report viewer. The object returned by
 * CreateDataObject is reached through base.Data and passed to both report parsers, and
 * DeckTimberData casts that same object back to the bolted type. The report viewer is built once
 * and kept in noteViewer, so later calls return the same instance.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.Controls.DeckTimber.Layouts;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Report;
using BoltedConnectionModule.Resources;
using BIMCommonUtils;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Documents;

namespace BoltedConnectionModule
{
	[Serializable]
	public class BoltedDeckTimberConnection : DeckTimberConnection
	{
		/// <summary>
		/// Yields null whenever base.Data is not a BoltedDeckTimberData, for instance after
		/// CreateDataObject returned null for a norm other than US or SI.
		/// </summary>
		public BoltedDeckTimberData DeckTimberData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (base.Data as BoltedDeckTimberData);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void InitializeMenuItems()
		{
			base.InitializeMenuItems();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void SetImage(bool enabled)
		{
			// The flag only chooses between the normal and the disabled logo; nothing else is
			// changed here.
			if (enabled)
			{
				base._connectionLogo = ImagesSources.StraightPT;
			}
			else
			{
				base._connectionLogo = ImagesSources.DisabledStraightPT;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string GetConnectionMenuName()
		{
			return Resources.Strings.BoltedDeckTimberName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void ConstructControls()
		{
			// Each panel is a new MainWindowLayout wrapping its own content object, so running
			// this again replaces all four controls.
			base.ElementsControl = new MainWindowLayout(new DeckTimberElementsLayoutContent());
			base.ConnectorsControl = new MainWindowLayout(new BoltedDeckConnectorsLayoutContent());
			base.ForcesControl = new MainWindowLayout(new DeckTimberForcesLayoutContent());
			base.VerificationControl = new MainWindowLayout(new DeckTimberVerificationLayout());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override BaseConnectionModule.BusinessObjects.ConnectionData CreateDataObject()
		{
			Norm connectionNorm = base.ConnectionNorm;
			// US and SI share one data type; any other norm gives null, which also leaves
			// DeckTimberData null.
			switch (connectionNorm)
			{
			case Norm.US:
			case Norm.SI:
				return new BoltedDeckTimberData(this);
			default:
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void BindBusinessObjectsWithLayout()
		{
			base.BindBusinessObjectsWithLayout();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override FlowDocument GenerateReport(bool shortVersion)
		{
			// shortVersion only picks the template name; the same DeckTimberParser processes
			// either one.
			string reportName = shortVersion ? Strings.DeckReportShortName : Strings.DeckReportName;
			ReportParser reportParser = new DeckTimberParser(reportName, base.Data as DeckTimberData);
			return reportParser.ProcessTemplate();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
		{
			string text = shortVersion ? Strings.DeckReportShortWebName : Strings.DeckReportWebName;
			string result = string.Empty;
			// The resource name is a format pattern into which languageCode is inserted, so each
			// language loads its own embedded template.
			text = string.Format(text, languageCode);
			Stream stream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), text);
			try
			{
				// A missing template is reported, and the method then returns the empty string set
				// above instead of throwing.
				if (stream == null)
				{
					BaseConnectionModule.Utils.ReportFileMissing(text);
				}
				else
				{
					DeckTimberWebParser deckTimberWebParser = new DeckTimberWebParser(base.Data, stream, applicationTemporaryFolder);
					result = deckTimberWebParser.ProcessReport(shortVersion, languageCode);
				}
			}
			finally
			{
				// Disposing in finally releases the resource stream even when the web parser
				// throws.
				if (stream != null)
				{
					stream.Dispose();
				}
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// No fields of its own are added; all serialized state comes from the base class.
			base.GetObjectData(info, context);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override BaseCalculations CreateCalculationObject()
		{
			return new BoltedDeckTimberCalculations();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override FrameworkElement GetReportViewer()
		{
			// Because the viewer is cached, the settings below apply only on the first call and
			// later calls return the same configured instance.
			if (noteViewer != null)
			{
				return noteViewer;
			}
			Straight2JoinViewer straight2JoinViewer = new Straight2JoinViewer();
			straight2JoinViewer.VisibleTables = false;
			straight2JoinViewer.VisibleMenu = false;
			straight2JoinViewer.VisibleDimensionAsSymbol = false;
			straight2JoinViewer.VisibleDimensionForConnectors = true;
			straight2JoinViewer.VisibleLoad = true;
			straight2JoinViewer.DrawConnector = DrawConnectorEnum.Left;
			straight2JoinViewer.SetDescriptionElement = DescriptionElementEnum.E1Deck;
			// The viewer logic is attached after the display flags are set and is given the viewer
			// it drives.
			straight2JoinViewer.ViewerLogic = new ViewerLogicStraight2Bar(straight2JoinViewer);
			noteViewer = straight2JoinViewer;
			return noteViewer;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void GetReportViewerImageName()
		{
			// A full report uses the large image name and a short report the small one.
			if (!_isShort)
			{
				_imageName = Strings.BoltedDeckTimberReportImageLarge;
			}
			else
			{
				_imageName = Strings.BoltedDeckTimberReportImageSmall;
			}
		}
	}
}
