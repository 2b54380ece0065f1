/*
 * Code-behind for a form where the user edits a four-member truss joint: three angles between
 * members (Alpha1–Alpha3) and four member lengths (ld1–ld4). The constructor fills labels from
 * resource strings, sets range checks on the angle and length inputs, and subscribes the handlers.
 * Whenever the bound FourElementTrussElementGeneralProxy changes, or any angle text box is edited,
 * each angle-distance validator is given the other two current angles. A button handler sets the
 * first member's angle to 90 degrees, but only when the DataContext is a three-member proxy.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BIMCommonUtils;
using BaseConnectionModule;
using TrussConnectionModule.BusinessObjects.Elements;
using Utils = BaseConnectionModule.Utils;

namespace TrussConnectionModule.Controls.ElementControls
{
    /// <summary>
    /// 四杆桁架节点杆件常规参数表单（杆件夹角、杆件长度）
    /// </summary>
    public partial class FourElementTrussElementsGeneralForm
    {
        /// <summary>
        /// 构造
        /// </summary>
        public FourElementTrussElementsGeneralForm()
        {
            // Must run first: every named control used below (Alpha1, ld1, the validators and so
            // on) is created from the XAML here and would be null before this call.
            InitializeComponent();

            // All three angle headers share one description string and the truss icon font, so
            // each angle differs only by its place in the layout.
            Alpha1.MainText = TrussConnectionModule.Resources.Elements.ElementAngleDesc;
            Alpha2.MainText = TrussConnectionModule.Resources.Elements.ElementAngleDesc;
            Alpha3.MainText = TrussConnectionModule.Resources.Elements.ElementAngleDesc;
            Alpha1.MainTextFont = new FontFamily(TrussConnectionModule.Resources.FontFamilyNames.FontTrussIcon);
            Alpha2.MainTextFont = new FontFamily(TrussConnectionModule.Resources.FontFamilyNames.FontTrussIcon);
            Alpha3.MainTextFont = new FontFamily(TrussConnectionModule.Resources.FontFamilyNames.FontTrussIcon);
            // Bottom captions of the angle headers are cleared, while the member headers below get
            // an index caption.
            Alpha1.BottomText = "";
            Alpha2.BottomText = "";
            Alpha3.BottomText = "";

            ld1.MainText = TrussConnectionModule.Resources.Elements.ElementSymbol;
            // Formatting with an empty argument fills the index placeholder with nothing, so the
            // caption shows only the template's fixed text and not a member number.
            ld1.BottomText = string.Format(TrussConnectionModule.Resources.Elements.ElementIndex, "");
            ld2.MainText = TrussConnectionModule.Resources.Elements.ElementSymbol;
            ld2.BottomText = string.Format(TrussConnectionModule.Resources.Elements.ElementIndex, "");
            ld3.MainText = TrussConnectionModule.Resources.Elements.ElementSymbol;
            ld3.BottomText = string.Format(TrussConnectionModule.Resources.Elements.ElementIndex, "");
            ld4.MainText = TrussConnectionModule.Resources.Elements.ElementSymbol;
            ld4.BottomText = string.Format(TrussConnectionModule.Resources.Elements.ElementIndex, "");

            // Name and description labels for the four lengths use the same empty-argument
            // formatting, so all four rows read the same.
            this.ElLg1Name.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLength, "");
            this.ElLg2Name.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLength, "");
            this.ElLg3Name.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLength, "");
            this.ElLg4Name.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLength, "");

            this.ElLg1Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDesc, "");
            this.ElLg2Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDesc, "");
            this.ElLg3Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDesc, "");
            this.ElLg4Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDesc, "");
            // The angle description gets two empty arguments, which cover up to two placeholders
            // in its template.
            this.Alpha1Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDesc, "", "");
            this.Alpha2Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDesc, "", "");
            this.Alpha3Desc.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDesc, "", "");

            // These are the larger-text variants of the same length and angle descriptions, set in
            // member order: length 1, angle 1, length 2, and so on.
            this.ElLg1DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDescLrg, "");
            this.Alpha1DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDescLrg, "", "");
            this.ElLg2DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDescLrg, "");
            this.Alpha2DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDescLrg, "", "");
            this.ElLg3DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDescLrg, "");
            this.Alpha3DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementAngleDescLrg, "", "");
            this.ElLg4DescLrg.Text = string.Format(TrussConnectionModule.Resources.Elements.ElementLengthDescLrg, "");

            // Each validator gets its own new Settings object before its limits are set.
            this.Angle1Validator.Settings = new Settings();
            Angle2Validator.Settings = new Settings();
            Angle3Validator.Settings = new Settings();
            AngleDistance1Validator.Settings = new Settings();
            AngleDistance2Validator.Settings = new Settings();
            AngleDistance3Validator.Settings = new Settings();

            // Each angle has its own allowed band, and the bands shift down from Alpha1 to Alpha3.
            // Angle1 is the widest-placed band, Angle3 the lowest, and Angle2's band overlaps
            // both.
            Angle1Validator.MinimumValue = 1.91986218;
            Angle1Validator.MaximumValue = 2.7925268;
            Angle2Validator.MinimumValue = 0.698131701;
            Angle2Validator.MaximumValue = 2.44346095;
            Angle3Validator.MinimumValue = 0.34906585;
            Angle3Validator.MaximumValue = 1.22173048;
            // All three distance validators use the same range value, which is also Angle3's
            // minimum.
            AngleDistance1Validator.Range = 0.34906585;
            AngleDistance2Validator.Range = 0.34906585;
            AngleDistance3Validator.Range = 0.34906585;

            // Only Angle1 gets display limits, and they differ from its checking limits of
            // 1.91986218 to 2.7925268. They equal Angle3's band (0.34906585 to 1.22173048).
            Angle1Validator.DisplayMinimumValue = 0.34906585;
            Angle1Validator.DisplayMaximumValue = 1.22173048;

            // All six angle validators are tied to the angle unit group, so their limits and input
            // use the same angle units.
            this.Angle1Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            Angle2Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            Angle3Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            AngleDistance1Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            AngleDistance2Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;
            AngleDistance3Validator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.AngleUnit;

            // The four member lengths share one unit group and the same shared minimum and maximum
            // from CommonRanges.
            Utils.SetUpValidation(ld1ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);
            Utils.SetUpValidation(ld2ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);
            Utils.SetUpValidation(ld3ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);
            Utils.SetUpValidation(ld4ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);

            // Both the DataContextChanged handler and the TextChanged handler run the same refresh
            // of the distance validators. The first covers a new proxy being bound, and the second
            // covers edits to any of the three angle boxes.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.FourElementTrussElementsGeneralForm_DataContextChanged);
            // One handler serves all three angle text boxes, so editing any angle refreshes every
            // distance validator, not only the edited one.
            this.Alapha1Value.TextChanged += new TextChangedEventHandler(this.AlaphaValue_TextChanged);
            Alapha2Value.TextChanged += new TextChangedEventHandler(this.AlaphaValue_TextChanged);
            this.Alapha3Value.TextChanged += new TextChangedEventHandler(this.AlaphaValue_TextChanged);
        }

        /// <summary>
        /// 改变节点杆件夹角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AlaphaValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            // The handler does nothing unless the DataContext is a
            // FourElementTrussElementGeneralProxy, for example before a proxy is bound.
            var proxy = this.DataContext as FourElementTrussElementGeneralProxy;
            if (proxy != null)
            {
                // Each distance validator N receives the two angles other than AlphaN: validator 1
                // gets Alpha2 and Alpha3, validator 2 gets Alpha1 and Alpha3, and validator 3 gets
                // Alpha2 and Alpha1. The values come from the proxy, not from the text box that
                // fired the event.
                this.AngleDistance1Validator.StoreDistance("", proxy.Alpha2);
                this.AngleDistance1Validator.StoreDistance("", proxy.Alpha3);
                this.AngleDistance2Validator.StoreDistance("", proxy.Alpha1);
                this.AngleDistance2Validator.StoreDistance("", proxy.Alpha3);
                this.AngleDistance3Validator.StoreDistance("", proxy.Alpha2);
                this.AngleDistance3Validator.StoreDistance("", proxy.Alpha1);
            }
        }

        /// <summary>
        /// 数据上下文改变时更新杆件夹角检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FourElementTrussElementsGeneralForm_DataContextChanged(object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // Same check and same six StoreDistance calls as the text handler, so the validators
            // hold the new proxy's angles as soon as it is bound.
            var fourElementTrussElementGeneralProxy1 = this.DataContext as
                FourElementTrussElementGeneralProxy;
            if (fourElementTrussElementGeneralProxy1 != null)
            {
                this.AngleDistance1Validator.StoreDistance("", fourElementTrussElementGeneralProxy1.Alpha2);
                this.AngleDistance1Validator.StoreDistance("", fourElementTrussElementGeneralProxy1.Alpha3);
                this.AngleDistance2Validator.StoreDistance("", fourElementTrussElementGeneralProxy1.Alpha1);
                this.AngleDistance2Validator.StoreDistance("", fourElementTrussElementGeneralProxy1.Alpha3);
                this.AngleDistance3Validator.StoreDistance("", fourElementTrussElementGeneralProxy1.Alpha2);
                this.AngleDistance3Validator.StoreDistance("", fourElementTrussElementGeneralProxy1.Alpha1);
            }
        }

        /// <summary>
        /// 将第一根杆件角度设为90度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button_Click(Object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers, this one casts to ThreeElementTrussElementGeneralProxy.
            // When the DataContext is the four-member proxy, the cast yields null and the click
            // changes nothing.
            ThreeElementTrussElementGeneralProxy threeElementTrussElementGeneralProxy1 =
                this.DataContext as ThreeElementTrussElementGeneralProxy;
            // When it applies, the first entry of _generals is cast to ElementGeneral and its
            // ElementAngle is set to 1.5707963267948966, which is π/2, matching the summary's 90
            // degrees.
            if (threeElementTrussElementGeneralProxy1 != null)
            {
                ((ElementGeneral)threeElementTrussElementGeneralProxy1._generals[0]).ElementAngle =
                    1.5707963267948966;
            }
        }
    }
}
