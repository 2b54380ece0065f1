/*
 * Builds a four-tab editing panel (general data, two timber elements and amending factors) for a
 * two-element timber connection, and distributes one AngledTimberTimberData object across the
 * tabs. The constructor creates the forms, and InitializeControl places them in the tab control.
 * Whenever the layout's data context changes, each form receives its part of the data.
 * PropertyChanged handlers on both elements keep each form's L validator comparing against the
 * other element's L. Tab switches and Selected refresh the combo box bindings from their sources.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.CommonControls.ElementEditors;
using BaseConnectionModuleSetupFunctions = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Layouts
{
    /// <summary>
    /// Left abstract, so derived layouts share this tab setup and data wiring.
    /// </summary>
    public abstract class
        AngledElementsLayoutContent : LayoutContent
    {
        private Controls.ElementControls.UkosneElementsGeneralForm
            generalForm;
        private TimberElementForm
            element1Form;
        private TimberElementForm
            element2Form;
        private TimberTimberAmendingFactors
            amendingFactors;
        private TabControl tabControl;
        /// <summary>
        /// Protected and never created here, yet LayoutDataContextChanged sets its DataContext, so
        /// it must be assigned before any data context change reaches this class.
        /// </summary>
        protected System.Windows.Controls.UserControl viewer;

        /// <summary>
        /// The forms exist from construction, so data can be assigned to them even if
        /// InitializeControl returned early and they were never placed in tabs.
        /// </summary>
        protected AngledElementsLayoutContent()
        {
            tabControl = new TabControl();
            generalForm = new Controls.ElementControls.UkosneElementsGeneralForm();
            element1Form = new TimberElementForm("1");
            element2Form = new TimberElementForm("2");
            amendingFactors = new TimberTimberAmendingFactors();
        }

        public override void InitializeViewer(Border viewerPanel)
        {
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            // When this setup check with argument 28 returns true, no tabs are built and the
            // control panel is left untouched.
            if (BaseConnectionModuleSetupFunctions.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(28))
                return;

            tabControl.SelectionChanged += TabControlSelectionChanged;

            TabItem generalTab = new TabItem();
            generalTab.Content = generalForm;
            generalTab.Header = BaseConnectionModule.Resources.ElementControls.General;
            tabControl.Items.Add(generalTab);

            TabItem element1Tab = new TabItem();
            // Starts with 1 as the comparison value; LayoutDataContextChanged later replaces it
            // with the other element's L.
            element1Form.InitLValidator(1);
            element1Tab.Content = element1Form;
            element1Tab.Header = BaseConnectionModule.Resources.ElementControls.Element1;
            tabControl.Items.Add(element1Tab);

            TabItem element2Tab = new TabItem();
            element2Form.InitLValidator(1);
            // Element stress input is enabled only on the second element's form.
            element2Form.ShowElementStress = true;
            element2Tab.Content = element2Form;
            element2Tab.Header = BaseConnectionModule.Resources.ElementControls.Element2;
            tabControl.Items.Add(element2Tab);

            TabItem amendingsTab = new TabItem();
            amendingsTab.Content = amendingFactors;
            amendingsTab.Header = BaseConnectionModule.Resources.ElementControls.Amendings;
            tabControl.Items.Add(amendingsTab);

            controlPanel.Content = tabControl;
        }

        /// <summary>
        /// Refreshes the bound combo box of each element form that is not the newly selected tab,
        /// so hidden forms show the current source value when they are opened again.
        /// </summary>
        private void TabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControl.SelectedItem == null)
                return;

            object selectedContent = ((TabItem) tabControl.SelectedItem).Content;
            if (selectedContent != element1Form)
                ((FrameworkElement) element1Form.LCMBO)
                    .GetBindingExpression(Selector.SelectedItemProperty)
                    .UpdateTarget();
            if (selectedContent != element2Form)
                ((FrameworkElement) element2Form.LCMBO)
                    .GetBindingExpression(Selector.SelectedItemProperty)
                    .UpdateTarget();
        }

        /// <summary>
        /// Refreshes both element combo box selections from their sources, then rebinds the forms'
        /// combo boxes.
        /// </summary>
        public override void Selected()
        {
            ((FrameworkElement) element1Form.LCMBO)
                .GetBindingExpression(Selector.SelectedItemProperty)
                .UpdateTarget();
            ((FrameworkElement) element2Form.LCMBO)
                .GetBindingExpression(Selector.SelectedItemProperty)
                .UpdateTarget();
            element1Form.RebindComboboxes();
            element2Form.RebindComboboxes();
        }

        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e,
            Border viewerPanel, ScrollViewer controlsPanel)
        {
            // When this setup check with argument 32 returns true, the base handling and all form
            // updates are skipped.
            if (BaseConnectionModuleSetupFunctions.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(32))
                return;

            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);
            AngledTimberTimberData beamData = e.NewValue as AngledTimberTimberData;
            // Non-matching or null data clears every form, so none of them keeps showing the
            // previous connection.
            if (beamData == null)
            {
                viewer.DataContext = null;
                generalForm.DataContext = null;
                element1Form.DataContext = null;
                element2Form.DataContext = null;
                amendingFactors.DataContext = null;
                return;
            }

            // Data without exactly two elements returns here without clearing, so the forms keep
            // their previous contexts.
            if (beamData.Elements == null || beamData.Elements.Count != 2)
                return;

            viewer.DataContext = beamData;
            generalForm.DataContext = (AngledElementGeneral) beamData.GeneralElementInformation;

            BaseTimberElement column = (BaseTimberElement) beamData.Elements[0];
            element1Form.DataContext = column;
            // Removing the handler before adding it stops the handler from being attached twice
            // when the same element object is assigned again.
            column.PropertyChanged -= ElementPropertyChanged;
            column.PropertyChanged += ElementPropertyChanged;

            BaseTimberElement beam = (BaseTimberElement) beamData.Elements[1];
            element2Form.DataContext = beam;
            beam.PropertyChanged -= ElementPropertyChanged;
            beam.PropertyChanged += ElementPropertyChanged;

            // The validators are crossed: element 1 is checked against the beam's L, and element 2
            // is checked against the column's L.
            element1Form.InitLValidator(beam.L);
            element2Form.InitLValidator(column.L);
            amendingFactors.DataContext = beamData;
        }

        /// <summary>
        /// Handles only the property named by the setup string with argument 450; other property
        /// changes are ignored.
        /// </summary>
        private void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != BaseConnectionModuleSetupFunctions.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(450))
                return;

            BaseTimberElement element = sender as BaseTimberElement;
            // An element whose index equals the setup string with argument 456 feeds its L to the
            // element 2 validator, and any other element feeds element 1's validator, keeping the
            // pairing from LayoutDataContextChanged.
            if (element.ElementIndex ==
                BaseConnectionModuleSetupFunctions.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(456))
                element2Form.LValidator.ValueToCompare = element.L;
            else
                element1Form.LValidator.ValueToCompare = element.L;
        }
    }
}
