/*
 * A WPF user control that keeps four range validators, and whether the A1 and A2 rows are shown,
 * in step with a ConnectorGeometry held in DataContext. A new DataContext, a text change in one of
 * six bound boxes, or a call to UpdateFromDataContext casts DataContext to ConnectorGeometry and,
 * if that succeeds, runs UpdateBasedOnAtaModel. For A1 and A2, that method either collapses the
 * row (validation disabled) or shows it and copies the model's limits into its validator; the A3
 * and A4 validators are always refreshed. CouplerNameChanged separately rewrites the description
 * and subscript texts around a given name.
 */
#pragma warning disable 1591

namespace BoltedConnectionModule.Controls.Angled {
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Diagnostics.CodeAnalysis;
    using BIMCommonUtils.Controls;
    using BIMCommonUtils.Validators;
    
    
    /// <summary>
    /// AngledConnectorsMasterGeometry
    /// </summary>
    public partial class AngledConnectorsMasterGeometry : System.Windows.Controls.UserControl {
        /// <summary>
        /// Style given to a3 or a4 while its paired row is visible; stays null if the found
        /// resource is not a Style, because of the as cast.
        /// </summary>
        private Style normalStyle;
        /// <summary>
        /// Style given to a3 when row 1 is hidden and to a4 when row 2 is hidden.
        /// </summary>
        private Style collapsingFixStyle;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AngledConnectorsMasterGeometry() {
            // Both lookups run before InitializeComponent with no parent attached, so they cannot
            // see resources declared in this control's own XAML and must resolve from application
            // or theme resources; FindResource throws if a key is missing.
            this.normalStyle = this.FindResource("STYLE_KEY_PLACEHOLDER") as Style;
            this.collapsingFixStyle = this.FindResource("CollapsingFix") as Style;
            this.InitializeComponent();
            // Handlers are attached only after InitializeComponent because the named elements such
            // as a1Min are still null before it.
            this.DataContextChanged += this.ModifyVisibilityBasedOnDataContext;
            a1Min.TextChanged += this.UpdateDesc;
            a2Min.TextChanged += this.UpdateDesc;
            a1Max.TextChanged += this.UpdateDesc;
            a4Min.TextChanged += this.UpdateDesc;
            a2Max.TextChanged += this.UpdateDesc;
            a3Min.TextChanged += this.UpdateDesc;
        }
        
        /// <summary>
        /// The edited text itself is not read; any edit in the six subscribed boxes just re-applies
        /// the whole model, refreshing visibility and validator limits.
        /// </summary>
        private void UpdateDesc(object sender, TextChangedEventArgs e) {
            BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry model = this.DataContext as BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry;
            if (model != null) {
                this.UpdateBasedOnAtaModel(model);
            }
        }
        
