using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using BIMCommonUtils.Controls;
using BaseConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.Resources.TimberTimber;

namespace BoltedConnectionModule.Controls.Angled
{
	/// <summary>
	/// AngledConnectorsSlaveContGeometry.xaml 的交互逻辑
	/// </summary>
	public partial class AngledConnectorsSlaveContGeometry : UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool isDisabled = false;

		internal BIMTextBox a1Min;
		internal TextBlock lt11;
		internal BIMParameterTextBlock A1;
		internal TextBlock eq1;
		internal BIMTextBox a1;
		internal BIMCommonUtils.Validators.RangeValidationRule A1RangeValidator;
		internal TextBlock un1;
		internal TextBlock lt12;
		internal BIMTextBox a1Max;
		internal TextBlock a1Desc;
		internal TextBlock a1DescLrg;
		internal BIMTextBox a2Min;
		internal TextBlock lt21;
		internal BIMParameterTextBlock A2;
		internal TextBlock eq2;
		internal BIMTextBox a2;
		internal BIMCommonUtils.Validators.RangeValidationRule A2RangeValidator;
		internal TextBlock un2;
		internal TextBlock lt22;
		internal BIMTextBox a2Max;
		internal TextBlock a2Desc;
		internal TextBlock a2DescLrg;
		internal BIMTextBox a4Min;
		internal BIMParameterTextBlock A4;
		internal BIMTextBox a4;
		internal BIMCommonUtils.Validators.RangeValidationRule A4RangeValidator;
		internal TextBlock a4Desc;
		internal TextBlock a4DescLrg;

		public AngledConnectorsSlaveContGeometry()
		{
			PrepareControl(this);
			InitializeComponent();
			this.DataContextChanged += new DependencyPropertyChangedEventHandler(AngledConnectorsSlaveContGeometry_DataContextChanged);
			a1Min.TextChanged += new TextChangedEventHandler(GeometryTextBox_TextChanged);
			a2Min.TextChanged += new TextChangedEventHandler(GeometryTextBox_TextChanged);
			a4Min.TextChanged += new TextChangedEventHandler(GeometryTextBox_TextChanged);
			a1Max.TextChanged += new TextChangedEventHandler(GeometryTextBox_TextChanged);
			a2Max.TextChanged += new TextChangedEventHandler(GeometryTextBox_TextChanged);
		}
		
		private bool _contentLoaded = false;
		/// <summary>
		/// <b><i>(Internal only)</i></b> InitializeComponent
		/// </summary>
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return; 
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/BoltedConnectionModule;component/controls/angled/angledconnectorsslavecontg" +
					"eometry.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		/// <summary>
		/// <b><i>(Internal only)</i></b> Connect
		/// </summary>
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					this.a1Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 2:
					this.lt11 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 3:
					this.A1 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
					return;
				case 4:
					this.eq1 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 5:
					this.a1 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 6:
					this.A1RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
					return;
				case 7:
					this.un1 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 8:
					this.lt12 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 9:
					this.a1Max = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 10:
					this.a1Desc = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 11:
					this.a1DescLrg = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 12:
					this.a2Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 13:
					this.lt21 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 14:
					this.A2 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
					return;
				case 15:
					this.eq2 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 16:
					this.a2 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 17:
					this.A2RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
					return;
				case 18:
					this.un2 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 19:
					this.lt22 = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 20:
					this.a2Max = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 21:
					this.a2Desc = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 22:
					this.a2DescLrg = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 23:
					this.a4Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 24:
					this.A4 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
					return;
				case 25:
					this.a4 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
					return;
				case 26:
					this.A4RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
					return;
				case 27:
					this.a4Desc = ((System.Windows.Controls.TextBlock)(target));
					return;
				case 28:
					this.a4DescLrg = ((System.Windows.Controls.TextBlock)(target));
					return;
			}
			this._contentLoaded = true;
		}

		/// <summary>
		/// Applies the text box style to the geometry inputs when the control is disabled.
		/// </summary>
		public void DisableControl(bool value)
		{
			if (!value)
			{
				return;
			}
			isDisabled = true;
			var style = this.FindResource(BIMCommonUtils.ControlsData.ControlConstants.BIMTextBoxStyle) as System.Windows.Style;
			if (style != null)
			{
				a1.Style = style;
				a2.Style = style;
				a4.Style = style;
			}
		}

		/// <summary>
		/// Renders the lables based on a3 value
		/// </summary>
		internal void RenderLabels(string a3)
		{
			A1.BottomText = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_1, a3);
			A2.BottomText = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_2, a3);
			A4.BottomText = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_4, a3);

			a1Desc.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a1Desc, a3);
			a1DescLrg.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a1DescLrg, a3);
			a2Desc.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a2Desc, a3);
			a2DescLrg.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a2DescLrg, a3);
			a4Desc.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a4Desc, a3);
			a4DescLrg.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a4DescLrg, a3);
		}

		/// <summary>
		/// Handles data context change event
		/// </summary>
		private void AngledConnectorsSlaveContGeometry_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var geometryVO = this.DataContext as ConnectorGeometry;
			if (geometryVO != null)
				this.ApplyGeometryValidation(geometryVO);
		}

		/// <summary>
		/// Shows/Hides A1-ranged controls based on input
		/// </summary>
		private void HideA1Controls(bool value)
		{
			a1Min.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			A1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			a1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			un1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			eq1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			a1Max.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			lt11.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			lt12.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			a1Desc.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
		}

		/// <summary>
		/// Shows/Hides A2-ranged controls based on input
		/// </summary>
		private void HideA2Controls(bool value)
		{
			a2Min.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			A2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			a2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			un2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			eq2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			a2Max.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			lt21.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			lt22.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
			a2Desc.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
		}

		/// <summary>
		/// Handles the geometry textbox text change event
		/// </summary>
		void GeometryTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			var vo = this.DataContext as ConnectorGeometry;
			if (vo != null)
			{
				this.ApplyGeometryValidation(vo);
			}
		}
		
		private void ApplyGeometryValidation(ConnectorGeometry geometry)
		{
			new BaseConnectionModule.BusinessObjects.Settings();

			if (geometry.A1.DisableValidation)
			{
				HideA1Controls(true);
			}
			else
			{
				HideA1Controls(false);
				A1RangeValidator.MinimumValue = geometry.A1.MinValue;
				A1RangeValidator.MaximumValue = geometry.A1.MaxValue;
				A1RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
			}

			if (geometry.A2.DisableValidation)
			{
				HideA2Controls(true);
			}
			else
			{
				HideA2Controls(false);
				A2RangeValidator.MinimumValue = geometry.A2.MinValue;
				A2RangeValidator.MaximumValue = geometry.A2.MaxValue;
				A2RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
			}

			A4RangeValidator.MinimumValue = geometry.A4.MinValue;
			A4RangeValidator.MaximumValue = geometry.A4.MaxValue;
			A4RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
		}

		#region Methods

		/// <summary>
		/// Re-applies the geometry validation for the current data context
		/// </summary>
		internal void RefreshValidation()
		{
			var vo = this.DataContext as ConnectorGeometry;
			if (vo != null)
			{
				ApplyGeometryValidation(vo);
			}
		}
		#endregion
	}
}
