/*
 * Sets up an editor control with three gamma-labelled input rows: two numbered rows, 1 and 2, and
 * a common connection row. The constructor fills each row's label and its short and long
 * descriptions from localized resources, attaches range validation and sets the label font.
 * SetYm1Desc and SetYm2Desc replace those defaults for the numbered rows only.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;

namespace BaseConnectionModule.CommonControls.ElementEditors
{
    /// <summary>
    /// Interaction logic for GammaComponents.xaml
    /// </summary>
    public partial class GammaComponents : UserControl
    {
        public GammaComponents()
        {
            // InitializeComponent must run first, because it creates the named elements and
            // validation rules that the lines below assign to.
            InitializeComponent();

            ym1lab.MainText = string.Format("GammaSymbol");
            // The row number "1" is inserted into the localized Ym pattern to form the label's
            // lower text.
            ym1lab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Ym, "1");
            Ym1Desc.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDesc, "1");
            Ym1DescLrg.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDescLrg, "1");
            // Rows 1 and 2 share the MinYm to MaxYm range, with no unit, while the common row uses
            // the separate connection range.
            Utils.SetUpValidation(Ym1ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinYm, CommonRanges.MaxYm);
            ym1lab.MainTextFont = new System.Windows.Media.FontFamily(BaseConnectionModule.Resources.ElementEditors.WindsorScriptFontFamily);

            ym2lab.MainText = string.Format("GammaSymbol");
            ymCommonlab.MainText = string.Format("GammaSymbol");
            ym2lab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Ym, "2");
            ymCommonlab.BottomText = BaseConnectionModule.Resources.ElementEditors.YmCommonLabIndex;
            Ym2Desc.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDesc, "2");
            YmCommonDesc.Text = BaseConnectionModule.Resources.ElementEditors.gammaConnDesc;
            Ym2DescLrg.Text = string.Format(BaseConnectionModule.Resources.ElementEditors.gammaMdDescLrg, "2");
            YmCommonDescLrg.Text = BaseConnectionModule.Resources.ElementEditors.gammaConnDescLrg;
            Utils.SetUpValidation(Ym2ValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinYm, CommonRanges.MaxYm);
            Utils.SetUpValidation(YmConnValidationRule, BaseConnectionModule.Resources.UnitNames.NoUnit, CommonRanges.MinYmConn, CommonRanges.MaxYmConn);
            ym2lab.MainTextFont = new System.Windows.Media.FontFamily(BaseConnectionModule.Resources.ElementEditors.WindsorScriptFontFamily);
            ymCommonlab.MainTextFont = new System.Windows.Media.FontFamily(BaseConnectionModule.Resources.ElementEditors.WindsorScriptFontFamily);
        }

        /// <summary>
        /// The index goes to the label's lower text, and the two descriptions go to the short and
        /// long text blocks.
        /// </summary>
        public void SetYm1Desc(string index, string description, string descriptionLrg)
        {
            this.ym1lab.BottomText = index;
            Ym1Desc.Text = description;
            Ym1DescLrg.Text = descriptionLrg;
        }

        public void SetYm2Desc(string index, string description, string descriptionLrg)
        {
            this.ym2lab.BottomText = index;
            Ym2Desc.Text = description;
            Ym2DescLrg.Text = descriptionLrg;
        }

    }
}