        /// <summary>
        /// string.Format puts newNameValue into each resource text; a null name formats as empty.
        /// Only text changes here: visibility and validators are left as they are.
        /// </summary>
        internal void CouplerNameChanged(string newNameValue) {
            a1DescLrg.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a1DescLrg, newNameValue);
            a2DescLrg.Text = a2DescLrg.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a2DescLrg, newNameValue);
            a3DescLrg.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a3DescLrg, newNameValue);
            a4DescLrg.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a4DescLrg, newNameValue);
            a1Desc.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a1Desc, newNameValue);
            a2Desc.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a2Desc, newNameValue);
            a3Desc.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a3Desc, newNameValue);
            a4Desc.Text = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a4Desc, newNameValue);
            A1.BottomText = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_1, newNameValue);
            A2.BottomText = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_2, newNameValue);
            A3.BottomText = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_3, newNameValue);
            A4.BottomText = string.Format(BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_4, newNameValue);
        }
        
        /// <summary>
        /// DataContextChanged fires after the new value is stored, so this.DataContext is already
        /// the new object; if it is null or another type, the earlier visibility and limits stay in
        /// place.
        /// </summary>
        private void ModifyVisibilityBasedOnDataContext(object sender, DependencyPropertyChangedEventArgs e) {
            BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry model = this.DataContext as BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry;
            if ((model != null)) {
                this.UpdateBasedOnAtaModel(model);
            }
        }

        /// <summary>
        /// The newName argument is ignored; the current model is re-applied just as in the other
        /// handlers.
        /// </summary>
        private void UpdateOnCouplerNameChange(object sender, string newName) {
            BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry model = this.DataContext as BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry;
            if ((model != null)) {
                this.UpdateBasedOnAtaModel(model);
            }
        }
        
        /// <summary>
        /// Row visibility is set before the limits are copied. Example: with A1.DisableValidation
        /// true, row 1 collapses, a3 takes collapsingFixStyle, and A1RangeValidator keeps whatever
        /// minimum, maximum and message it had before.
        /// </summary>
        private void UpdateBasedOnAtaModel(BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry ataProperties) {
            new BaseConnectionModule.BusinessObjects.Settings();
            if (ataProperties.A1.DisableValidation) {
                this.UpdateAtaModelNoA1(true);
            } else {
                this.UpdateAtaModelNoA1(false);
                A1RangeValidator.MinimumValue = ataProperties.A1.MinValue;
                A1RangeValidator.MaximumValue = ataProperties.A1.MaxValue;
                A1RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
            }
            if (ataProperties.A2.DisableValidation) {
                this.UpdateAtaModelNoA2(true);
            } else {
                this.UpdateAtaModelNoA2(false);
                A2RangeValidator.MinimumValue = ataProperties.A2.MinValue;
                A2RangeValidator.MaximumValue = ataProperties.A2.MaxValue;
                A2RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
            }
            // A3 and A4 have no disable branch, so their validators take the model's MinValue and
            // MaxValue on every call.
            A3RangeValidator.MinimumValue = ataProperties.A3.MinValue;
            A3RangeValidator.MaximumValue = ataProperties.A3.MaxValue;
            A3RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
            A4RangeValidator.MinimumValue = ataProperties.A4.MinValue;
            A4RangeValidator.MaximumValue = ataProperties.A4.MaxValue;
            A4RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
        }
        
        /// <summary>
        /// Passing true collapses all nine row-2 elements and gives a4 collapsingFixStyle; false
        /// makes them Visible and restores normalStyle, so calling with false undoes a previous
        /// true.
        /// </summary>
        private void UpdateAtaModelNoA2(bool DontDisplay) {
            a2Min.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            A2.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            a2.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            un2.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            eq2.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            a2Max.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            lt21.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            lt22.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            a2Desc.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            // Hiding row 2 changes the style of a4, not of an element in row 2 itself.
            a4.Style = ((DontDisplay 
                        == true) 
                        ? this.collapsingFixStyle : this.normalStyle);
        }
        
        /// <summary>
        /// Mirrors UpdateAtaModelNoA2 for row 1: true collapses its nine elements and gives a3
        /// collapsingFixStyle, false shows them and restores normalStyle.
        /// </summary>
        private void UpdateAtaModelNoA1(bool DontDisplay) {
            a1Min.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            A1.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            a1.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            un1.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            eq1.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            a1Max.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            lt11.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            lt12.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            a1Desc.Visibility = ((DontDisplay 
                        == true) 
                        ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);
            // Hiding row 1 changes the style of a3, not of an element in row 1 itself.
            a3.Style = ((DontDisplay 
                        == true) 
                        ? this.collapsingFixStyle : this.normalStyle);
        }

        /// <summary>
        /// DataContextChanged fires only when a different object is assigned, so this method lets a
        /// caller re-apply the current model after its values change in place; it does nothing if
        /// DataContext is not a ConnectorGeometry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpdateFromDataContext()
        {
            BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry model = this.DataContext as BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry;
            if ((model != null))
            {
                this.UpdateBasedOnAtaModel(model);
            }
        }
    }
}
#pragma warning restore 1591
