/*
 * Shows the factor of one KmodDefinition in a WPF user control and passes that stored definition
 * to subscribers whenever SELECT_Click runs. SetValue has to be called first for a definition to
 * be passed on, since the click handler only forwards whatever SetValue last stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects.Forces;

namespace BaseConnectionModule.CommonControls
{
    public class ValueChangedEventArgs : EventArgs
    {
        public KmodDefinition Value;
    }

    /// <summary>
    /// Interaction logic for KmodValueSelector.xaml
    /// </summary>
    public partial class KmodValueSelector : UserControl
    {
        private KmodDefinition _selectedValue;

        public KmodValueSelector()
        {
            InitializeComponent();
        }

        public delegate void SelectedEventHandler(object sender, KmodDefinition e);

        public event SelectedEventHandler OnSelectionChanged;

        /// <summary>
        /// Stores the definition for later clicks and formats its KmodFactor with the format string
        /// held in Strings.Default, so the shown text and the value later reported both come from
        /// this call.
        /// </summary>
        public void SetValue(KmodDefinition definition)
        {
            _selectedValue = definition;
            CONTENT.Content = _selectedValue.KmodFactor.ToString(BaseConnectionModule.Resources.Strings.Default);
        }

        private void SELECT_Click(object sender, RoutedEventArgs e)
        {
            var eventArgs = new ValueChangedEventArgs();
            eventArgs.Value = _selectedValue;
            // The check skips raising the event when nothing has subscribed; if SetValue never
            // ran, subscribers receive null.
            if(OnSelectionChanged !=null)
            {
                OnSelectionChanged(this, _selectedValue);
            }
        }
    }
}
