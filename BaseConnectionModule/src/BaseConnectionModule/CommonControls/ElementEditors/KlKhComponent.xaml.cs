/*
 * Labels and validates the kl, kh and level inputs for one numbered element. Assigning the
 * write-only index writes that index into each caption and tooltip, then gives three validation
 * rules fixed unitless ranges.
 */
namespace BaseConnectionModule.CommonControls.ElementEditors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.Resources;
    using BIMCommonUtils.Controls;
    using BIMCommonUtils.Validators;
    using DALite;

    public partial class KlKhComponent : UserControl
    {
        public KlKhComponent()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// There is no getter, so the index cannot be read back. Captions and validation ranges are
        /// set only when it is assigned.
        /// </summary>
        public string ElementIndex
        {
            set
            {
                this.klTitle.BottomText = string.Format(ElementEditors.klIndex, value);
                this.kldesc.Text = string.Format(ElementEditors.klDescTT, value);
                this.kldescLrg.Text = string.Format(ElementEditors.klDescTTLrg, value);
                this.sdesc.Text = string.Format(ElementEditors.sDescTT, value);
                this.sdescLrg.Text = string.Format(ElementEditors.sDescTTLrg, value);
                // The level caption shows the raw index, with no format string.
                this.LVL.BottomText = value;
                this.kh.BottomText = string.Format(ElementEditors.kh, value);
                this.khdesc.Text = string.Format(ElementEditors.khDescTT, value);
                this.khdescLrg.Text = string.Format(ElementEditors.khDescTTLrg, value);

                // These ranges do not depend on the index, so assigning it again applies the same
                // limits.
                Utils.SetUpValidation(this.KlValidationRule, UnitNames.NoUnit, CommonRanges.MinKl, CommonRanges.MaxKl);
                Utils.SetUpValidation(this.KhValidationRule, UnitNames.NoUnit, CommonRanges.MinKh, CommonRanges.MaxKh);
                Utils.SetUpValidation(this.LvlsValidationRule, UnitNames.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls);
            }
        }
    }
}
