using BIMCommonUtils.Controls;
using BaseConnectionModule.Resources;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.CommonControls.ForcesControls;
using BaseConnectionModule.BusinessObjects.Validators;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils.Validators;

namespace BaseConnectionModule.CommonControls
{
  /// <summary>
  /// Interaction logic for SteelForcesTab.xaml
  /// </summary>
  public class SteelForcesTab : UserControl, System.Windows.Markup.IComponentConnector
  {
    internal BIMCommonUtils.Controls.BIMTextBox TBNForce;
    internal BIMCommonUtils.Validators.RangeValidationRule NForceValidationRule;
    internal BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule NForceValidator;
    internal BIMCommonUtils.Controls.BIMTextBox TBVzForce;
    internal BIMCommonUtils.Validators.RangeValidationRule VForceValidationRule;
    internal BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule VzForceValidator;
    internal BIMCommonUtils.Controls.BIMParameterTextBlock MyLabel;
    internal BIMCommonUtils.Controls.BIMTextBox TBMyForce;
    internal BIMCommonUtils.Validators.RangeValidationRule MTorqueValidationRule;
    internal BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule MyForceValidator;
    internal System.Windows.Controls.ComboBox CMBLoadType;
    internal System.Windows.Controls.ComboBox CMBUseType;
    internal BIMCommonUtils.Controls.BIMTextBox kmodFactor;
    internal BIMCommonUtils.Validators.RangeValidationRule KmodFactorValidationRule;
    internal System.Windows.Controls.Button EDIT;
    internal System.Windows.Controls.Image ModifyImage;
    private bool _contentLoaded;

    public SteelForcesTab()
    {
      InitializeComponent();
      NForceValidationRule.SetUpValidation(UnitNames.ForceUnit, CommonRanges.MinN, CommonRanges.MaxN);
      VForceValidationRule.SetUpValidation(UnitNames.ForceUnit, CommonRanges.MinV, CommonRanges.MaxV);
      MTorqueValidationRule.SetUpValidation(UnitNames.TorqueUnit, CommonRanges.MinM, CommonRanges.MaxM);
      KmodFactorValidationRule.SetUpValidation(UnitNames.NoUnit, CommonRanges.MinKmod, CommonRanges.MaxKmod);
      TBNForce.TextChanged += ForceControlChanged;
      TBVzForce.TextChanged += ForceControlChanged;
      TBMyForce.TextChanged += ForceControlChanged;
      NForceValidator.BackOffset = 0;
      VzForceValidator.BackOffset = 0;
      MyForceValidator.BackOffset = 0;

      this.DataContextChanged += (sender, e) =>
        ForcesValidationLogic.SetUpLogic(NForceValidator, VzForceValidator, MyForceValidator,
                           this.DataContext);
      //Modify button

      ModifyImage.Source = CommonImagesSources.EditIcon;
    }



    void ForceControlChanged(object sender, TextChangedEventArgs e)
    {
      ForcesValidationLogic.SetUpLogic(NForceValidator, VzForceValidator, MyForceValidator,
                             this.DataContext);
    }

    void hyperLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      System.Windows.Controls.UserControl userControl = null;
      string controlName = string.Empty;

      System.Windows.Window ow;

      if (e.Uri.ToString() == "LoadTypePopUp")
      {
        userControl =  new KlasaTrwaniaObciazeniaPopup();

        controlName = BaseConnectionModule.Resources.ForcesTab.KlasaTrwaniaObciazeniaWindowTitle;
      }

      if (e.Uri.ToString() == "UsageTypePopUp")
      {
        userControl = new KlasaUzytkowaniaKonstrukcjiPopup(); 
        controlName = BaseConnectionModule.Resources.ForcesTab.KlasaUzytkowaniaKonWindowTitle;
      }

      userControl.DataContext = this.DataContext;

      ow = ControlsUtil.ConstructPopUp(userControl, controlName);

      ow.ShowDialog();

    }
    /// <summary>
    /// Changing user's Kmod factor
    /// </summary>
    public void SetKmodStyle()
    {
      Style kmodFactorEnabled = this.FindResource("KmodFactorTextBoxEnabled") as Style;
      Style kmodFactorDisabled = this.FindResource("KmodFactorTextBoxDisabled") as Style;
      BaseConnectionModule.BusinessObjects.Forces.InternalForces forces = DataContext as BaseConnectionModule.BusinessObjects.Forces.InternalForces;
      if (kmodFactorEnabled != null && kmodFactorDisabled != null && forces != null)
        if (forces.UserDefinedKmod)
          kmodFactor.Style= kmodFactorEnabled;
        else
          kmodFactor.Style = kmodFactorDisabled;
    }
    /// <summary>
    /// Switches editing of the Kmod factor on or off
    /// </summary>
    void button2_Click(object sender, RoutedEventArgs e)
    {
      Style kmodFactorEnabled = this.FindResource("KmodFactorTextBoxEnabled") as Style;
      Style kmodFactorDisabled = this.FindResource("KmodFactorTextBoxDisabled") as Style;
      Button button = sender as Button;

      if (kmodFactorEnabled == null || kmodFactorDisabled == null)
        return;

      if (kmodFactor.Style != kmodFactorEnabled)
      {
        kmodFactor.Style = kmodFactorEnabled;
        button.Tag = true;
      }
      else
      {
        kmodFactor.Style = kmodFactorDisabled;
        button.Tag = false;
      }

    }
    /// <summary>
    /// InitializeComponent
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (_contentLoaded)
      {
        return;
      }
      _contentLoaded = true;
      System.Uri resourceLocater = new System.Uri("/BaseConnectionModule;component/src/baseconnectionmodule/commoncontrols/s" +
              "teelforcestab.xaml", System.UriKind.Relative);
      System.Windows.Application.LoadComponent(this, resourceLocater);
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
        case 1:
          this.TBNForce = ((BIMCommonUtils.Controls.BIMTextBox)(target));
          return;
        case 2:
          this.NForceValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
          return;
        case 3:
          this.NForceValidator = ((BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule)(target));
          return;
        case 4:
          this.TBVzForce = ((BIMCommonUtils.Controls.BIMTextBox)(target));
          return;
        case 5:
          this.VForceValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
          return;
        case 6:
          this.VzForceValidator = ((BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule)(target));
          return;
        case 7:
          this.MyLabel = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
          return;
        case 8:
          this.TBMyForce = ((BIMCommonUtils.Controls.BIMTextBox)(target));
          return;
        case 9:
          this.MTorqueValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
          return;
        case 10:
          this.MyForceValidator = ((BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule)(target));
          return;
        case 11:
          this.CMBLoadType = ((System.Windows.Controls.ComboBox)(target));
          return;
        case 12:
          ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.hyperLink_RequestNavigate);
          return;
        case 13:
          this.CMBUseType = ((System.Windows.Controls.ComboBox)(target));
          return;
        case 14:
          ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.hyperLink_RequestNavigate);
          return;
        case 15:
          this.kmodFactor = ((BIMCommonUtils.Controls.BIMTextBox)(target));
          return;
        case 16:
          this.KmodFactorValidationRule = ((BIMCommonUtils.Validators.RangeValidationRule)(target));
          return;
        case 17:
          this.EDIT = ((System.Windows.Controls.Button)(target));
          
          this.EDIT.Click += new System.Windows.RoutedEventHandler(this.button2_Click);
          
          return;
        case 18:
          this.ModifyImage = ((System.Windows.Controls.Image)(target));
          return;
      }
      this._contentLoaded = true;
    }
  }
}
