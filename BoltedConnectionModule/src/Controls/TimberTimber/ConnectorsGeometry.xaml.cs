/*
 * Keeps the range validators of a connector-geometry editor in step with the limits carried by the
 * bound ConnectorGeometry. The constructor hooks DataContextChanged and the TextChanged events of
 * the a1Min to a4Min boxes. Each event re-reads DataContext and calls SetValidatorLimits, which
 * copies the minimum and maximum values and builds the error messages. The public SetIndex writes
 * numbered subscript labels, and DisableControl switches four boxes to a read-only style.
 */
#pragma warning disable 1591

namespace BoltedConnectionModule.Controls.TimberTimber {
    using System.Windows;
    using System.Windows.Controls;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Connectors;
    using BIMCommonUtils.Converters.Units;
    using BIMCommonUtils.Texts;
    using BIMCommonUtils.Validators;
    using BoltedConnectionModule;
    using BoltedConnectionModule.Resources.TimberTimber;
    
    
    /// <summary>
    /// Interaction logic for ConnectorsGeometry.xaml
    /// </summary>
    public partial class ConnectorsGeometry : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Set to true by DisableControl(true); nothing in this class resets it.
        /// </summary>
        private bool _disabled;

        #pragma warning disable 414
        public ConnectorsGeometry() {
            this.InitializeComponent();
            // Applies the limits as soon as a ConnectorGeometry is bound, before any text is
            // edited.
            this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnDataCOntextChanges);
            // An edit in any of these six boxes recomputes the limits of all four validators, not
            // only the one tied to the edited box.
            a1Min.TextChanged += new TextChangedEventHandler(this.OnTextChanges);
            a1Max.TextChanged += new TextChangedEventHandler(this.OnTextChanges);
            a2Min.TextChanged += new TextChangedEventHandler(this.OnTextChanges);
            a2Max.TextChanged += new TextChangedEventHandler(this.OnTextChanges);
            a3Min.TextChanged += new TextChangedEventHandler(this.OnTextChanges);
            a4Min.TextChanged += new TextChangedEventHandler(this.OnTextChanges);
        }
        
        private void OnTextChanges(object sender, TextChangedEventArgs e) {
            // A DataContext of any other type yields null, and the event is then ignored.
            ConnectorGeometry vm = DataContext as ConnectorGeometry;
            if (vm != null) {
                SetValidatorLimits(vm);
            }
        }
        
        private void OnDataCOntextChanges(object sender, DependencyPropertyChangedEventArgs e) {
            ConnectorGeometry vm = DataContext as ConnectorGeometry;
            if (vm != null) {
                SetValidatorLimits(vm);
            }
        }
        
        private void SetValidatorLimits(ConnectorGeometry con) {
            // Supplies ElementSectionUnit, which is used below to format the A3 and A4 limits in
            // their messages.
            Settings settings = new Settings();
            // When the flag is set, the validator is only switched off, and its earlier limits and
            // message stay as they were.
            if (con.A1.DisableValidation) {
                A1RangeValidator.Enabled = false;
            }
            else {
                A1RangeValidator.Enabled = true;
                A1RangeValidator.MinimumValue = con.A1.MinValue;
                A1RangeValidator.MaximumValue = con.A1.MaxValue;
                A1RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            }
            if (con.A2.DisableValidation) {
                A2RangeValidator.Enabled = false;
            }
            else {
                A2RangeValidator.Enabled = true;
                A2RangeValidator.MinimumValue = con.A2.MinValue;
                A2RangeValidator.MaximumValue = con.A2.MaxValue;
                A2RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            }
            // These two validators are never enabled or disabled here, and their messages show
            // both bounds converted to display values by UnitsHelper.GetDisplay.
            A3RangeValidator.MinimumValue = con.A3.MinValue;
            A3RangeValidator.MaximumValue = con.A3.MaxValue;
            A3RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(con.A3.MinValue, settings.ElementSectionUnit).ToString(), UnitsHelper.GetDisplay(con.A3.MaxValue, settings.ElementSectionUnit).ToString());
            A4RangeValidator.MinimumValue = con.A4.MinValue;
            A4RangeValidator.MaximumValue = con.A4.MaxValue;
            A4RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(con.A4.MinValue, settings.ElementSectionUnit).ToString(), UnitsHelper.GetDisplay(con.A4.MaxValue, settings.ElementSectionUnit).ToString());
        }
        
        public void SetIndex(int value) {
            // For example, SetIndex(2) inserts 2 into the placeholder of each subscript format
            // string.
            A1.BottomText = string.Format(ConnectorsTabs.Subscript_1, value);
            A2.BottomText = string.Format(ConnectorsTabs.Subscript_2, value);
            A3.BottomText = string.Format(ConnectorsTabs.Subscript_3, value);
            A4.BottomText = string.Format(ConnectorsTabs.Subscript_4, value);
        }
        
        public void DisableControl(bool value) {
            Style style;
            // Passing false does nothing: it neither restores the earlier styles nor clears
            // _disabled.
            if (value) {
                _disabled = true;
                style = FindResource("ReadOnly_BIMTextBoxStyle") as Style;
                // The as-cast gives null when the resource is not a Style, and the boxes then keep
                // their current styles.
                if (style != null) {
                    a1.Style = style;
                    a2.Style = style;
                    a3.Style = style;
                    a4.Style = style;
                }
            }
        }
    }
}
