/*
 * Provides the editor control for one steel plate element, with size, strength and material
 * inputs. The constructor writes the element number under the three size labels and gives four
 * validation rules a unit group, a Settings object and a minimum and maximum. Each DataContext
 * change reloads the steel material list, so the choices follow the newly bound element. Callers
 * can reach the L combo box and its difference rule through properties, and can set the rule's
 * comparison value.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Validators;
using DALite;
using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls.ElementEditors
{
    /// <summary>
    /// Interaction logic for steel plate
    /// </summary>
    public partial class SteelPlateElementForm : UserControl
    {
        /// <summary>
        /// Created once in the constructor; its SteelMaterialDb value selects which steel materials
        /// RebindComboboxes loads.
        /// </summary>
        private Settings StorageSettings;

        private void ElementDC_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RebindComboboxes();
        }

        public SteelPlateElementForm(string elementNo)
        {
            StorageSettings = new Settings();

            // Named controls and rules only exist after InitializeComponent, so every assignment
            // below must come after this call.
            InitializeComponent();

            blab.BottomText = elementNo;
            hlab.BottomText = elementNo;
            llab.BottomText = elementNo;

            this.DataContextChanged += ElementDC_DataContextChanged;

            ((BIMCommonValidationRule)HValidationRule).UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
            // Each rule gets its own new Settings object instead of sharing StorageSettings.
            HValidationRule.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            HValidationRule.MaximumValue = DbValuesRanges.HMax;
            HValidationRule.MinimumValue = DbValuesRanges.HMin;

            ((BIMCommonValidationRule)FyValidationRule).UnitDefinitionGroupName = UnitNames.StressUnit;
            FyValidationRule.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            FyValidationRule.MaximumValue = DbValuesRanges.FyMax;
            FyValidationRule.MinimumValue = DbValuesRanges.FyMin;

            ((BIMCommonValidationRule)FuValidationRule).UnitDefinitionGroupName = UnitNames.StressUnit;
            FuValidationRule.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            FuValidationRule.MaximumValue = DbValuesRanges.FuMax;
            FuValidationRule.MinimumValue = DbValuesRanges.FuMin;

                ((BIMCommonValidationRule)BValidationRule).UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
            BValidationRule.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            BValidationRule.MaximumValue = DbValuesRanges.BSteelMax;
            BValidationRule.MinimumValue = DbValuesRanges.BSteelMin;
        }
        /// <summary>
        /// Sets the value that DiffValidRule compares input against.
        /// </summary>
        public void InitLValidator(int value)
        {
            DiffValidRule.ValueToCompare = value;
        }
        public ComboBox LCMBO
        {
            get
            {
                return LCMBOa;
            }
        }

        public DifferenceValidationRule LValidator
        {
            get
            {
                return DiffValidRule;
            }
        }

        private void CMBMaterialType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Builds a new MaterialStorage on each call and replaces ItemsSource, dropping the
        /// previous list.
        /// </summary>
        public void RebindComboboxes()
        {
            MaterialStorage ms = new MaterialStorage();
            CMBMaterialType.ItemsSource = ms.GetSteelMaterials((int)StorageSettings.SteelMaterialDb.Value);
        }
    }

}
