using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils.Controls;
using BoltedConnectionModule.Resources.TimberTimber;
using BIMCommonUtils.Validators;
using System;
using System.Windows;
using System.Windows.Controls;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows.Markup;

namespace BoltedConnectionModule.Controls.SteelTimber
{
    public class SteelTimberConnectorsGeometry : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        private System.Windows.Style _normalStyle;
        private System.Windows.Style _disabledStyle;
        private bool _isDisabled;

        internal BIMCommonUtils.Controls.BIMTextBox a1Min;

        internal System.Windows.Controls.TextBlock lt11;

        internal BIMCommonUtils.Controls.BIMParameterTextBlock A1;

        internal System.Windows.Controls.TextBlock eq1;

        internal BIMCommonUtils.Controls.BIMTextBox a1;

        internal BIMCommonUtils.Validators.RangeValidationRule A1RangeValidator;

        internal System.Windows.Controls.TextBlock un1;

        internal System.Windows.Controls.TextBlock lt12;

        internal BIMCommonUtils.Controls.BIMTextBox a1Max;

        internal System.Windows.Controls.TextBlock a1Desc;

        internal BIMCommonUtils.Controls.BIMTextBox a2Min;

        internal System.Windows.Controls.TextBlock lt21;

        internal BIMCommonUtils.Controls.BIMParameterTextBlock A2;

        internal System.Windows.Controls.TextBlock eq2;

        internal BIMCommonUtils.Controls.BIMTextBox a2;

        internal BIMCommonUtils.Validators.RangeValidationRule A2RangeValidator;

        internal System.Windows.Controls.TextBlock un2;

        internal System.Windows.Controls.TextBlock lt22;

        internal BIMCommonUtils.Controls.BIMTextBox a2Max;

        internal System.Windows.Controls.TextBlock a2Desc;

        internal BIMCommonUtils.Controls.BIMTextBox a31Min;

        internal BIMCommonUtils.Controls.BIMParameterTextBlock A31;

        internal BIMCommonUtils.Controls.BIMTextBox a31;

        internal BIMCommonUtils.Validators.RangeValidationRule A31RangeValidator;

        internal System.Windows.Controls.TextBlock a3lt;

        internal BIMCommonUtils.Controls.BIMTextBox a3Max;

        internal System.Windows.Controls.TextBlock a31Desc;

        internal System.Windows.Controls.TextBlock a31DescLrg;

        internal BIMCommonUtils.Controls.BIMTextBox a41Min;

        internal BIMCommonUtils.Controls.BIMParameterTextBlock A41;

        internal BIMCommonUtils.Controls.BIMTextBox a41;

        internal BIMCommonUtils.Validators.RangeValidationRule A41RangeValidator;

        internal System.Windows.Controls.TextBlock a4lt;

        internal BIMCommonUtils.Controls.BIMTextBox a4Max;

        internal System.Windows.Controls.TextBlock a41Desc;

        internal System.Windows.Controls.TextBlock a41DescLrg;

        internal BIMCommonUtils.Controls.BIMTextBox a32Min;

        internal BIMCommonUtils.Controls.BIMParameterTextBlock A32;

        internal BIMCommonUtils.Controls.BIMTextBox a32;

        internal BIMCommonUtils.Validators.RangeValidationRule A32RangeValidator;

        internal System.Windows.Controls.TextBlock a32Desc;

        internal System.Windows.Controls.TextBlock a32DescLrg;

        internal BIMCommonUtils.Controls.BIMTextBox a42Min;

        internal BIMCommonUtils.Controls.BIMParameterTextBlock A42;

        internal BIMCommonUtils.Controls.BIMTextBox a42;

        internal BIMCommonUtils.Validators.RangeValidationRule A42RangeValidator;

        internal System.Windows.Controls.TextBlock a42Desc;

        internal System.Windows.Controls.TextBlock a42DescLrg;

        private bool _contentLoaded;

