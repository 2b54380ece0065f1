/*
 * Code-behind for a WPF editor of a four-element truss timber member: it fills the profile and
 * material combo boxes from storage classes, formats label texts from resource strings, and
 * attaches min/max ranges with units to the input validation rules. The constructor creates the
 * Settings object and then subscribes to DataContextChanged, so every later DataContext change
 * refills both combo boxes from the databases that Settings selects. Callers can also set the
 * length-difference comparison value, reach the length combo box and validator, and switch the ftk
 * field between editable and read-only.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DALite;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Validators;
using TrussConnectionModule.Resources;

namespace TrussConnectionModule.Controls.ElementEditors
    {
    /// <summary>
    /// Логика взаимодействия для FourElementTrussTimberElementForm.xaml
    /// </summary>
    public partial class FourElementTrussTimberElementForm
        {
        /// <summary>
        /// Created in the constructor and read on every rebind, where WoodProfileDb and
        /// WoodMaterialDb, cast to int, choose which database the lists come from.
        /// </summary>
        private Settings settings;

        /// <summary>
        /// Builds new MaterialStorage and ProfileStorage objects on each call and replaces both
        /// ItemsSource lists outright, so any earlier selection is bound against a new list.
        /// </summary>
        public void RebindComboboxes()
            {
            MaterialStorage materialStorage = new MaterialStorage();
            ProfileStorage profileStorage = new ProfileStorage();
            CMBElementType.ItemsSource = profileStorage.GetWoodProfiles((int)settings.WoodProfileDb);
            CMBTimberType.ItemsSource = materialStorage.GetWoodMaterials((int)settings.WoodMaterialDb);
            }

        /// <summary>
        /// Fires on each DataContext change, so a newly bound element always gets lists loaded from
        /// the current settings.
        /// </summary>
        protected void TimberElementForm_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
            RebindComboboxes();
            }

        /// <summary>
        /// Инициализация формы редактирования библиотечных свойств для элементов четырёхэлементной стропильной фермы
        /// </summary>
        /// <param name="elementNo">атрибут tag для маркировки стержневого элемента</param>
        public FourElementTrussTimberElementForm(string elementNo)
            {
            InitializeComponent();
            elementNo = "";
            blab.BottomText = elementNo;
            llab.BottomText = elementNo;
            hlab.BottomText = "";
            hlab2.BottomText = "";
            hlab3.BottomText = "";
            rolab.MainText = string.Format("");
            rolab.MainTextFont = new FontFamily("");

            HDesc1.Text = string.Format(TrussConnectionModule.Resources.Elements.hDesc, "");
            HDescToolTip1.Text = string.Format(TrussConnectionModule.Resources.Elements.hDescLng, "");
            HDesc2.Text = string.Format(TrussConnectionModule.Resources.Elements.hDesc, "");
            HDescToolTip2.Text = string.Format(TrussConnectionModule.Resources.Elements.hDescLng, "");
            HDesc3.Text = string.Format(TrussConnectionModule.Resources.Elements.hDesc, "");
            HDescToolTip3.Text = string.Format(TrussConnectionModule.Resources.Elements.hDescLng, "");

            // These BottomText values are the resource format strings with elementNo passed as the
            // format argument.
            t42.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.c90k, elementNo);
            rolab.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.Pk, elementNo);
            this.t52.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.t0kIndexed, elementNo);
            fvkLbl.BottomText = string.Format(BaseConnectionModule.Resources.ElementEditors.fvkIndex, elementNo);

            // This must run before the DataContextChanged subscription below, because the handler
            // reads settings through RebindComboboxes.
            settings = new Settings();

            // Each rule gets a unit name and a min/max pair from DbValuesRanges; width uses
            // wood-specific bounds, while the three heights share HMin/HMax.
            BaseConnectionModule.Utils.SetUpValidation(this.BValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit,
                DbValuesRanges.BWoodMin, DbValuesRanges.BWoodMax);

            BaseConnectionModule.Utils.SetUpValidation(this.H1ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit,
                DbValuesRanges.HMin, DbValuesRanges.HMax);

            BaseConnectionModule.Utils.SetUpValidation(this.H2ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit,
                DbValuesRanges.HMin, DbValuesRanges.HMax);

            BaseConnectionModule.Utils.SetUpValidation(this.H3ValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit,
                DbValuesRanges.HMin, DbValuesRanges.HMax);

            BaseConnectionModule.Utils.SetUpValidation(this.RokValidationRule, BaseConnectionModule.Resources.UnitNames.WoodDensityUnit,
                DbValuesRanges.RokMin, DbValuesRanges.RokMax);

            BaseConnectionModule.Utils.SetUpValidation(this.Fc90kValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit,
                DbValuesRanges.Fc90kMin, DbValuesRanges.Fc90kMax);

            BaseConnectionModule.Utils.SetUpValidation(this.FvkValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit,
                DbValuesRanges.FvkMin, DbValuesRanges.FvkMax);

            BaseConnectionModule.Utils.SetUpValidation(this.FtkValidationRule, BaseConnectionModule.Resources.UnitNames.StressUnit,
                DbValuesRanges.FtkMin, DbValuesRanges.FtkMax);

            // The combo boxes are first filled when the DataContext changes after this line, or
            // when RebindComboboxes is called directly.
            this.DataContextChanged += TimberElementForm_DataContextChanged;
            }

        /// <summary>
        /// Задаёт значение для сравнения в правиле проверки длины
        /// </summary>
        /// <param name="value">значение для сравнения</param>
        public void InitLValidator(int value)
            {
            // DiffValidRule is the same object that LValidator returns, so this value applies
            // wherever that rule is used.
            DiffValidRule.ValueToCompare = value;
            }

        /// <summary>
        /// Read-only access to the length combo box LCMBOa defined in the XAML.
        /// </summary>
        public ComboBox LCMBO
            {
            get { return LCMBOa; }
            }

        /// <summary>
        /// Разрешает редактирование ftk (true) или делает поле только для чтения (false)
        /// </summary>
        public bool ShowElementStress
            {
            // The property has a setter only; passing true just clears IsReadOnly.
            set
                {
                if (value)
                    {
                    ftk.IsReadOnly = false;
                    }
                else
                    {
                    // FindResource searches up the resource tree and throws if the key is missing;
                    // the "as" cast yields null if the resource is not a Style.
                    Style style = this.FindResource("TextBoxReadOnly") as Style;
                    ftk.Style = style;
                    ftk.IsReadOnly = true;
                    }
                }
            }

        /// <summary>
        /// Проверка на разность длин элемента фермы
        /// </summary>
        public DifferenceValidationRule LValidator { get { return DiffValidRule; } }
        }
    }
