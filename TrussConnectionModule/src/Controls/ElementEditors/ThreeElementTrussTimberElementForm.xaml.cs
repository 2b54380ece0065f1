/*
 * A WPF user control for editing one timber element of a three-element truss connection. The
 * constructor tags labels with the element number, gives each input its unit and allowed range,
 * and hooks data-context changes. Each data-context change reloads the timber-type and profile
 * combo boxes from storage, using the databases chosen in the settings. Callers reach the L combo
 * box and its difference rule through properties, and can lock or unlock the ftk field.
 */
namespace TrussConnectionModule.Controls.ElementEditors
{
    using System.Windows;
    using System.Windows.Controls;
    using BIMCommonUtils.Validators;
    using DALite;
    using BaseConnectionModule.DB;
    using BaseConnectionModule.BusinessObjects;

    /// <summary>
    /// Interaction logic for ThreeElementTrussTimberElementForm.xaml
    /// </summary>
    public partial class ThreeElementTrussTimberElementForm : UserControl
    {
        /// <summary>
        /// Created once in the constructor; its WoodMaterialDb and WoodProfileDb values choose
        /// which lists every rebind loads.
        /// </summary>
        private Settings settings;

        public ThreeElementTrussTimberElementForm(string elementNo)
        {
            InitializeComponent();
            blab.BottomText = elementNo;
            llab.BottomText = elementNo;
            // Both h labels get an empty bottom text instead of the element number.
            hlab.BottomText = "";
            hlab2.BottomText = "";

            // The height description and tooltip formats are filled with an empty argument, so
            // neither height field shows an index.
            HDesc1.Text = string.Format(TrussConnectionModule.Resources.Elements.hDesc, "");
            HDescToolTip1.Text = string.Format(TrussConnectionModule.Resources.Elements.hDescLng, "");
            HDesc2.Text = string.Format(TrussConnectionModule.Resources.Elements.hDesc, "");
            HDescToolTip2.Text = string.Format(TrussConnectionModule.Resources.Elements.hDescLng, "");

            // These label formats take the element number, so the strength and density labels
            // carry the element's index.
            t42.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.c90k, elementNo);
            rolab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Pk, elementNo);
            t52.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.t0kIndexed, elementNo);
            fvkLbl.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.fvkIndex, elementNo);

            settings = new Settings();

            // Each rule gets a unit name and a min/max pair from DbValuesRanges; both height rules
            // share the HMin–HMax range.
            BaseConnectionModule.Utils.SetUpValidation(BValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit,
                DbValuesRanges.BWoodMin, DbValuesRanges.BWoodMax);
            BaseConnectionModule.Utils.SetUpValidation(H1ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit,
                DbValuesRanges.HMin, DbValuesRanges.HMax);
            BaseConnectionModule.Utils.SetUpValidation(H2ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit,
                DbValuesRanges.HMin, DbValuesRanges.HMax);
            BaseConnectionModule.Utils.SetUpValidation(RokValidationRule, BaseConnectionModule.Resources.UnitNames.WoodDensityUnit,
                DbValuesRanges.RokMin, DbValuesRanges.RokMax);
            BaseConnectionModule.Utils.SetUpValidation(Fc90kValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit,
                DbValuesRanges.Fc90kMin, DbValuesRanges.Fc90kMax);
            BaseConnectionModule.Utils.SetUpValidation(FvkValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit,
                DbValuesRanges.FvkMin, DbValuesRanges.FvkMax);
            BaseConnectionModule.Utils.SetUpValidation(FtkValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit,
                DbValuesRanges.FtkMin, DbValuesRanges.FtkMax);

            // Subscribed last, after settings is assigned, because the handler reads settings.
            DataContextChanged += TimberElementForm_DataContextChanged;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameter cannot be null")]
        public void RebindComboboxes()
        {
            // Fresh storages are built on each call, and ItemsSource is replaced outright, so the
            // combos reflect the settings values at call time.
            MaterialStorage materials = new MaterialStorage();
            ProfileStorage profiles = new ProfileStorage();
            this.CMBTimberType.ItemsSource = materials.GetWoodMaterials((int)this.settings.WoodMaterialDb);
            this.CMBElementType.ItemsSource = profiles.GetWoodProfiles((int)this.settings.WoodProfileDb);
        }

        /// <summary>
        /// Runs on every data-context change, including a change to null, so the combo contents are
        /// reloaded each time.
        /// </summary>
        protected void TimberElementForm_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.RebindComboboxes();
        }

        public void InitLValidator(int value)
        {
            // Sets the reference value that DiffValidRule compares the L input against.
            this.DiffValidRule.ValueToCompare = value;
        }


        /// <summary>
        /// Exposes LCMBOa so that outside code can reach it.
        /// </summary>
        public ComboBox LCMBO
        {
            get
            {
                return this.LCMBOa;
            }
        }


        /// <summary>
        /// This property can only be set. True only clears read-only and leaves any style applied
        /// earlier. False applies the BackgroundBrush style and makes ftk read-only.
        /// </summary>
        public bool ShowElementStress
        {
            set
            {
                if (value)
                {
                    this.ftk.IsReadOnly = false;
                    return;
                }

                // FindResource throws if the key is missing, and the "as" cast yields null if the
                // resource is not a Style.
                Style txtBoxStyle = this.FindResource("BackgroundBrush") as Style;
                this.ftk.Style = txtBoxStyle;

                this.ftk.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Returns the same DiffValidRule instance that InitLValidator configures.
        /// </summary>
        public DifferenceValidationRule LValidator
        {
            get
            {
                return this.DiffValidRule;
            }
        }
    }
}
