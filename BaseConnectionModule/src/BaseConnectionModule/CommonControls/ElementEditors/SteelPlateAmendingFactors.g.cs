#pragma warning disable 1591

namespace BaseConnectionModule.CommonControls.ElementEditors {
    
    
    /// <summary>
    /// SteelPlateAmendingFactors
    /// </summary>
    public partial class SteelPlateAmendingFactors : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #pragma warning disable 1591
    
        
        #line 29 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock ym0lab;
        
        #line default
        #line hidden
        
        
        #line 36 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Ym0ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym0Desc;
        
        #line default
        #line hidden
        
        
        #line 65 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym0DescLrg;
        
        #line default
        #line hidden
        
        
        #line 94 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock ym1lab;
        
        #line default
        #line hidden
        
        
        #line 101 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Ym1ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 125 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym1Desc;
        
        #line default
        #line hidden
        
        
        #line 130 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym1DescLrg;
        
        #line default
        #line hidden
        
        
        #line 159 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock ym2lab;
        
        #line default
        #line hidden
        
        
        #line 165 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Ym2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 189 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym2Desc;
        
        #line default
        #line hidden
        
        
        #line 194 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym2DescLrg;
        
        #line default
        #line hidden
        
        
        #line 223 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock ymCommonlab;
        
        #line default
        #line hidden
        
        
        #line 230 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule YmConnValidationRule;
        
        #line default
        #line hidden
        
        
        #line 255 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock YmCommonDesc;
        
        #line default
        #line hidden
        
        
        #line 260 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock YmCommonDescLrg;
        
        #line default
        #line hidden
        
        
        #line 289 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock kl2lab;
        
        #line default
        #line hidden
        
        
        #line 296 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Kl2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 320 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock kldesc;
        
        #line default
        #line hidden
        
        
        #line 325 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock kldescLrg;
        
        #line default
        #line hidden
        
        
        #line 354 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock LVL2;
        
        #line default
        #line hidden
        
        
        #line 361 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule lvls2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 385 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock sdesc2;
        
        #line default
        #line hidden
        
        
        #line 390 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock sdesc2Lrg;
        
        #line default
        #line hidden
        
        
        #line 419 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock kh2lab;
        
        #line default
        #line hidden
        
        
        #line 425 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule kh2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 449 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock khdesc;
        
        #line default
        #line hidden
        
        
        #line 454 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock khdescLrg;
        
        #line default
        #line hidden
        
        #pragma warning restore 1591

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BaseConnectionModule;component/src/baseconnectionmodule/commoncontrols/elementeditors/steelplateamending" +
                    "factors.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\CommonControls\ElementEditors\SteelPlateAmendingFactors.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.ym0lab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 2:
            this.Ym0ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 3:
            this.Ym0Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.Ym0DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 5:
            this.ym1lab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 6:
            this.Ym1ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 7:
            this.Ym1Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.Ym1DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.ym2lab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 10:
            this.Ym2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 11:
            this.Ym2Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.Ym2DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.ymCommonlab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 14:
            this.YmConnValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 15:
            this.YmCommonDesc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.YmCommonDescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 17:
            this.kl2lab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 18:
            this.Kl2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 19:
            this.kldesc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 20:
            this.kldescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 21:
            this.LVL2 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 22:
            this.lvls2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 23:
            this.sdesc2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 24:
            this.sdesc2Lrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 25:
            this.kh2lab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 26:
            this.kh2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 27:
            this.khdesc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 28:
            this.khdescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
