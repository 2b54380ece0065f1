/*
 * Builds a four-tab WPF editor for a three-element timber truss: general data, a main element, a
 * secondary element and amending factors. InitializeControl has to run before
 * LayoutDataContextChanged, because the element tab items it creates are written to there. When a
 * TrussTTData context arrives, each form is bound to its part of the data. The first two elements'
 * PropertyChanged events are hooked so that a length edit on one element updates the other form's
 * LValidator comparison value.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.ComponentModel;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Validators;

using BaseConnectionModule.CommonControls.BaseLayouts;
using TrussConnectionModule.Controls.ElementControls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using TrussConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.CommonControls.ElementEditors;
using TrussConnectionModule.Controls.ElementEditors;

namespace TrussConnectionModule.BusinessObjects.Layouts
{
	public partial class ThreeElementTrussLayoutContent : LayoutContent
	{
		private ThreeElementTrussElementsGeneralForm elementsGeneralForm;
		private ThreeElementTrussTimberElementForm elementForm;
		private TimberElementForm secondaryElementForm;
		private ThreeElementTrussTTAmendingFactors amendingsControl;
		private TabControl tabControl;
		private TabItem tabMainElement;
		private TabItem tabSecondaryElement;
		protected UserControl viewer;

		/// <summary>
		/// The forms are created once here and reused across every data context; InitializeControl
		/// only places them in tabs.
		/// </summary>
		public ThreeElementTrussLayoutContent()
		{
			elementsGeneralForm = new ThreeElementTrussElementsGeneralForm();
			elementForm = new ThreeElementTrussTimberElementForm("");
			secondaryElementForm = new TimberElementForm(Resources.Strings.BaseElementIndex3Elements);
			amendingsControl = new ThreeElementTrussTTAmendingFactors();
			tabControl = new TabControl();
		}

		public override void InitializeViewer(Border viewerPanel)
		{
		}

		public override void InitializeControl(ScrollViewer controlPanel)
		{
			// Each call adds one more SelectionChanged subscription, so this method is expected to
			// run once per instance.
			tabControl.SelectionChanged += new SelectionChangedEventHandler(tabControl_SelectionChanged);

			TabItem general = new TabItem();
			general.Content = elementsGeneralForm;
			general.Header = BaseConnectionModule.Resources.ElementControls.General;
			tabControl.Items.Add(general);

			tabMainElement = new TabItem();
			// 1 is a placeholder comparison length until LayoutDataContextChanged supplies the
			// other element's real L.
			elementForm.InitLValidator(1);
			tabMainElement.Content = elementForm;
			tabControl.Items.Add(tabMainElement);

			tabSecondaryElement = new TabItem();
			secondaryElementForm.InitLValidator(1);
			secondaryElementForm.ShowElementStress = true;
			tabSecondaryElement.Content = secondaryElementForm;
			tabControl.Items.Add(tabSecondaryElement);

			TabItem amendingsTab = new TabItem();
			amendingsTab.Content = amendingsControl;
			amendingsTab.Header = BaseConnectionModule.Resources.ElementControls.Amendings;
			tabControl.Items.Add(amendingsTab);

			controlPanel.Content = tabControl;

		}


		void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// SelectedItem can be null, for example when no tab is selected, so there is nothing
			// to compare.
			if (tabControl.SelectedItem == null)
			{
				return;
			}

			// UpdateTarget pulls each hidden form's combobox selection back from its source. A tab
			// being left or revisited then shows the bound value rather than a stale selection.
			if (((TabItem)tabControl.SelectedItem).Content != elementForm)
			{
				elementForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
			}
			if (((TabItem)tabControl.SelectedItem).Content != secondaryElementForm)
			{
				secondaryElementForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
			}
		}

		public override void Selected()
		{
			// Both forms are refreshed from their sources when the layout is selected, whichever
			// tab is current, before their comboboxes are rebound.
			elementForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
			secondaryElementForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();

			this.elementForm.RebindComboboxes();
			this.secondaryElementForm.RebindComboboxes();
		}

		public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
		{
			base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);

			// A context of any other type yields null and clears every form rather than leaving
			// old data bound.
			TrussTTData data = e.NewValue as TrussTTData;

			if (data == null)
			{
				viewer.DataContext = null;
				elementsGeneralForm.DataContext = null;
				elementForm.DataContext = null;
				secondaryElementForm.DataContext = null;
				amendingsControl.DataContext = null;
				return;
			}

			// With no connection modules the method returns early, so the forms keep whatever
			// context they already had.
			if (data.ConnectionModules == null || data.ConnectionModules.Count <= 0)
			{
				return;
			}

			StringBuilder modules = new StringBuilder(string.Empty);
			for (int n = 0; n < data.ConnectionModules.Count; n++)
			{
				modules.Append(n + 1).Append("");
			}
			String tabTitleModules = modules.ToString();

			tabMainElement.Header = string.Format(Resources.Strings.ElementTabTitle, tabTitleModules.Substring(0, tabTitleModules.Length - 1));
			// The secondary element is numbered after the modules; for example, two modules give
			// it the number 3.
			tabSecondaryElement.Header = string.Format(Resources.Strings.ElementTabTitle, data.ConnectionModules.Count + 1);

			viewer.DataContext = data;
			elementsGeneralForm.DataContext = data.GeneralElementInformation;

			// Elements must hold at least two entries of BaseTimberElementProxy type, or the index
			// or cast throws.
			BaseTimberElementProxy generalElement = (BaseTimberElementProxy)data.Elements[0];
			elementForm.DataContext = generalElement;

			// Removing before adding keeps a single subscription when the same element object is
			// bound again.
			generalElement.PropertyChanged -= new PropertyChangedEventHandler(element_PropertyChanged);
			generalElement.PropertyChanged += new PropertyChangedEventHandler(element_PropertyChanged);

			BaseTimberElementProxy secondaryElement = (BaseTimberElementProxy)data.Elements[1];
			secondaryElementForm.DataContext = secondaryElement;

			secondaryElement.PropertyChanged -= new PropertyChangedEventHandler(element_PropertyChanged);
			secondaryElement.PropertyChanged += new PropertyChangedEventHandler(element_PropertyChanged);

			// Each form's length validator compares against the other element's current L.
			elementForm.InitLValidator(secondaryElement.L);
			secondaryElementForm.InitLValidator(generalElement.L);

			amendingsControl.DataContext = data;
		}

		void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the "ElementsL" change is handled. Depending on the sender's ElementIndex, its
			// new L becomes the comparison value of either the secondary form's or the main form's
			// LValidator.
			if (e.PropertyName == "ElementsL")
			{
				Element element = sender as Element;

				if (element.ElementIndex == "")
				{
					secondaryElementForm.LValidator.ValueToCompare = element.L;
				}
				else
				{
					elementForm.LValidator.ValueToCompare = element.L;
				}
			}
		}
	}
}
