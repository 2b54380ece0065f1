/*
 * Binds five per-element force editors and a Kmod control to a FourTrussForcesProxy whenever the
 * tab's DataContext changes. Each editor gets its own force set, an index from 0 to 4, the proxy
 * property name, the whole proxy and VerifyForces as its check. VerifyForces reports whether every
 * other dictionary entry carries zero axial force. Any other DataContext clears all six bindings,
 * and RefreshDataContext forces this cycle to run again.
 */
using TrussConnectionModule.BusinessObjects.Forces;
using System.Windows;
using BIMCommonUtils;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Validators;
using static BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule;

namespace TrussConnectionModule.Controls.ForcesControls
{
  /// <summary>
  /// Interaction logic for FourElementTrussForcesTab.xaml
  /// </summary>
  public partial class FourElementTrussForcesTab : UserControl
  {
    public FourElementTrussForcesTab()
    {
      InitializeComponent();

      N1.NLabelBottomText = TrussConnectionModule.Resources.Strings.BaseElementIndex3Elements;
      N2.NLabelBottomText = TrussConnectionModule.Resources.Strings.BaseElementIndex3Elements;
      N3.NLabelBottomText = TrussConnectionModule.Resources.Strings.BaseElementIndex3Elements;
      N4.NLabelBottomText = TrussConnectionModule.Resources.Strings.BaseElementIndex4Elements;
      N5.NLabelBottomText = TrussConnectionModule.Resources.Strings.BaseElementIndex5Elements;

      DataContextChanged += FourElementTrussForcesTab_DataContextChanged;
    }

    /// <summary>
    /// Returns true when every dictionary entry other than key has an NForce equal to zero by
    /// ComplexEq. For example, with entries A, B and C and key A, B at 0 and C at 5 give false. An
    /// empty dictionary, or a DataContext of another type, gives true.
    /// </summary>
    public bool VerifyForces(string key)
    {
      if (DataContext is FourTrussForcesProxy data)
      {
        bool ret = true;

        foreach (var item in data.ForcesDictionary.Keys)
        {
          if (key != item)
            ret &= ValueConversionUtils.ComplexEq(data.ForcesDictionary[item].NForce, 0);
        }
        return ret;
      }
      return true;
    }

    protected void FourElementTrussForcesTab_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (e.NewValue is FourTrussForcesProxy data)
      {
        N1.Index = 0;
        N1.PropertyName = BIMCommonUtils.StringUtils.PropertyName(() => data.N1Forces);
        N1.Forces = data;
        N1.DataContext = data.N1Forces;
        N1.VerificationFuntion = VerifyForces;

        N2.Index = 1;
        N2.PropertyName = BIMCommonUtils.StringUtils.PropertyName(() => data.N2Forces);
        N2.Forces = data;
        N2.DataContext = data.N2Forces;
        N2.VerificationFuntion = VerifyForces;

        N3.Index = 2;
        N3.PropertyName = BIMCommonUtils.StringUtils.PropertyName(() => data.N3Forces);
        N3.Forces = data;
        N3.DataContext = data.N3Forces;
        N3.VerificationFuntion = VerifyForces;

        N4.PropertyName = BIMCommonUtils.StringUtils.PropertyName(() => data.N4Forces);
        N4.Forces = data;
        N4.DataContext = data.N4Forces;
        N4.Index = 3;
        N4.VerificationFuntion = VerifyForces;

        N5.PropertyName = BIMCommonUtils.StringUtils.PropertyName(() => data.N5Forces);
        N5.Forces = data;
        N5.DataContext = data.N5Forces;
        N5.Index = 4;
        N5.VerificationFuntion = VerifyForces;

        Kmod.DataContext = data;
        return;
      }

      // Any value other than a proxy, null included, detaches every child so none keeps editing an
      // earlier force set.
      N1.DataContext = null;
      N2.DataContext = null;
      N3.DataContext = null;
      N4.DataContext = null;
      N5.DataContext = null;
      Kmod.DataContext = null;
    }

    internal void SetKmodStyle()
    {
      Kmod.SetKmodStyle();
    }

    /// <summary>
    /// Binds the controls again to the current forces, so values changed elsewhere are shown.
    /// </summary>
    internal void RefreshDataContext()
    {
      // Assigning the same object again would not raise DataContextChanged, so clearing it first
      // makes the handler run twice: once to unbind the children, then to rebind them.
      object data = DataContext;
      DataContext = null;
      DataContext = data;
    }
  }
}
