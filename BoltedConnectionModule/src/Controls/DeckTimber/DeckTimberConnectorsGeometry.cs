using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils.Validators;
using BaseConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.Resources.TimberTimber;

namespace BoltedConnectionModule.Controls.DeckTimber
{
    /// <summary>
    /// Interaction logic for DeckTimberConnectorsGeometry.xaml
    /// </summary>
    public partial class DeckTimberConnectorsGeometry : System.Windows.Controls.UserControl
    {
        Style DisabledFieldStyle, EnabledFieldStyle;
        bool indexChanged = false;

        public DeckTimberConnectorsGeometry()
        {
            InitializeComponent();

            EnabledFieldStyle = this.FindResource("numericTextBox") as Style;
            DisabledFieldStyle = this.FindResource("disabledTextBox") as Style;

            a1Min.TextChanged += OnRangeTextChanged;
            a1Max.TextChanged += OnRangeTextChanged;
            a2Min.TextChanged += OnRangeTextChanged;
            a2Max.TextChanged += OnRangeTextChanged;
            a31Min.TextChanged += OnRangeTextChanged;
            a32Min.TextChanged += OnRangeTextChanged;
            a41Min.TextChanged += OnRangeTextChanged;
            a42Min.TextChanged += OnRangeTextChanged;

            this.DataContextChanged += OnContextChanged;

        }
       
        private void OnRangeTextChanged(object sender, TextChangedEventArgs e)
        {
            var control = DataContext as CommonPlateConnectorGeometry;
            if (control == null) return;
            SetRangesAndVisibility(control);
        }

        private void OnContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var control = DataContext as CommonPlateConnectorGeometry;
            if (control == null) return;

            SetRangesAndVisibility(control);
        }


        private void OnBCFDropdownSelectionChanged(object sender, string s)
        {
            var control = DataContext as CommonPlateConnectorGeometry;
            if (control == null) return;
            SetRangesAndVisibility(control);
        }


        /// <summary>
        /// Set the range validation fields based on the Min and Max values of the current geometry
        /// </summary>
        public void SetRangesAndVisibility()
        {
            var geom = DataContext as CommonPlateConnectorGeometry;  
            if (geom == null) return;
            
            SetRangesAndVisibility(geom);
        }

        /// <summary>
        /// Set the range validation fields based on the Min and Max values of the specified geometry
        /// </summary>
        /// <param name="geom"></param>
        private void SetRangesAndVisibility(CommonPlateConnectorGeometry geom)
        {
            new Settings();

            // A1
            if (geom.A1.DisableValidation == true)
            {
                ShowA1(true);
            }
            else
            {
                ShowA1(false);
                A1RangeValidator.MinimumValue = geom.A1.MinValue;
                A1RangeValidator.MaximumValue = geom.A1.MaxValue;
                A1RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            }
    
            // A2
            if (geom.A2.DisableValidation == true)
            {
                ShowA2(true);
            }
            else
            {
                ShowA2(false);
                A2RangeValidator.MinimumValue = geom.A2.MinValue;
                A2RangeValidator.MaximumValue = geom.A2.MaxValue;
                A2RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;
            }
                        
            A31RangeValidator.MinimumValue = geom.A3.MinValue;
            A31RangeValidator.MaximumValue = geom.A3.MaxValue;
            A31RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;

            A32RangeValidator.MinimumValue = geom.A32.MinValue;
            A32RangeValidator.MaximumValue = geom.A32.MaxValue;
            A32RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;

            A41RangeValidator.MinimumValue = geom.A4.MinValue;
            A41RangeValidator.MaximumValue = geom.A4.MaxValue;
            A41RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;

            A42RangeValidator.MinimumValue = geom.A42.MinValue;
            A42RangeValidator.MaximumValue = geom.A42.MaxValue;
            A42RangeValidator.ErrorMessage = ConnectorsTabs.GeometryErrorMessage;

        }

        /// <summary>
        /// Show or hide A1
        /// </summary>
        /// <param name="visible"></param>
        private void ShowA1(bool visible)
        {


#if !BCF
            a1Min.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            A1.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            a1.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            un1.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            eq1.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            a1Max.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            lt11.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            lt12.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            a1Desc.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
#endif
        }

        private void ShowA2(bool visible)
        {
#if !BCF
            a2Min.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            A2.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            a2.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            un2.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            eq2.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            a2Max.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            lt21.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            lt22.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
            a2Desc.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;

            a41.Style = visible ? DisabledFieldStyle: EnabledFieldStyle;
            a42.Style = visible ? DisabledFieldStyle : EnabledFieldStyle;          
#endif
        }

        /// <summary>
        /// Sets the index.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetIndex(int value)
        {
            A1.BottomText = ConnectorsTabs.Subscript_1PT;
            A2.BottomText = ConnectorsTabs.Subscript_2PT;
            A31.BottomText = string.Format(ConnectorsTabs.Subscript_3PT, "");
            A41.BottomText = string.Format(ConnectorsTabs.Subscript_4PT, "");
            A32.BottomText = string.Format(ConnectorsTabs.Subscript_3PT, "");
            A42.BottomText = string.Format(ConnectorsTabs.Subscript_4PT, "");

            a31Desc.Text = string.Format(ConnectorsTabs.a3DescPT, "");
            a31DescLrg.Text = string.Format(ConnectorsTabs.a3DescPTLrg, "");
            a32Desc.Text = string.Format(ConnectorsTabs.a3DescPT, "");
            a32DescLrg.Text = string.Format(ConnectorsTabs.a3DescPTLrg, "");

            a41Desc.Text = string.Format(ConnectorsTabs.a4DescPT, "");
            a41DescLrg.Text = string.Format(ConnectorsTabs.a4DescPTLrg, "");
            a42Desc.Text = string.Format(ConnectorsTabs.a4DescPT, "");
            a42DescLrg.Text = string.Format(ConnectorsTabs.a4DescPTLrg, "");
        }

        /// <summary>
        /// Disables the control.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void DisableControl(bool value)
        {
            if (value == false) return;

            indexChanged = true;

            if (DisabledFieldStyle == null) return;

            a1.Style = DisabledFieldStyle;
            a2.Style = DisabledFieldStyle;
            a31.Style = DisabledFieldStyle;

            a41.Style = DisabledFieldStyle;
            a32.Style = DisabledFieldStyle;
            a42.Style = DisabledFieldStyle;
        }

        private void OnCommandBindingExecuted(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
