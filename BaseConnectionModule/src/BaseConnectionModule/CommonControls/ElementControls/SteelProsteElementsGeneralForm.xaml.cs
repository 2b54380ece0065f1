/*
 * A WPF form for a straight element's general data. The constructor fills the labels from
 * resources and sets up the validators with unit groups and allowed ranges. The handlers then copy
 * Lz and ld2 from the data context into two cross-validators, so each one checks against the
 * latest value of the other field.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Controls;
using System.Windows;
using System.Windows.Controls;
#region bep-gen

using BIMCommonUtils.Validators;
using System.Windows.Controls.Primitives;

#endregion bep-gen

namespace BaseConnectionModule.CommonControls.ElementControls
{
    using ElementControls = BaseConnectionModule.Resources.ElementControls;
    /// <summary>
    /// Interaction logic for SteelProsteElementsGeneralForm.xaml
    /// </summary>
    public partial class SteelProsteElementsGeneralForm : UserControl
    {
        #region Construtors

        public SteelProsteElementsGeneralForm()
        {
            InitializeComponent();

            this.DataContextChanged += StraightElementGeneral_DataContextChanged;
            LZ.MainText = ElementControls.L;
            LZ.BottomText = ElementControls.Lz;
            DlugoscDrewna.MainText = ElementControls.DlugoscDrewnaSymbol;
            DlugoscDrewna.BottomText = string.Format(ElementControls.lp, "ld");

            #region bep-gen

            // This instance is used only for lzLDValidator's unit; the other validators are each
            // given their own new Settings object.
            var settings = new Settings();
            ldValidator.ErrorMessage = ElementControls.ldlpValidationRule;
            lzLDValidator.Message = ElementControls.lzldValidationRule;
            gt.Settings = new Settings();
            gt.UnitDefinitionGroupName = UnitNames.ConnectorDimensionUnit;
            ldValidator.Settings = new Settings();
            ldValidator.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
            lzLDValidator.Unit = settings.ElementSectionUnit;
            // Lz is checked in bookmark length units, while ld2 is checked in element section
            // units, the same unit group as ldValidator and lzLDValidator.
            Utils.SetUpValidation(LzRangeValidator, UnitNames.BookmarkLengthUnit, CommonRanges.LzMin, CommonRanges.LzMax);
            Utils.SetUpValidation(Ld2RangeValidator, UnitNames.ElementSectionUnit, CommonRanges.LdMin, CommonRanges.LdMax);

            #endregion bep-gen
        }

        #endregion Construtors

        #region Event Handlers

        #region bep-gen

        private void StraightElementGeneral_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The "as" cast yields null for any other context type, so the validators keep their
            // previous reference values.
            var data = DataContext as StraightElementGeneral;
            if (data != null)
            {
                lzLDValidator.TopValue = data.ld2;
                ldValidator.BottomValue = data.Lz;
            }
        }

        /// <summary>
        /// Refreshes both cross-validators, unlike the handler below.
        /// </summary>
        private void BIMTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var data = DataContext as StraightElementGeneral;
            if (data != null)
            {
                ldValidator.BottomValue = data.Lz;
                lzLDValidator.TopValue = data.ld2;
            }
        }

        /// <summary>
        /// Updates only the ld2 bound, so ldValidator's Lz bound changes only through the handler
        /// above or a data context change.
        /// </summary>
        private void BIMTextBox_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            var data = DataContext as StraightElementGeneral;
            if (data != null)
            {
                lzLDValidator.TopValue = data.ld2;
            }
        }
        #endregion
        #endregion
    }
}
