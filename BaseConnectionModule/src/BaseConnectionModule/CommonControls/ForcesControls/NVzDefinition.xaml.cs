/*
 * Treats two child controls, Ndef and VzDef, as one pair. Forces, Index, enable state and
 * validations set on the pair are passed to both children, and the pair's DataContext is copied to
 * both whenever it changes. A value change from either child is raised again as OnValueChanged,
 * carrying the pair's Index and the property name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BaseConnectionModule.BusinessObjects.Forces;

namespace BaseConnectionModule.CommonControls.ForcesControls
{
    /// <summary>
    /// Interaction logic for NVzDefinition.xaml
    /// </summary>
    public partial class NVzDefinition : UserControl
    {
        /// <summary>
        /// Handlers get the pair index and property name; the child's new numeric value is not
        /// passed on.
        /// </summary>
        public delegate void ValueChanged(int pairIndex, String propertyName);

        public InternalForces Forces
        {
            set
            {
                Ndef.Forces = value;
                VzDef.Forces = value;
            }
        }

        public int Index
        {
            get
            {
                // Index is read from Ndef only, which matches VzDef as long as both are set
                // through this setter.
                return Ndef.Index;
            }
            set
            {
                Ndef.Index = value;
                VzDef.Index = value;
            }
        }

        public void AddValidation(String forceName, Double forceValue)
        {
            Ndef.AddValidation(forceName, forceValue);
            VzDef.AddValidation(forceName, forceValue);
        }

        public bool EnablePair
        {
            set
            {
                Ndef.Enable = value;
                VzDef.Enable = value;
            }
        }

        public NVzDefinition()
        {
            InitializeComponent();

            // Copies the DataContext explicitly on each change, so both children always use the
            // pair's current context.
            this.DataContextChanged += (a, b) =>
            {
                Ndef.DataContext = this.DataContext;
                VzDef.DataContext = this.DataContext;
            };

            Ndef.OnValueChanged += Ndef_OnValueChanged;
            VzDef.OnValueChanged += VzDef_OnValueChanged;
        }

        public event ValueChanged OnValueChanged;

        void VzDef_OnValueChanged(string name, double value)
        {
            // Raises nothing when no handler is subscribed.
            if (OnValueChanged != null)
                OnValueChanged(Index, name);
        }

        void Ndef_OnValueChanged(String name, Double value)
        {
            if (OnValueChanged != null)
                OnValueChanged(Index, name); 
        }

        public Binding NForceBinding
        {
            get
            {
                // Each binding getter returns its own child's binding: N from Ndef here, Vz from
                // VzDef below.
                return Ndef.NForceBinding;
            }
        }

        public Binding VzForceBinding
        {
            get
            {
                return VzDef.VzForceBinding;
            }
        }
    }
}
