/*
 * Checks a torque text box against a unit and range, and raises a change notice on each edit. The
 * constructor configures the validator. Later, the Forces setter and AddValidation feed forces and
 * named values into that same validator.
 */
using System.Windows.Controls;
using System.Windows.Data;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.CommonControls.ForcesControls {
    public partial class MyDefinition : UserControl {
        public delegate void ValueChanged(string propertyName, double propertyValue);

        public event ValueChanged OnValueChanged;

        public MyDefinition() {
            InitializeComponent();
            MyTorqueValidator.ExcludeProperty = BaseConnectionModule.Resources.ForcesTab.DefinerforSaving;
            Utils.SetUpValidation(MTorqueValidationRule, UnitNames.TorqueUnit, CommonRanges.MinM,CommonRanges.MaxM);

            TBMyForce.TextChanged += TBMyForce_TextChanged;
        }

        private void TBMyForce_TextChanged(object sender, TextChangedEventArgs e) {
            // Each edit reports the saving-definer resource name with 0, not the typed number.
            OnValueChanged?.Invoke(BaseConnectionModule.Resources.ForcesTab.DefinerforSaving, 0);
        }

        public InternalForces Forces { set => MyTorqueValidator.SetInternalForces(value); }

        public void AddValidation(string forceName, double forceValue) {
            MyTorqueValidator.Add(forceName, forceValue);
        }

        public Binding MyBinding => _MyBinding;

        /// <summary>
        /// Formats the given value into the complex-index resource text to set the caption.
        /// </summary>
        public string BottomIdex { set => MyText.BottomText = string.Format(BaseConnectionModule.Resources.ForcesTab.MyIndexComplex, value); }
    }
}
