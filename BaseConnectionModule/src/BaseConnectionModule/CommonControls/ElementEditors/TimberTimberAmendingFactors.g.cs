#pragma warning disable 1591

namespace BaseConnectionModule.CommonControls.ElementEditors {
    using BIMCommonUtils.Controls;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// TimberTimberAmendingFactors
    /// </summary>
    public partial class TimberTimberAmendingFactors : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 15 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock ym1lab;
        
        #line default
        #line hidden
        
        
        #line 28 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Ym1ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 30 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym1Desc;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym1DescLrg;
        
        #line default
        #line hidden
        
        
        #line 42 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock ym2lab;
        
        #line default
        #line hidden
        
        
        #line 55 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Ym2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 57 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym2Desc;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock Ym2DescLrg;
        
        #line default
        #line hidden
        
        
        #line 69 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock ymCommonlab;
        
        #line default
        #line hidden
        
        
        #line 82 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule YmConnValidationRule;
        
        #line default
        #line hidden
        
        
        #line 84 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock YmCommonDesc;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock YmCommonDescLrg;
        
        #line default
        #line hidden
        
        
        #line 108 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock kl1Title;
        
        #line default
        #line hidden
        
        
        #line 126 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Kl1ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 130 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock kldesc1;
        
        #line default
        #line hidden
        
        
        #line 131 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock kldesc1Lrg;
        
        #line default
        #line hidden
        
        
        #line 141 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock LVL1;
        
        #line default
        #line hidden
        
        
        #line 155 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Lvls1ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 157 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock sdesc1;
        
        #line default
        #line hidden
        
        
        #line 158 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock sdesc1Lrg;
        
        #line default
        #line hidden
        
        
        #line 178 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock kl2Title;
        
        #line default
        #line hidden
        
        
        #line 196 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Kl2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 200 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock kldesc2;
        
        #line default
        #line hidden
        
        
        #line 201 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock kldesc2Lrg;
        
        #line default
        #line hidden
        
        
        #line 211 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock LVL2;
        
        #line default
        #line hidden
        
        
        #line 225 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Lvls2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 227 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock sdesc2;
        
        #line default
        #line hidden
        
        
        #line 228 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock sdesc2Lrg;
        
        #line default
        #line hidden
        
        
        #line 248 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock kh1;
        
        #line default
        #line hidden
        
        
        #line 259 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Kh1ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 260 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock khdesc1;
        
        #line default
        #line hidden
        
        
        #line 261 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock khdesc1Lrg;
        
        #line default
        #line hidden
        
        
        #line 279 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Controls.BIMParameterTextBlock kh2;
        
        #line default
        #line hidden
        
        
        #line 290 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal BIMCommonUtils.Validators.RangeValidationRule Kh2ValidationRule;
        
        #line default
        #line hidden
        
        
        #line 291 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock khdesc2;
        
        #line default
        #line hidden
        
        
        #line 292 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
        internal System.Windows.Controls.TextBlock khdesc2Lrg;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        private static void PrepareComponent(object component) { }
        
