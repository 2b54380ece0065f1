/*
 * Fills in the text of a WPF panel of labelled numeric inputs and attaches a numeric range to each
 * input's validation rule. Labels, short descriptions and longer descriptions come from the
 * ElementEditors resources, and the ranges come from CommonRanges and DbValuesRanges. All of the
 * setup happens once, in the constructor, after the XAML has loaded.
 */
using System.Windows.Controls;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;
using DALite;
using EditorResources = BaseConnectionModule.Resources.ElementEditors;
using UnitNameResources = BaseConnectionModule.Resources.UnitNames;

namespace BaseConnectionModule.CommonControls.ElementEditors
{
    public partial class SteelPlateAmendingFactors : UserControl
    {
        private static void PrepareControl(object control) { }

        public SteelPlateAmendingFactors()
        {
            PrepareControl(this);
            // InitializeComponent must run before the lines below, because the named fields such
            // as ym0lab and Ym0ValidationRule are only assigned while the XAML loads; touching
            // them earlier would throw a NullReferenceException.
            InitializeComponent();

            ym0lab.MainText = string.Format("");
            ym0lab.MainTextFont = new FontFamily("");
            ym0lab.BottomText = string.Format(EditorResources.Ym0, "");
            Ym0Desc.Text = string.Format(EditorResources.Ym0Desc, "");
            Ym0DescLrg.Text = string.Format(EditorResources.Ym0DescLrg, "");

            ym1lab.MainText = string.Format("");
            ym1lab.MainTextFont = new FontFamily("");
            ym1lab.BottomText = string.Format(EditorResources.wspBezpStaliIndex, "");
            Ym1Desc.Text = string.Format(EditorResources.wspBezpStaliDesc, "");
            Ym1DescLrg.Text = string.Format(EditorResources.wspBezpStaliDescLrg, "");

            ym2lab.MainText = string.Format("");
            ym2lab.MainTextFont = new FontFamily("");
            ym2lab.BottomText = EditorResources.wspBezpDrewnaIndex + "";
            Ym2Desc.Text = string.Format(EditorResources.wspBezpDrewnaDesc, "");
            Ym2DescLrg.Text = string.Format(EditorResources.wspBezpDrewnaDescLrg, "");

            ymCommonlab.MainText = string.Format("");
            ymCommonlab.MainTextFont = new FontFamily("");
            ymCommonlab.BottomText = string.Format(EditorResources.YmCommonLabIndex, "");
            YmCommonDesc.Text = EditorResources.YmCommonDesc;
            YmCommonDescLrg.Text = EditorResources.YmCommonDescLrg;

            // Unlike the four ym labels above, the kl2 and kh2 labels take their main symbol from
            // a resource and leave MainTextFont unchanged.
            kl2lab.MainText = EditorResources.wplywDlugNaWytrzymSymbol;
            kl2lab.BottomText = EditorResources.wplywDlugNaWytrzymIndex + "";
            kldesc.Text = string.Format(EditorResources.wplywDlugNaWytrzymDesc, "");
            kldescLrg.Text = string.Format(EditorResources.wplywDlugNaWytrzymDescLrg, "");

            kh2lab.MainText = EditorResources.wplywSzerNaWytrzymSymbol;
            kh2lab.BottomText = EditorResources.wplywSzerNaWytrzymIndex + "";
            khdesc.Text = string.Format(EditorResources.wplywSzerNaWytrzymDesc, "");
            khdescLrg.Text = string.Format(EditorResources.wplywSzerNaWytrzymDescLrg, "");

            // LVL2 gets only a bottom text here; its main text and font are whatever the XAML
            // declares.
            LVL2.BottomText = "";
            sdesc2.Text = string.Format(EditorResources.sdesc, "");
            sdesc2Lrg.Text = string.Format(EditorResources.sdescLrg, "");

            // Each rule gets the NoUnit unit name plus a lower and upper bound; Ym0, Ym1 and Ym2
            // share the MinYm to MaxYm range, so changing it affects all three inputs.
            Utils.SetUpValidation(Ym0ValidationRule, UnitNameResources.NoUnit, CommonRanges.MinYm, CommonRanges.MaxYm);
            Utils.SetUpValidation(Ym1ValidationRule, UnitNameResources.NoUnit, CommonRanges.MinYm, CommonRanges.MaxYm);
            Utils.SetUpValidation(Ym2ValidationRule, UnitNameResources.NoUnit, CommonRanges.MinYm, CommonRanges.MaxYm);
            // The common factor uses its own MinYmConn to MaxYmConn range rather than the range of
            // the three ym inputs.
            Utils.SetUpValidation(YmConnValidationRule, UnitNameResources.NoUnit, CommonRanges.MinYmConn, CommonRanges.MaxYmConn);
            Utils.SetUpValidation(Kl2ValidationRule, UnitNameResources.NoUnit, CommonRanges.MinKl, CommonRanges.MaxKl);
            Utils.SetUpValidation(kh2ValidationRule, UnitNameResources.NoUnit, CommonRanges.MinKh, CommonRanges.MaxKh);
            // Unlike the other six rules, the lvls2 bounds come from DbValuesRanges instead of
            // CommonRanges.
            Utils.SetUpValidation(lvls2ValidationRule, UnitNameResources.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls);
        }
    }
}
