/*
 * A WPF control for entering one force value that passes its settings to NForceValidator, which
 * checks the entry against other internal forces while excluding this control's own index and
 * property. The constructor sets up range checking and text-change notification. When the data
 * context becomes a ForcesPair, the title and number label are set from its index. Callers
 * configure the check through Forces, VerificationFuntion, Index, PropertyName and AddValidation.
 */
using BaseConnectionModule.BusinessObjects;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BaseConnectionModule.BusinessObjects.Validators;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.CommonControls.ForcesControls
{
    public partial class NDefinition : UserControl
    {

        public BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule.VerifyCollectionDelegate VerificationFuntion
        {
            set
            {
                NForceValidator.VerificationFuntion = value;
            }
        }

        public BaseConnectionModule.BusinessObjects.Forces.InternalForces Forces
        {
            set
            {
                NForceValidator.SetInternalForces(value);
            }
        }

        int _Index;
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
                // Keeps the validator's excluded index in step, so the control's own entry is
                // skipped in the comparison.
                NForceValidator.ExcludeIndex = _Index;
            }
        }

        public void AddValidation(string forceName, double forceValue)
        {
            NForceValidator.Add(forceName, forceValue);
        }

        public string PropertyName
        {
            set
            {
                NForceValidator.ExcludeProperty = value;
            }
            get
            {
                // The "as string" cast returns null if the validator holds a non-string value.
                return NForceValidator.ExcludeProperty as string;
            }
        }

        public NDefinition()
        {
            InitializeComponent();
            // Default excluded property from resources; setting PropertyName later replaces it.
            NForceValidator.ExcludeProperty = MainResource.PropertyName;
            DataContextChanged += NDefinition_DataContextChanged;
            // Applies the force unit and the MinN to MaxN range to the text box's validation rule.
            Utils.SetUpValidation(NForceValidationRule, UnitNames.ForceUnit, CommonRanges.MinN, CommonRanges.MaxN);
            TBNForce.TextChanged += TBNForce_TextChanged;
        }

        public delegate void ValueChanged(string propertyName, double propertyValue);

        bool _SetLabelFromContext = true;

        public event ValueChanged OnValueChanged;

        public bool SetLabelFromContext
        {
            set
            {
                _SetLabelFromContext = value;
            }
        }

        public string TitleLabelText
        {
            set
            {
                TitleLabel.Text = value;
            }
        }

        public string NLabelBottomText
        {
            set
            {
                NLabel.BottomText = value;
            }
        }

        private void TBNForce_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The event passes the rule's target parameter name and always the value 0, not the
            // typed number.
            if (OnValueChanged != null)
                OnValueChanged(NForceValidationRule.ValidationTargetParameterName, 0);
        }

        void NDefinition_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ForcesPair force_pair = DataContext as ForcesPair;
            if (force_pair != null)
            {
                //label number
                if (_SetLabelFromContext)
                {
                    // Only the first pair, index 0, keeps the title, so a stack of these controls
                    // shows one heading.
                    if (force_pair.Index != 0)
                    {
                        TitleLabel.Text = string.Empty;
                    }
                    // Numbering is one-based, so index 2 shows "3".
                    NLabel.BottomText = (force_pair.Index + 1).ToString();
                }
            }
        }

        public bool Enable
        {
            set
            {
                // Passing false restyles the text box with the "BIMStyleLabel" resource; passing
                // true does nothing.
                if (!value)
                {
                    Style style = this.FindResource("BIMStyleLabel") as Style;
                    TBNForce.Style = style;
                }
            }
        }

        public Binding NForceBinding
        {
            get
            {
                return _NForceBinding;
            }
        }
    }
}
