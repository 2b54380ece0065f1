/*
 * Code-behind for a timber element editor. The constructor labels each input with the element
 * number and gives each validation rule a unit name and a min/max range from DbValuesRanges.
 * Whenever the DataContext changes, the wood material and profile comboboxes are reloaded from
 * storage, using database ids read from a Settings instance. Callers can set the value
 * DiffValidRule compares against, switch the ftk field between editable and read-only, and reach
 * LCMBOa and DiffValidRule through properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects;
using DALite;
using BIMCommonUtils.Validators;
using Settings = BaseConnectionModule.BusinessObjects.Settings;
using BaseConnectionModule.DB;

namespace BaseConnectionModule.CommonControls.ElementEditors
{
    /// <summary>
    /// Interaction logic for TimberElementForm.xaml
    /// </summary>
    public partial class TimberElementForm
    {
        /// <summary>
        /// Created in the constructor before the DataContextChanged handler is attached, so
        /// RebindComboboxes always finds it set.
        /// </summary>
        private Settings settings;
        public void RebindComboboxes()
        {
            // Each call builds a new storage object and replaces the whole ItemsSource, with the
            // configured database ids cast to int.
            CMBTimberType.ItemsSource = new MaterialStorage().GetWoodMaterials((int)settings.WoodMaterialDb.Value);
            CMBElementType.ItemsSource = new ProfileStorage().GetWoodProfiles((int)settings.WoodProfileDb.Value);
        }

        private void MainGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Reloading on every DataContext change refreshes both lists for each newly bound
            // element.
            RebindComboboxes();
        }
        public TimberElementForm(string elementNo)
        {
            this.settings = new Settings();
            // Must run before the named controls and validation rules below are touched, since it
            // creates them.
            InitializeComponent();
            DataContextChanged += MainGrid_DataContextChanged;
            rolab.MainText = string.Format(BaseConnectionModule.Resources.ElementEditors.rm);
            rolab.MainTextFont = new FontFamily(BaseConnectionModule.Resources.ElementEditors.FontFamily);
            rolab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Pk, elementNo);
            // Each SetUpValidation call pairs a rule with the unit name shown to the user and its
            // allowed bounds.
            Utils.SetUpValidation(RokValidationRule, BaseConnectionModule.Resources.UnitNames.WoodDensityUnit, DbValuesRanges.RokMin,
                                  DbValuesRanges.RokMax);
            t42.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.c90k, elementNo);
            t52.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.t0kIndexed, elementNo);
            fvkLbl.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.fvkIndex, elementNo);
            blab.BottomText = elementNo;
            hlab.BottomText = elementNo;
            llab.BottomText = elementNo;
            Utils.SetUpValidation(BValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, DbValuesRanges.BWoodMin,
                                  DbValuesRanges.BWoodMax);
            Utils.SetUpValidation(HValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, DbValuesRanges.HMin,
                                  DbValuesRanges.HMax);
            Utils.SetUpValidation(Fc90kValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.Fc90kMin,
                                  DbValuesRanges.Fc90kMax);
            Utils.SetUpValidation(FvkValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FvkMin,
                                  DbValuesRanges.FvkMax);
            Utils.SetUpValidation(FtkValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FtkMin,
                                  DbValuesRanges.FtkMax);
        }
        public void InitLValidator(int value)
        {
            // The caller supplies the reference value the difference rule checks entered input
            // against.
            DiffValidRule.ValueToCompare = value;
        }

        public ComboBox LCMBO
        {
            get => LCMBOa;
        }

        public bool ShowElementStress
        {
            set
            {
                // The read-only style is applied only when disabling; setting true later changes
                // IsReadOnly but leaves the style as it is.
                if (!value)
                {
                    var stylebutEnabled = this.FindResource("FTkReadOnlyStyle") as Style;
                    ftk.Style = stylebutEnabled;
                }
                ftk.IsReadOnly = !value;
            }
        }

        public DifferenceValidationRule LValidator
        {
            get => DiffValidRule;
        }
    }
}
