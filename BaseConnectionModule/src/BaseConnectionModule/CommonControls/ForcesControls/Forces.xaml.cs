/*
 * Wraps the MyDefinition child control and passes its forces, binding, bottom caption and
 * validation entries through to it. Change notices raised by the child are raised again through
 * this control's own OnValueChanged event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BaseConnectionModule.BusinessObjects.Forces;

namespace BaseConnectionModule.CommonControls.ForcesControls {
    public partial class Forces : UserControl {
        public delegate void ValueChanged(string propertyName, double propertyValue);

        public Forces(double bolt) {
            InitializeComponent();
            // Goes through the write-only BottomIdex setter, so this resource text ends up
            // formatted into the child's bottom caption.
            BottomIdex = BaseConnectionModule.Resources.ForcesTab.MyIndexSimple;

            MyDefinition.OnValueChanged += handler;

            // Forwards the inner control's change notice with its property name and value.
            void handler(string propertyName, double propertyValue) {
                // When no listener has subscribed, the notice is dropped.
                if (OnValueChanged != null) {
                    OnValueChanged(propertyName, propertyValue);
                }
            }

        }

        public event ValueChanged OnValueChanged;

        /// <summary>
        /// Write-only: the value is handed to the child's torque validator and not kept here.
        /// </summary>
        public InternalForces InternalForces { set => MyDefinition.Forces = value; }

        public Binding MyBinding => MyDefinition.MyBinding;

        public string BottomIdex { set => MyDefinition.BottomIdex = value; }

        public void AddValidation(string forceName, double forceValue) {
            MyDefinition.AddValidation(forceName, forceValue);
        }

        private void TBMyForce_TextChanged(object sender, TextChangedEventArgs e) {

        }
    }
}
