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
        private Settings settings;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameter cannot be null")]
        public void RebindComboboxes()
        {
            MaterialStorage materials = new MaterialStorage();
            ProfileStorage profiles = new ProfileStorage();
            // Throws if settings is null; the selected database enum is passed to storage as its
            // integer value.
            this.CMBTimberType.ItemsSource = materials.GetWoodMaterials((int)this.settings.WoodMaterialDb);
            this.CMBElementType.ItemsSource = profiles.GetWoodProfiles((int)this.settings.WoodProfileDb);
        }

        protected void TimberElementForm_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each data context change rebuilds both lists from the databases named in settings.
            this.RebindComboboxes();
        }

        public void InitLValidator(int value)
        {
            // The length field's entry is checked against this value.
            this.DiffValidRule.ValueToCompare = value;
        }


        public ComboBox LCMBO
        {
            get
            {
                return this.LCMBOa;
            }
        }


        public bool ShowElementStress
        {
            set
            {
                // Editable mode returns early, so the field keeps whatever style it already has.
                if (value)
                {
                    this.ftk.IsReadOnly = false;
                    return;
                }

                // Hiding only styles the box; showing never clears that style, so once hidden the
                // field keeps the read-only look even after it is made editable again.
                Style txtBoxStyle = this.FindResource("BackgroundBrush") as Style;
                this.ftk.Style = txtBoxStyle;

                this.ftk.IsReadOnly = true;
            }
        }

        public DifferenceValidationRule LValidator
        {
            get
            {
                return this.DiffValidRule;
            }
        }
    }
}
