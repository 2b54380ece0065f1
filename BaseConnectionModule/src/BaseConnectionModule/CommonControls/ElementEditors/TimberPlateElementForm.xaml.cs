/*
 * Code-behind for a timber plate element editor form. The constructor tags each input caption with
 * the element number and sets each validation rule's allowed range and unit group. Each change of
 * DataContext reloads the material combo box from TimberPlatesMaterialsStorage, and picking a
 * material then reloads the thickness combo box for that material. Outside code reaches the length
 * combo box and its difference rule through LCMBO, LValidator and InitLValidator.
 */
using BaseConnectionModule.DB;
using System;
using System.Linq;
using BaseConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects;
using System.ServiceModel.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BIMCommonUtils.Converters.Units;
using DALite;
using Settings = BaseConnectionModule.BusinessObjects.Settings;
using BIMCommonUtils.Validators;

namespace BaseConnectionModule.CommonControls.ElementEditors
{
    /// <summary>
    /// Interaction logic for TimberPlateElementForm.xaml
    /// </summary>
    public partial class TimberPlateElementForm
    {
        /// <summary>
        /// Read only in RebindComboboxes, where its TimberPlateMaterialDb value picks which
        /// material set to load.
        /// </summary>
        private Settings _settings;

        public TimberPlateElementForm(string elementNo)
        {
            _settings = new Settings();
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            // Each caption's lower text is a resource format string filled with elementNo, so
            // labels name the element being edited.
            t42.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.c90k, elementNo);
            rolab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Pk, elementNo);
            fvkLbl.BottomText = String.Format(BaseConnectionModule.Resources.ElementEditors.fvkIndex, elementNo);
            t52.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.t0kIndexed, elementNo);

            blab.BottomText = elementNo;
            llab.BottomText = elementNo;
            hlab.BottomText = elementNo;

            rolab.MainText = string.Format("");
            rolab.MainTextFont = new System.Windows.Media.FontFamily("Wingdings");

            // Each rule gets its own new Settings instance, not the shared _settings field, before
            // its range and unit group are set.
            RokValidationRule.Settings = new Settings();
            RokValidationRule.MinimumValue = DbValuesRanges.RokMin;
            RokValidationRule.MaximumValue = DbValuesRanges.RokMax;

            RokValidationRule.UnitDefinitionGroupName = UnitNames.WoodDensityUnit;

            Fc90kValidationRule.Settings = new Settings();
            Fc90kValidationRule.MinimumValue = DbValuesRanges.Fc90kMin;
            Fc90kValidationRule.MaximumValue = DbValuesRanges.Fc90kMax;
            Fc90kValidationRule.UnitDefinitionGroupName = UnitNames.StressUnit;
            FvkValidationRule.Settings = new Settings();
            FvkValidationRule.MinimumValue = DbValuesRanges.FvkMin;
            FvkValidationRule.MaximumValue = DbValuesRanges.FvkMax;
            FvkValidationRule.UnitDefinitionGroupName = UnitNames.StressUnit;
            FtkValidationRule.Settings = new Settings();
            FtkValidationRule.MinimumValue = DbValuesRanges.FtkMin;
            FtkValidationRule.MaximumValue = DbValuesRanges.FtkMax;
            FtkValidationRule.UnitDefinitionGroupName = UnitNames.StressUnit;

            BValidationRule.Settings = new Settings();
            BValidationRule.MinimumValue = DbValuesRanges.BWoodMin;
            BValidationRule.MaximumValue = DbValuesRanges.BWoodMax;
            BValidationRule.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;

            HValidationRule.Settings = new Settings();
            HValidationRule.MinimumValue = DbValuesRanges.HMin;
            HValidationRule.MaximumValue = DbValuesRanges.HMax;
            HValidationRule.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
        }

        /// <summary>
        /// Binding a new element reloads the material list, so its choices match the current
        /// TimberPlateMaterialDb setting.
        /// </summary>
        private void OnDataContextChanged(object o, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            RebindComboboxes();
        }

        public System.Windows.Controls.ComboBox LCMBO
        {
            get { return LCMBOa; }
        }

        public DifferenceValidationRule LValidator
        {
            get { return DiffValidRule; }
        }

        /// <summary>
        /// Writes to the same rule object that LValidator returns, so the compared value can be set
        /// before or after a caller takes that reference.
        /// </summary>
        public void InitLValidator(int value)
        {
            DiffValidRule.ValueToCompare = value;
        }

        /// <summary>
        /// Event raised when another material is selected. Thicknesses are updated
        /// to reflect the material selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMaterialComboBoxSelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            TimberPlateMaterial selectedMaterial = CMBMaterial.SelectedItem as TimberPlateMaterial;

            // A cleared selection, or an item that is not a TimberPlateMaterial, returns here and
            // leaves the thickness list as it was.
            if (selectedMaterial == null)
            {
                return;
            }

            TimberPlatesMaterialsStorage tpMaterialStorage = new TimberPlatesMaterialsStorage();
            var thicknesses = tpMaterialStorage.GetMaterialThickness(selectedMaterial, false);
            // Entries are grouped by USER_DEFINED first, so each group is sorted by thickness on
            // its own instead of mixing in one sequence.
            CMBThickness.ItemsSource = thicknesses.OrderBy(x => x.USER_DEFINED)
                                                    .ThenBy(x => x.PT_THICKNESS);
        }

        public void RebindComboboxes()
        {
            TimberPlatesMaterialsStorage tpMaterialStorage = new TimberPlatesMaterialsStorage();
            // The material database value from settings is cast to int to select which set of wood
            // materials the storage returns.
            var materials = tpMaterialStorage.GetWoodMaterials((int)_settings.TimberPlateMaterialDb.Value);
            // Lowercasing the name makes the second sort key ignore case, so names that differ
            // only in case sort next to each other.
            CMBMaterial.ItemsSource = materials.OrderBy(x => x.USER_DEFINED).ThenBy(x => x.PM_NAME.ToLower());
        }
    }
}
