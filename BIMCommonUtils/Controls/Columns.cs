using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BIMCommonUtils.Controls
{
    /// <summary>
    /// Text column whose cell editor checks the edited value with ValidationRules in addition to
    /// the rules of its Binding.
    /// </summary>
    public class ExtendedTextBoxColumn : DataGridTextColumn
    {
        /// <summary>
        /// These rules run after the binding's own rules, since they are added after them.
        /// </summary>
        public Collection<ValidationRule> ValidationRules { get; } = new Collection<ValidationRule>();

        /// <summary>
        /// A new editing binding is built because a binding already in use cannot be changed.
        /// Settings not copied, such as Source, ElementName or RelativeSource, are lost, so the
        /// path resolves against the cell's DataContext.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var textBox = (TextBox)base.GenerateEditingElement(cell, dataItem);
            var binding = Binding as Binding;
            // A MultiBinding, or an empty rule list, keeps the base editor unchanged.
            if (binding != null && ValidationRules.Count > 0)
            {
                var editing = new Binding
                {
                    Path = binding.Path,
                    Mode = binding.Mode,
                    UpdateSourceTrigger = binding.UpdateSourceTrigger,
                    Converter = binding.Converter,
                    ConverterParameter = binding.ConverterParameter,
                    ConverterCulture = binding.ConverterCulture,
                    StringFormat = binding.StringFormat,
                    TargetNullValue = binding.TargetNullValue,
                    ValidatesOnDataErrors = binding.ValidatesOnDataErrors,
                    ValidatesOnExceptions = binding.ValidatesOnExceptions,
                    NotifyOnValidationError = binding.NotifyOnValidationError
                };
                foreach (ValidationRule rule in binding.ValidationRules)
                {
                    editing.ValidationRules.Add(rule);
                }
                foreach (ValidationRule rule in ValidationRules)
                {
                    editing.ValidationRules.Add(rule);
                }
                textBox.SetBinding(TextBox.TextProperty, editing);
            }
            return textBox;
        }
    }

    public class BIMTextBoxColumn : ExtendedTextBoxColumn
    {
    }

    /// <summary>
    /// Read-mostly text column of the editors.
    /// </summary>
    public class BIMTextColumn : DataGridTextColumn
    {
    }
}
