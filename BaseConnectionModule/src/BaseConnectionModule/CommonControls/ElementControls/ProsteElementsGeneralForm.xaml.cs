/*
 * Builds a WPF form for the general lengths of a straight element. The constructor wires up
 * validators, unit groups and labels. The form then keeps the cross-field validators in step with
 * the bound StraightElementGeneral: the Lz validators take ld1 and ld2 as TopValue, and the ld and
 * lp validators take Lz as BottomValue. These values are refreshed when the data context changes
 * and whenever the Lz, lp or ld text changes.
 */
using System.Windows;
using System.Windows.Controls;
using BIMCommonUtils.Validators;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils.Controls;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Resources;
using BIMCommonUtils;

namespace BaseConnectionModule.CommonControls.ElementControls
{
    using ElementControls = BaseConnectionModule.Resources.ElementControls;

    /// <summary>
    /// Interaction logic for ProsteElementsGeneralForm.xaml
    /// </summary>
    public partial class ProsteElementsGeneralForm : UserControl
    {
        private static void PrepareControl(object control) { }

        /// <summary>
        /// Overwrites only the four description texts with wood variants; labels set in the
        /// constructor keep their values.
        /// </summary>
        public void ChangeDescForWood()
        {
            ld1Desc.Text = ElementControls.ld1DrewnoDesc;
            ld1DescLrg.Text = ElementControls.ld1DrewnoDescLrg;
            ld2Desc.Text = ElementControls.ld2DrewnoDesc;
            ld2DescLrg.Text = ElementControls.ld2DrewnoDescLrg;
        }

        public ProsteElementsGeneralForm()
        {
            PrepareControl(this);

            // The named controls used below are created from the XAML here, so they must not be
            // touched before this call.
            InitializeComponent();

            this.DataContextChanged += ProsteElementsGeneralForm_DataContextChanged;
            Settings settings = new Settings();

            gt.Settings = new Settings();
            ldValidator.Settings = new Settings();
            lpValidator.Settings = new Settings();

            lzLPValidator.Message = ElementControls.lzlpValidationRule;
            lzLDValidator.Message = ElementControls.lzldValidationRule;
            ldValidator.ErrorMessage = ElementControls.ldlpValidationRule;
            lpValidator.ErrorMessage = ElementControls.ldlpValidationRule;

            // The units come from the local settings instance, while gt, ldValidator and
            // lpValidator were each given their own Settings instance above.
            lzLPValidator.Unit = settings.ElementSectionUnit;
            lzLDValidator.Unit = settings.ElementSectionUnit;

            ldValidator.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
            gt.UnitDefinitionGroupName = UnitNames.BookmarkLengthUnit;
            lpValidator.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;

            LZ.MainText = ElementControls.L;
            LZ.BottomText = ElementControls.Lz;

            lp.MainText = ElementControls.lsmall;
            // The same lp format resource labels both length fields, filled with a different index
            // token for each.
            lp.BottomText = string.Format(ElementControls.lp, "LD1_INDEX");
            DlugoscDrewna.MainText = ElementControls.DlugoscDrewnaSymbol;
            DlugoscDrewna.BottomText = string.Format(ElementControls.lp, "LD2_INDEX");

            // lp and ld share the LdMin to LdMax range in the section unit, while Lz is checked in
            // the bookmark length unit.
            Utils.SetUpValidation(LzRangeValidator, UnitNames.BookmarkLengthUnit, CommonRanges.LzMin, CommonRanges.LzMax);
            Utils.SetUpValidation(LpRangeValidator, UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);
            Utils.SetUpValidation(LdRangeValidator, UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);
        }

        /// <summary>
        /// Seeds all four validators from the newly bound element. If the context is not a
        /// StraightElementGeneral, the validators keep their earlier values.
        /// </summary>
        void ProsteElementsGeneralForm_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            StraightElementGeneral element = this.DataContext as StraightElementGeneral;

            if (element != null)
            {
                lzLDValidator.TopValue = element.ld2;
                lzLPValidator.TopValue = element.ld1;
                ldValidator.BottomValue = element.Lz;
                lpValidator.BottomValue = element.Lz;
            }
        }

        /// <summary>
        /// Lz feeds both the ld and lp validators, so all four values are refreshed, including ld1
        /// and ld2.
        /// </summary>
        private void Lz_TextChanged(object sender, TextChangedEventArgs e)
        {
            StraightElementGeneral element = this.DataContext as StraightElementGeneral;

            if (element != null)
            {
                ldValidator.BottomValue = element.Lz;
                lpValidator.BottomValue = element.Lz;
                lzLPValidator.TopValue = element.ld1;
                lzLDValidator.TopValue = element.ld2;
            }
        }

        /// <summary>
        /// An lp edit touches only ld1, so only lzLPValidator, which reads ld1, is updated.
        /// </summary>
        private void lp_TextChanged(object sender, TextChangedEventArgs e)
        {
            StraightElementGeneral element = this.DataContext as StraightElementGeneral;

            if (element != null)
            {
                lzLPValidator.TopValue = element.ld1;
            }
        }

        /// <summary>
        /// Mirrors lp_TextChanged, using ld2 and lzLDValidator.
        /// </summary>
        private void ld_TextChanged(object sender, TextChangedEventArgs e)
        {
            StraightElementGeneral element = this.DataContext as StraightElementGeneral;

            if (element != null)
            {
                lzLDValidator.TopValue = element.ld2;
            }
        }
    }
}
