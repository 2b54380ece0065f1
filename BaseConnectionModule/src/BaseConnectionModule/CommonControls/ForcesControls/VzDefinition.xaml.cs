/*
 * Provides an input control for one Vz force value. The set-only Forces, the Index and
 * AddValidation all pass their data to VzForceValidator, while construction attaches a range rule
 * and the change handlers. Each text edit raises OnValueChanged, and a ForcesPair data context
 * sets the label's one-based index.
 */
#pragma warning disable 1591

namespace BaseConnectionModule.CommonControls.ForcesControls {
    
    
    public partial class VzDefinition : System.Windows.Controls.UserControl {

        public delegate void ValueChanged(string propertyName, double propertyValue);

        /// <summary>
        /// Forces
        /// </summary>
        public BaseConnectionModule.BusinessObjects.Forces.InternalForces Forces {
            set {
                // Set-only: the forces go straight to the validator and are not kept on this
                // control.
                this.VzForceValidator.SetInternalForces(value);
            }
        }

        private int _index;

        /// <summary>
        /// Index
        /// </summary>
        public int Index {
            get {
                return _index;
            }
            set {
                _index = value;
                // Keeps the validator's ExcludeIndex equal to this control's index, so the two
                // always change together.
                this.VzForceValidator.ExcludeIndex = value;
            }
        }

        public void AddValidation(string forceName, double forceValue) {
            this.VzForceValidator.Add(forceName, forceValue);
        }

        public VzDefinition() {
            InitializeComponent();
            // The same name "Value" is what TBVzForce_TextChanged reports through OnValueChanged.
            this.VzForceValidator.ExcludeProperty = "Value";
            this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.VzDefinition_DataContextChanged);
            // Limits the entered force to the range from CommonRanges.MinV to CommonRanges.MaxV,
            // using the force unit name.
            Utils.SetUpValidation(VForceValidationRule, BaseConnectionModule.Resources.UnitNames.ForceUnit, BaseConnectionModule.BusinessObjects.CommonRanges.MinV, BaseConnectionModule.BusinessObjects.CommonRanges.MaxV);
            TBVzForce.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TBVzForce_TextChanged);
        }

        /// <summary>
        /// TBVzForce_TextChanged
        /// </summary>
        private void TBVzForce_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            if (OnValueChanged != null) {
                // Only the fixed name and a 0 are passed, and the typed text is not parsed here.
                OnValueChanged("Value", 0);
            }
        }
        
        /// <summary>
        /// OnValueChanged
        /// </summary>
        public event ValueChanged OnValueChanged;

        /// <summary>
        /// VzDefinition_DataContextChanged
        /// </summary>
        private void VzDefinition_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            BaseConnectionModule.BusinessObjects.Forces.ForcesPair vi;
            // The as-cast yields null for any other data context type, which leaves the label
            // unchanged.
            vi = (this.DataContext as BaseConnectionModule.BusinessObjects.Forces.ForcesPair);
            if ((vi != null)) {
                // The pair's Index is zero-based, so an Index of 0 is shown as 1.
                this.VLabel.BottomText = string.Format(BaseConnectionModule.Resources.CommonStrings.VzIndex, (vi.Index +1));
            }
        }

        /// <summary>
        /// Enable
        /// </summary>
        public bool Enable {
            set {
                System.Windows.Style textBoxStyle = null;
                // Only false changes the style, and passing true leaves the current style in
                // place.
                if (!value) {
                    textBoxStyle = (this.FindResource("BIMTextBoxStyle") as System.Windows.Style);
                    TBVzForce.Style = textBoxStyle;
                }
            }
        }
        
        public System.Windows.Data.Binding VzForceBinding {
            get {
                return this._VzForceBinding;
            }
        }
    }
}

#pragma warning restore 1591
