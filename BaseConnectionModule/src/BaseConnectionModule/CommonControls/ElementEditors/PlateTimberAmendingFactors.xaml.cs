/*
 * Sets up a WPF editor for timber amending factors in its constructor alone, with no other members
 * or shared state. Once the XAML tree is built, it fills label main and bottom texts and
 * description texts from the ElementEditors resource strings and gives the three Ym labels a Times
 * New Roman main font. It then gives each validation rule a unitless range.
 */
using System.Windows;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;
using DALite;

namespace BaseConnectionModule.CommonControls.ElementEditors
{
    /// <summary>
    ///     Interaction logic for PlateTimberAmendingFactors.xaml
    /// </summary>
    public partial class PlateTimberAmendingFactors
    {
        public PlateTimberAmendingFactors()
        {
            // This must run first, because it creates the named elements used below; touching them
            // before it would throw a NullReferenceException.
            InitializeComponent();
            ym1lab.MainText = "";
            ym2lab.MainText = "";
            ymCommonlab.MainText = "";

            // Each formatted resource in this block receives an empty argument, so its placeholder
            // is filled with nothing rather than an index.
            ym1lab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Ym, "");
            ym2lab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Ym, "");
            ymCommonlab.BottomText = BaseConnectionModule.Resources.ElementEditors.YmCommonLabIndex;
            kl1Title.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.klIndex, "");
            kl2Title.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.klIndex, "");
            khLabel.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.kh, "");

            ym2lab.MainTextFont = new FontFamily("Times New Roman"); 
            ym1lab.MainTextFont = new FontFamily("Times New Roman");
            ymCommonlab.MainTextFont = new FontFamily("Times New Roman");            
            
            LVL2.BottomText =
                LVL1.BottomText = "";

            YmCommonDescLrg.Text = BaseConnectionModule.Resources.ElementEditors.YmCommonDescLrg;

            // The chained assignment gives both material-factor descriptions one shared string;
            // the kl, s and LVL texts below follow the same pattern.
            Ym2DescLrg.Text =
                Ym1DescLrg.Text =
                    string.Format(BaseConnectionModule.Resources.ElementEditors.WoodMaterialFactorLrg, "");

            YmCommonDesc.Text = BaseConnectionModule.Resources.ElementEditors.YmCommonDesc;

            Ym2Desc.Text =
                Ym1Desc.Text = 
                    string.Format(BaseConnectionModule.Resources.ElementEditors.WoodMaterialFactor, "2");

            khdescLrg.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.khdescLrg, "");
            khdesc.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.khdesc, "");

            kldesc1Lrg.Text =
                kldesc2Lrg.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.kldescLrg, "");

            kldesc1.Text =
                kldesc2.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.kldesc, "");

            sdesc1Lrg.Text =
                sdesc2Lrg.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.sdescLrg, "");

            sdesc1.Text =
                sdesc2.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.sdesc, "");

            // Each rule gets the no-unit name plus a lower and an upper bound. The two Ym rules
            // share one range, while the connection rule uses its own.
            Utils.SetUpValidation(Ym1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinYm, CommonRanges.MaxYm);
            Utils.SetUpValidation(Ym2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinYm, CommonRanges.MaxYm);
            Utils.SetUpValidation(YmConnValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinYmConn, CommonRanges.MaxYmConn);

            Utils.SetUpValidation(Kl1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinKl, CommonRanges.MaxKl);
            Utils.SetUpValidation(Kl2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinKl, CommonRanges.MaxKl);

            // Unlike the other rules, the LVL bounds come from DbValuesRanges rather than
            // CommonRanges.
            Utils.SetUpValidation(Lvls1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls);
            Utils.SetUpValidation(Lvls2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls);
             
            // Only one kh rule is set up here, whereas kl and LVL each have two.
            Utils.SetUpValidation(Kh2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinKh, CommonRanges.MaxKh);
        }
    }
}
