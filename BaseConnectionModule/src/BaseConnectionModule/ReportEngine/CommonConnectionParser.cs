/*
 * Fills a report parser's placeholders from a ConnectionData. It first blanks the fixed "FX"
 * entries, then has every part of the data write its own parameters, and then sets the connection
 * name, selected norm, custom name and unit symbols. Last, it renders the verification view to a
 * bitmap image. AddVerificationRule lets callers build a filter list holding the keys of the
 * verification outcomes that did not occur.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.Converters;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.ReportEngine
{
	/// <summary>
	/// Description of CommonConnectionParser.
	/// </summary>
	public class CommonConnectionParser : ReportParser
	{
		public string Precision {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return precision; }
		}
		
		protected BaseConnection connectionData;
		
		/// <summary>
		/// Clears KeyText on every marked paragraph whose tag starts with "FX", matched
		/// case-sensitively. The entries stay registered and only their text is emptied, so a later
		/// binding starts from blank fixed values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetFixedEntries()
		{
			foreach (string text in this.markerTags.Keys)
			{
				if (text.StartsWith("FX"))
				{
					foreach (Implementation.MarkedParagraph entry in this.markerTags[text])
					{
						entry.KeyText = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Adds the keys of the outcomes that did not happen. VERIFIED adds keyNotVerified,
		/// NOT_VERIFIED adds keyVerified, NA adds both, and any other value adds nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified, string keyNotVerified)
		{
			switch (result)
			{
			default:
				return;
			case ConnectionResultEnum.VERIFIED:
				filters.Add(keyNotVerified);
				return;
			case ConnectionResultEnum.NOT_VERIFIED:
				filters.Add(keyVerified);
				return;
			case ConnectionResultEnum.NA:
				filters.Add(keyVerified);
				filters.Add(keyNotVerified);
				return;
			}
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void BindParameters(ConnectionData data)
        {
            // Reset runs first so fixed values left from an earlier binding cannot survive into
            // this report.
            this.ResetFixedEntries();
            data.Forces.PrepareReportParameters(this, null);
            data.ConnectionGeneral.PrepareReportParameters(this, null);
            data.ConnectionType.PrepareReportParameters(this, null);
            data.GeneralElementInformation.PrepareReportParameters(this, null);
            foreach (ConnectorGeometry geometry in data.ConnectionGeometry)
            {
                geometry.PrepareReportParameters(this, null);
            }
            foreach (Element element in data.Elements)
            {
                element.PrepareReportParameters(this, null);
            }
            data.ConnectionResults.PrepareReportParameters(this, null);
            data.Results.Common.PrepareReportParameters(this, null);
            data.Results.Element1.PrepareReportParameters(this, null);
            data.Results.Element2.PrepareReportParameters(this, null);
            data.Details.PrepareReportParameters(this, null);
            // These assignments run after every part has prepared its parameters, so they
            // overwrite any value a part wrote under the same key.
            this["ConnectionName"] = (string)data.ParentConnection.ConnectionName;
            NormEnumElementConverter converter = new NormEnumElementConverter();
            this["TypeSelection"] = converter.Convert(new Settings().SelectedNorm, typeof(string), null, null).ToString();
            this["DesignMap"] = (string)data.Details.ConnectionCustomName;
            Settings settings = new Settings();
            // Each key receives the Symbol attribute of a unit from Settings. For example,
            // "Element2_Section" gets the angle unit's symbol.
            this["Element1_Section"] = ensureIsOfType(settings.ElementSectionUnit.Attribute(UnitAttributes.Symbol.ToString()).Value);
            this["SectionTotalAreaUnit"] = ensureIsOfType(settings.ElementSectionAreaUnit.Attribute(UnitAttributes.Symbol.ToString()).Value);
            this["DefaultForceUnit"] = ensureIsOfType(settings.ForceUnit.Attribute(UnitAttributes.Symbol.ToString()).Value);
            this["DefaultTorqueUnit"] = ensureIsOfType(settings.TorqueUnit.Attribute(UnitAttributes.Symbol.ToString()).Value);
            this["StressUnit"] = ensureIsOfType(settings.StressUnit.Attribute(UnitAttributes.Symbol.ToString()).Value);
            this["Element1_Material"] = ensureIsOfType(settings.WoodDensityUnit.Attribute(UnitAttributes.Symbol.ToString()).Value);
            this["Element2_Section"] = ensureIsOfType(settings.AngleUnit.Attribute(UnitAttributes.Symbol.ToString()).Value);
            // Any missing link in the viewer chain returns early, and "VerificationStates" is then
            // left without an image.
            IViewerGetable viewerGetable = data.ParentConnection.VerificationControl as IViewerGetable;
            if (viewerGetable == null)
            {
                return;
            }
            UserControl viewer = (UserControl)viewerGetable.GetViewer();
            if (viewer == null)
            {
                return;
            }
            IFrameworkElementGetable elementGetable = viewer as IFrameworkElementGetable;
            if (elementGetable == null)
            {
                return;
            }
            FrameworkElement view = elementGetable.GetViewConnection() as FrameworkElement;
            Image image = new Image();
            // RenderTargetBitmap needs positive pixel sizes, and a view that has not been laid out
            // reports zero. Ceiling rounds up, so an ActualWidth of 120.4 gives 121 pixels, and at
            // 96 DPI one pixel matches one device-independent unit.
            if (view != null && view.ActualWidth > 0d && view.ActualHeight > 0d)
            {
                RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(view.ActualWidth), (int)Math.Ceiling(view.ActualHeight), 96d, 96d, PixelFormats.Pbgra32);
                bitmap.Render(view);
                image.Source = bitmap;
            }
            // The image is passed even when nothing was rendered, in which case its Source stays
            // unset.
            SetImage("VerificationStates", image, 60d);
        }
		
		public CommonConnectionParser()
		{
		}
		
		/// <summary>
		/// Returns its argument unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ensureIsOfType(string value)
		{
			return value;
		}
	}
}