        public SteelTimberConnectorsGeometry()
        {
            InitializeComponent();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
            a1Min.TextChanged += new TextChangedEventHandler(OnTextChanged);
            a1Max.TextChanged += new TextChangedEventHandler(OnTextChanged);
            a2Min.TextChanged += new TextChangedEventHandler(OnTextChanged);
            a2Max.TextChanged += new TextChangedEventHandler(OnTextChanged);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
                global::System.Uri resourceLocator = new System.Uri("/BoltedConnectionModule;component/connectors/timbersteel/steelplateconnectorgeom" +
                        "etry.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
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
            this.a2Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 12:
            this.lt21 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.A2 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 14:
            this.eq2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.a2 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 16:
            this.A2RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 17:
            this.un2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.lt22 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 19:
            this.a2Max = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 20:
            this.a2Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 21:
            this.a31Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 22:
            this.A31 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 23:
            this.a31 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 24:
            this.A31RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 25:
            this.a3lt = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 26:
            this.a3Max = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 27:
            this.a31Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 28:
            this.a31DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 29:
            this.a41Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 30:
            this.A41 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 31:
            this.a41 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 32:
            this.A41RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 33:
            this.a4lt = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 34:
            this.a4Max = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 35:
            this.a41Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.a41DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 37:
            this.a32Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 38:
            this.A32 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 39:
            this.a32 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 40:
            this.A32RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 41:
            this.a32Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 42:
            this.a32DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 43:
            this.a42Min = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 44:
            this.A42 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 45:
            this.a42 = ((BIMCommonUtils.Controls.BIMTextBox)(target));
            return;
            case 46:
            this.A42RangeValidator = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 47:
            this.a42Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 48:
            this.a42DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }

        private void OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            CommonPlateConnectorGeometry geometry = this.DataContext as CommonPlateConnectorGeometry;
            if (geometry != null)
            {
                this.UpdateValidationRanges(geometry);
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CommonPlateConnectorGeometry geometry = this.DataContext as CommonPlateConnectorGeometry;
            if (geometry != null)
            {
                this.UpdateValidationRanges(geometry);
            }
        }

        private void OnSettingChanged(object sender, string name)
        {
            CommonPlateConnectorGeometry geometry = this.DataContext as CommonPlateConnectorGeometry;
            if (geometry != null)
            {
                this.UpdateValidationRanges(geometry);
            }
        }

        private void HideA1Row(bool hide)
        {
            A1.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a1Min.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            un1.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            lt11.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a1Max.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            eq1.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a1.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            lt12.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a1Desc.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
        }

        private void HideA2Row(bool hide)
        {
            A2.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a2Min.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            un2.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            lt21.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a2Max.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            eq2.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a2.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            lt22.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a2Desc.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            a41.Style = hide ? this._disabledStyle : this._normalStyle;
            a42.Style = hide ? this._disabledStyle : this._normalStyle;
        }

        private void UpdateValidationRanges(CommonPlateConnectorGeometry geometry)
        {
            new BaseConnectionModule.BusinessObjects.Settings();
            if (((ConnectorGeometry)geometry).A1.DisableValidation)
            {
                HideA1Row(true);
            }
            else
            {
                HideA1Row(false);
                A1RangeValidator.MinimumValue = ((ConnectorGeometry)geometry).A1.MinValue;
                A1RangeValidator.MaximumValue = ((ConnectorGeometry)geometry).A1.MaxValue;
                A1RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            }
            if (((ConnectorGeometry)geometry).A2.DisableValidation)
            {
                this.HideA2Row(true);
            }
            else
            {
                this.HideA2Row(false);
                A2RangeValidator.MinimumValue = ((ConnectorGeometry)geometry).A2.MinValue;
                A2RangeValidator.MaximumValue = ((ConnectorGeometry)geometry).A2.MaxValue;
                A2RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            }
            A31RangeValidator.MinimumValue = ((ConnectorGeometry)geometry).A3.MinValue;
            A31RangeValidator.MaximumValue = ((ConnectorGeometry)geometry).A3.MaxValue;
            A31RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            A41RangeValidator.MinimumValue = ((ConnectorGeometry)geometry).A4.MinValue;
            A41RangeValidator.MaximumValue = ((ConnectorGeometry)geometry).A4.MaxValue;
            A41RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            A32RangeValidator.MinimumValue = ((CommonPlateConnectorGeometry)geometry).A32.MinValue;
            A32RangeValidator.MaximumValue = ((CommonPlateConnectorGeometry)geometry).A32.MaxValue;
            A32RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            A42RangeValidator.MinimumValue = ((CommonPlateConnectorGeometry)geometry).A42.MinValue;
            A42RangeValidator.MaximumValue = ((CommonPlateConnectorGeometry)geometry).A42.MaxValue;
            A42RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
        }

        public void SetIndex(int value)
        {
            A1.BottomText = ConnectorsTabs.Subscript_1PT;
            A2.BottomText = ConnectorsTabs.Subscript_2PT;
            A31.BottomText = string.Format(ConnectorsTabs.Subscript_3PT, "");
            A41.BottomText = string.Format(ConnectorsTabs.Subscript_4PT, "");
            A32.BottomText = string.Format(ConnectorsTabs.Subscript_3PT, "");
            A42.BottomText = string.Format(ConnectorsTabs.Subscript_4PT, "");

            a31Desc.Text = string.Format(ConnectorsTabs.a3DescPT, "");
            a31DescLrg.Text = string.Format(ConnectorsTabs.a3DescPTLrg, "");
            a32Desc.Text = string.Format(ConnectorsTabs.a3DescPT, "");
            a32DescLrg.Text = string.Format(ConnectorsTabs.a3DescPTLrg, "");
            a41Desc.Text = string.Format(ConnectorsTabs.a4DescPT, "");
            a41DescLrg.Text = string.Format(ConnectorsTabs.a4DescPTLrg, "");
            a42Desc.Text = string.Format(ConnectorsTabs.a4DescPT, "");
            a42DescLrg.Text = string.Format(ConnectorsTabs.a4DescPTLrg, "");
        }

        public void DisableControl(bool value)
        {
            if (!value)
            {
                return;
            }
            _isDisabled = true;
            if (_disabledStyle == null)
            {
                return;
            }
            a1.Style = _disabledStyle;
            a2.Style = _disabledStyle;
            a31.Style = _disabledStyle;
            a41.Style = _disabledStyle;
            a32.Style = _disabledStyle;
            a42.Style = _disabledStyle;
        }

        internal void UpdateMaxFieldsVisibility()
        {
            var geometry = this.DataContext as SteelPlateConnectorGeometry;
            if (geometry != null)
            {
                if (geometry.IsKorozja)
                {
                    a3lt.Visibility = Visibility.Visible;
                    a4lt.Visibility = Visibility.Visible;
                    a4Max.Visibility = Visibility.Visible;
                    a3Max.Visibility = Visibility.Visible;
                }
                else
                {
                    a3lt.Visibility = Visibility.Hidden;
                    a4lt.Visibility = Visibility.Hidden;
                    a4Max.Visibility = Visibility.Hidden;
                    a3Max.Visibility = Visibility.Hidden;
                }
            }
        }

        internal void RefreshValidationRanges()
        {
            var geometry = this.DataContext as CommonPlateConnectorGeometry;
            if (geometry != null)
            {
                this.UpdateValidationRanges(geometry);
            }
        }
    }
}
