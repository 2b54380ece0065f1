/*
 * Builds a tabbed editor and a viewer for a four-element truss connection, and rebinds them
 * whenever the layout's data context changes. InitializeViewer and InitializeControl must run
 * before LayoutDataContextChanged, because it writes to the viewer and to the tab items they
 * create. New TrussTTData sets the tab headers from the connection module count and binds each
 * form to its part of the data. Each timber form checks its length against the other element's
 * length, and a property-change handler keeps that comparison current.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.CommonControls.ElementEditors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using TrussConnectionModule.Controls.ElementControls;
using TrussConnectionModule.Controls.ElementEditors;
using TrussConnectionModule.Resources;
using TrussConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects;


namespace TrussConnectionModule.BusinessObjects.Layouts
{
    public class FourElementTrussLayoutContent : LayoutContent
    {
        FourElementTrussElementsGeneralForm generalElementsForm = new FourElementTrussElementsGeneralForm();
        /// <summary>
        /// Edits Elements[0] once data arrives; timberForm4Elements below edits Elements[1].
        /// </summary>
        FourElementTrussTimberElementForm timberForm = new FourElementTrussTimberElementForm(Strings.BaseTimberElementIndex);
        TimberElementForm timberForm4Elements = new TimberElementForm(Strings.BaseElementIndex4Elements);
        FourElementTrussTTAmendingFactors copingCuttingForm = new FourElementTrussTTAmendingFactors();
        TabControl tabControl = new TabControl();

        /// <summary>
        /// Kept as fields so LayoutDataContextChanged can set their headers from the data.
        /// </summary>
        TabItem elementTabItem;
        TabItem fourthElementTabItem;

        protected UserControl viewer;

        public override void InitializeViewer(Border viewerPanel)
        {
            viewer = ViewerFactory.TrussTTConnectionViewer;
            viewerPanel.Child = viewer;
            
        }

        public override void InitializeControl(ScrollViewer controlPanel)
        {
            // Subscribed once here, so calling InitializeControl twice would double the handler
            // and the tabs.
            tabControl.SelectionChanged += new SelectionChangedEventHandler(element_SelectionChanged);

            TabItem generalTabItem = new TabItem();
            generalTabItem.Content = generalElementsForm;
            generalTabItem.Header = BaseConnectionModule.Resources.ElementControls.General;
            tabControl.Items.Add(generalTabItem);

            elementTabItem = new TabItem();
            // Starts the length comparison at 1; LayoutDataContextChanged replaces it with the
            // other element's length.
            timberForm.InitLValidator(1);
            elementTabItem.Content = timberForm;
            tabControl.Items.Add(elementTabItem);

            fourthElementTabItem = new TabItem();
            timberForm4Elements.InitLValidator(1);
            timberForm4Elements.ShowElementStress = true;
            fourthElementTabItem.Content = timberForm4Elements;
            tabControl.Items.Add(fourthElementTabItem);

            TabItem amendingTabItem = new TabItem();
            amendingTabItem.Content = copingCuttingForm;
            amendingTabItem.Header = BaseConnectionModule.Resources.ElementControls.Amendings;
            tabControl.Items.Add(amendingTabItem);

            controlPanel.Content = tabControl;
        }

       

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void element_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.tabControl.SelectedItem != null)
            {
                // UpdateTarget copies the bound source value back into the length combo box of
                // each timber form not being shown. The two checks are independent, so selecting
                // the general or amendings tab refreshes both forms.
                if (((TabItem)this.tabControl.SelectedItem).Content != this.timberForm)
                {
                    this.timberForm.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();
                }

                if (((TabItem)this.tabControl.SelectedItem).Content != this.timberForm4Elements)
                {
                    this.timberForm4Elements.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();
                }
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Selected()
        {
            // Refreshes both forms whatever tab is active, then rebuilds their combo box bindings.
            this.timberForm.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();
            this.timberForm4Elements.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();

            this.timberForm.RebindComboboxes();
            this.timberForm4Elements.RebindComboboxes();
        }


        public override void LayoutDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);

            TrussTTData trussTTData = e.NewValue as TrussTTData;

            if (trussTTData != null)
            {
                // Returns after the base call has run, leaving every form's previous DataContext
                // in place.
                if (trussTTData.ConnectionModules == null || trussTTData.ConnectionModules.Count <= 0)
                    return;

                StringBuilder bld = new StringBuilder(string.Empty);
                // Builds a space-separated list of indexes, e.g. three modules give "1 2 3 " and
                // the fourth tab is numbered 4.
                for (int i = 0; i < trussTTData.ConnectionModules.Count; i++)
                {
                    bld.Append(i + 1);
                    bld.Append(' ');
                }

                string indexes = bld.ToString();
                // Substring drops the trailing space; the count check above ensures the string is
                // at least two characters long.
                this.elementTabItem.Header = string.Format(Strings.ElementTabTitle, indexes.Substring(0, indexes.Length - 1));
                this.fourthElementTabItem.Header = string.Format(Strings.ElementTabTitle, trussTTData.ConnectionModules.Count + 1);

                viewer.DataContext = trussTTData;
                this.generalElementsForm.DataContext = trussTTData.GeneralElementInformation;

                // Assumes Elements holds at least two items and both are BaseTimberElementProxy,
                // otherwise the index or the cast throws.
                BaseTimberElementProxy firstElement = (BaseTimberElementProxy)trussTTData.Elements[0];
                this.timberForm.DataContext = firstElement;
                // Removing before adding keeps a single subscription when the same element is
                // bound again.
                firstElement.PropertyChanged -= element_PropertyChanged;
                firstElement.PropertyChanged += element_PropertyChanged;

                BaseTimberElementProxy secondElement = (BaseTimberElementProxy)trussTTData.Elements[1];
                this.timberForm4Elements.DataContext = secondElement;
                secondElement.PropertyChanged -= element_PropertyChanged;
                secondElement.PropertyChanged += element_PropertyChanged;

                // Cross-wires the validators: each form compares its length with the other
                // element's current length.
                this.timberForm.InitLValidator(secondElement.L);
                this.timberForm4Elements.InitLValidator(firstElement.L);

                this.copingCuttingForm.DataContext = trussTTData;
            }
            else
            {
                // Clears every bound context, but the tab headers keep the text from the last
                // data.
                this.viewer.DataContext = null;
                this.generalElementsForm.DataContext = null;
                this.timberForm.DataContext = null;
                this.timberForm4Elements.DataContext = null;
                this.copingCuttingForm.DataContext = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void element_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only to the one named property; other changes are ignored.
            if (e.PropertyName == "UNREADABLE_PROPERTY_NAME")
            {
                BaseConnectionModule.BusinessObjects.Elements.Element element = sender as BaseConnectionModule.BusinessObjects.Elements.Element;
                // An element with this index updates the second form's comparison value, and any
                // other element updates the first form's, keeping the cross-check set up in
                // LayoutDataContextChanged current.
                if (element.ElementIndex == "UNREADABLE_ELEMENT_INDEX")
                {
                    this.timberForm4Elements.LValidator.ValueToCompare = element.L;
                }
                else
                {
                    this.timberForm.LValidator.ValueToCompare = element.L;
                }
            }
        }

    }
}