        public TimberTimberAmendingFactors() {
            PrepareComponent(this);
            this.InitializeComponent();
            
            #line 20 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.ym1lab.MainText = String.Format(BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text1);
            
            #line default
            #line hidden
            this.ym1lab.MainTextFont = new System.Windows.Media.FontFamily(BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text5);
            this.ym1lab.BottomText = String.Format(BaseConnectionModule.Resources.ElementEditors.Ym, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text6);
            Utils.SetUpValidation(Ym1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, BusinessObjects.CommonRanges.MinYm, BusinessObjects.CommonRanges.MaxYm);
            
            #line 34 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.Ym1Desc.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDesc, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text7);
            
            #line default
            #line hidden
            
            #line 35 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.Ym1DescLrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDescLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text8);
            
            #line default
            #line hidden
            
            #line 46 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.ym2lab.MainText = String.Format(BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text2);
            
            #line default
            #line hidden
            this.ym2lab.MainTextFont = new System.Windows.Media.FontFamily(BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text9);
            this.ym2lab.BottomText = String.Format(BaseConnectionModule.Resources.ElementEditors.Ym, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text10);
            Utils.SetUpValidation(Ym2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, BusinessObjects.CommonRanges.MinYm, BusinessObjects.CommonRanges.MaxYm);
            
            #line 61 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.Ym2Desc.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDesc, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text11);
            
            #line default
            #line hidden
            
            #line 62 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.Ym2DescLrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDescLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text12);
            
            #line default
            #line hidden
            
            #line 73 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.ymCommonlab.MainText = String.Format(BaseConnectionModule.Resources.ElementEditors.YmCommonLab);
            
            #line default
            #line hidden
            this.ymCommonlab.MainTextFont = new System.Windows.Media.FontFamily(BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text13);
            this.ymCommonlab.BottomText = BaseConnectionModule.Resources.ElementEditors.YmCommonLabIndex;
            
            #line 89 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.YmCommonDesc.Text = BaseConnectionModule.Resources.ElementEditors.gammaConnDesc;
            
            #line default
            #line hidden
            
            #line 90 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.YmCommonDescLrg.Text = BaseConnectionModule.Resources.ElementEditors.gammaConnDescLrg;
            
            #line default
            #line hidden
            Utils.SetUpValidation(YmConnValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, BusinessObjects.CommonRanges.MinYmConn, BusinessObjects.CommonRanges.MaxYmConn);
            
            #line 119 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kl1Title.BottomText = String.Format(BaseConnectionModule.Resources.ElementEditors.klIndex, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text3);
            
            #line default
            #line hidden
            Utils.SetUpValidation(Kl1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, BusinessObjects.CommonRanges.MinKl, BusinessObjects.CommonRanges.MaxKl);
            
            #line 136 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kldesc1.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.klDescTT, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text14);
            
            #line default
            #line hidden
            
            #line 137 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kldesc1Lrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.klDescTTLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text15);
            
            #line default
            #line hidden
            
            #line 151 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.LVL1.BottomText = BaseConnectionModule.Resources.DbColumns.LVLS;
            
            #line default
            #line hidden
            Utils.SetUpValidation(Lvls1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, DALite.DbValuesRanges.MinLvls, DALite.DbValuesRanges.MaxLvls);
            
            #line 163 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.sdesc1.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.sDescTT, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text24);
            
            #line default
            #line hidden
            
            #line 164 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.sdesc1Lrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.sDescTTLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text25);
            
            #line default
            #line hidden
            
            #line 188 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kl2Title.BottomText = String.Format(BaseConnectionModule.Resources.ElementEditors.klIndex, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text4);
            
            #line default
            #line hidden
            Utils.SetUpValidation(Kl2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, BusinessObjects.CommonRanges.MinKl, BusinessObjects.CommonRanges.MaxKl);
            
            #line 206 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kldesc2.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.klDescTT, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text16);
            
            #line default
            #line hidden
            
            #line 207 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kldesc2Lrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.klDescTTLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text17);
            
            #line default
            #line hidden
            
            #line 221 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.LVL2.BottomText = BaseConnectionModule.Resources.DbColumns.LVLS;
            
            #line default
            #line hidden
            Utils.SetUpValidation(Lvls2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, DALite.DbValuesRanges.MinLvls, DALite.DbValuesRanges.MaxLvls);
            
            #line 233 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.sdesc2.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.sDescTT, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text26);
            
            #line default
            #line hidden
            
            #line 234 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.sdesc2Lrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.sDescTTLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text27);
            
            #line default
            #line hidden
            
            #line 255 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kh1.BottomText = String.Format(BaseConnectionModule.Resources.ElementEditors.kh, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text18);
            
            #line default
            #line hidden
            Utils.SetUpValidation(Kh1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, BusinessObjects.CommonRanges.MinKh, BusinessObjects.CommonRanges.MaxKh);
            
            #line 266 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.khdesc1.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.khDescTT, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text20);
            
            #line default
            #line hidden
            
            #line 267 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.khdesc1Lrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.khDescTTLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text21);
            
            #line default
            #line hidden
            
            #line 286 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.kh2.BottomText = String.Format(BaseConnectionModule.Resources.ElementEditors.kh, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text19);
            
            #line default
            #line hidden
            Utils.SetUpValidation(Kh2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, BusinessObjects.CommonRanges.MinKh, BusinessObjects.CommonRanges.MaxKh);
            
            #line 297 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.khdesc2.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.khDescTT, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text22);
            
            #line default
            #line hidden
            
            #line 298 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            this.khdesc2Lrg.Text = String.Format(BaseConnectionModule.Resources.ElementEditors.khDescTTLrg, BaseConnectionModule.Resources.ElementEditors.TimberTimberAmendingFactors_Text23);
            
            #line default
            #line hidden
        }
        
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
            System.Uri resourceLocater = new System.Uri("/BaseConnectionModule;component/src/baseconnectionmodule/commoncontrols/elementeditors/timbertimberamendin" +
                    "gfactors.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\BaseConnectionModule\CommonControls\ElementEditors\TimberTimberAmendingFactors.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated code.")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.ym1lab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 2:
            this.Ym1ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 3:
            this.Ym1Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.Ym1DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 5:
            this.ym2lab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 6:
            this.Ym2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 7:
            this.Ym2Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.Ym2DescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.ymCommonlab = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 10:
            this.YmConnValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 11:
            this.YmCommonDesc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.YmCommonDescLrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.kl1Title = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 14:
            this.Kl1ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 15:
            this.kldesc1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.kldesc1Lrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 17:
            this.LVL1 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 18:
            this.Lvls1ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 19:
            this.sdesc1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 20:
            this.sdesc1Lrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 21:
            this.kl2Title = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 22:
            this.Kl2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 23:
            this.kldesc2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 24:
            this.kldesc2Lrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 25:
            this.LVL2 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 26:
            this.Lvls2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 27:
            this.sdesc2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 28:
            this.sdesc2Lrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 29:
            this.kh1 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 30:
            this.Kh1ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 31:
            this.khdesc1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 32:
            this.khdesc1Lrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 33:
            this.kh2 = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
            return;
            case 34:
            this.Kh2ValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
            return;
            case 35:
            this.khdesc2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.khdesc2Lrg = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
