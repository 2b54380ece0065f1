/*
 * WPF code-behind for a form that edits three truss element lengths and two angles. The
 * constructor sets the value ranges on the length rules and the angle validators, fills the labels
 * from numbered resource strings, and attaches the event handlers. When the bound proxy changes,
 * or when either angle text box changes, each angle-distance validator receives the other angle's
 * current value from the proxy through StoreDistance. A button handler sets the first element's
 * angle in the proxy to a right angle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Resources;

namespace TrussConnectionModule.Controls.ElementControls
{
    /// <summary>
    /// Interaction logic for ThreeElementTrussElementsGeneralForm.xaml
    /// </summary>
    public partial class ThreeElementTrussElementsGeneralForm
    {
        public ThreeElementTrussElementsGeneralForm()
        {
            InitializeComponent();

            // Each length rule uses the element section unit and the shared LdMin and LdMax
            // bounds, so all three lengths accept the same range.
            BaseConnectionModule.Utils.SetUpValidation(ld1ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);
            BaseConnectionModule.Utils.SetUpValidation(ld2ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);
            BaseConnectionModule.Utils.SetUpValidation(ld3ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);

            // This handler runs whenever a new proxy is bound. It gives the distance validators
            // their reference angles before the user types anything.
            DataContextChanged += FourElementTrussElementsGeneralForm_DataContextChanged;

            ld1.MainText = TrussConnectionModule.Resources.Elements.ElementSymbol;
            // The index argument fills the resource placeholder with the element number. Rows 2
            // and 3 below repeat this pattern with 2 and 3.
            ld1.BottomText = string.Format(TrussConnectionModule.Resources.Elements.ElementIndex, 1);
            ElLg1Name.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLength, 1);
            ElLg1Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDesc, 1);
            ElLg1DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDescLrg, 1);


            ld2.MainText = TrussConnectionModule.Resources.Elements.ElementSymbol;
            ld2.BottomText = string.Format(TrussConnectionModule.Resources.Elements.ElementIndex, 2);
            ElLg2Name.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLength, 2);
            ElLg2Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDesc, 2);
            ElLg2DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDescLrg, 2);


            ld3.MainText = TrussConnectionModule.Resources.Elements.ElementSymbol;
            ld3.BottomText = string.Format(TrussConnectionModule.Resources.Elements.ElementIndex, 3);
            ElLg3Name.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLength, 3);
            ElLg3Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDesc, 3);
            ElLg3DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDescLrg, 3);


            Alpha1.MainText = TrussConnectionModule.Resources.Elements.ElementAngle + "1";
            Alpha1.MainTextFont = new FontFamily("Basic Roman");
            Alpha1.BottomText = "1";
            // The short text names elements 1 and 2, and the large text names elements 1 and 3.
            // Alpha2 below uses 2 and 3, then 2 and 1.
            Alpha1Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDesc, 1, 2);
            Alpha1DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDescLrg, 1, 3);

            Angle1Validator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            Angle1Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            // The limits are in radians. 40° is 40·π/180 ≈ 0.698 rad, and 140° ≈ 2.443 rad.
            Angle1Validator.MinimumValue = 40 * Math.PI / 180;
            Angle1Validator.MaximumValue = Math.PI * 140 / 180;
            AngleDistance1Validator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            AngleDistance1Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            // A range of 20° is about 0.349 rad.
            AngleDistance1Validator.Range = 20 * Math.PI / 180;

            Alpha2.MainText = TrussConnectionModule.Resources.Elements.ElementAngle + "2";
            Alpha2.MainTextFont = new FontFamily("Basic Roman");
            Alpha2.BottomText = "2";

            Alpha2Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDesc, 2, 3);
            Alpha2DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDescLrg, 2, 1);

            Angle2Validator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            Angle2Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            // Alpha2 is limited to 20°–70°, which is about 0.349–1.222 rad, a narrower window than
            // Alpha1.
            Angle2Validator.MaximumValue = Math.PI * 70 / 180;
            Angle2Validator.MinimumValue = 20 * Math.PI / 180;
            AngleDistance2Validator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            AngleDistance2Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            AngleDistance2Validator.Range = 20 * Math.PI / 180;

            // Both angle boxes share one handler, so an edit to either box refreshes both distance
            // validators.
            Alapha1Value.TextChanged += AlaphaValue_TextChanged;
            Alapha2Value.TextChanged += AlaphaValue_TextChanged;

        }

        protected void AlaphaValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The handler returns early when no ThreeElementTrussElementGeneralProxy is bound, for
            // example while the DataContext is still null.
            var threeGeneralForm = this.DataContext as BusinessObjects.Elements.ThreeElementTrussElementGeneralProxy;
            if (threeGeneralForm == null) return;
            // The pairing is crossed: validator 1 stores Alpha2 and validator 2 stores Alpha1.
            // Each angle field's distance check therefore refers to the other angle.
            AngleDistance1Validator.StoreDistance("Angle", threeGeneralForm.Alpha2);
            AngleDistance2Validator.StoreDistance("Angle", threeGeneralForm.Alpha1);
        }

        protected void FourElementTrussElementsGeneralForm_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var fourGeneralForm = this.DataContext as BusinessObjects.Elements.ThreeElementTrussElementGeneralProxy;
            if (fourGeneralForm == null) return;
            // This is the same crossed pairing as in the text handler, applied when the bound
            // proxy is replaced.
            AngleDistance1Validator.StoreDistance("Angle", fourGeneralForm.Alpha2);
            AngleDistance2Validator.StoreDistance("Angle", fourGeneralForm.Alpha1);

        }

        protected void Button_Click(object sender, RoutedEventArgs e)
        {
            var generalForm = DataContext as BusinessObjects.Elements.ThreeElementTrussElementGeneralProxy;
            // Only entry 0 of _generals is changed, and it is set to π/2 (90°), which lies inside
            // Alpha1's 40°–140° window. Nothing happens when no proxy is bound.
            if (generalForm != null) generalForm._generals[0].ElementAngle = Math.PI/ 2;
        }
    }
}
