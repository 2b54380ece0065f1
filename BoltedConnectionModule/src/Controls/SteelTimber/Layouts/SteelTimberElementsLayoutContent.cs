/*
 * Builds a four-tab editing panel and a preview viewer for a two-element steel-plate and timber
 * bolted connection. The constructor creates the forms, InitializeControl places them in tabs, and
 * InitializeViewer creates the viewer. LayoutDataContextChanged then hands a SteelTimberData to
 * every form and to the viewer. Each element form validates its length against the other element's
 * length, and PropertyChanged on both elements keeps those compare values current.
 * InitializeViewer must run before non-null data arrives, because that path sets the viewer's
 * DataContext without a null check.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.CommonControls.ElementControls;
using BaseConnectionModule.CommonControls.ElementEditors;
using BaseConnectionModule.Resources;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using ResourceElementControls = BaseConnectionModule.Resources.ElementControls;

namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    /// <summary>
    /// Hosts the General, Element1, Element2 and Amendings tabs, in that order, and owns the viewer
    /// control.
    /// </summary>
    public class SteelTimberElementsLayoutContent : LayoutContent
    {
      /// <summary>
      /// The forms and the tab control are all created once in the constructor and reused for every
      /// data context.
      /// </summary>
      SteelProsteElementsGeneralForm _stElementsGeneralForm;
      SteelPlateElementForm _steelPlateElementForm;
      TimberElementForm _timberElementForm;
      SteelPlateAmendingFactors _amendingFactors;
      TabControl tabControl = null;
      Straight2JoinViewer _tjtViewer;

      public override void InitializeControl(ScrollViewer viewerPanel)
      {
        // The handler is attached before the tabs are added, so adding the first tab can already
        // raise SelectionChanged.
        tabControl.SelectionChanged += TabSelectionChanged;

        var tabGeneralElementForm = new TabItem();
        tabGeneralElementForm.Content = _stElementsGeneralForm;
        tabGeneralElementForm.Header = ResourceElementControls.General;
        tabControl.Items.Add(tabGeneralElementForm);

        var tabElement1Form = new TabItem();
        // The value 1 is only an initial comparison length, because LayoutDataContextChanged
        // replaces it with the timber element's L.
        _steelPlateElementForm.InitLValidator(1);
        tabElement1Form.Content = _steelPlateElementForm;
        tabElement1Form.Header = ResourceElementControls.Element1;
        tabControl.Items.Add(tabElement1Form);

        var tabElement2Form = new TabItem();
        _timberElementForm.InitLValidator(1); 
        _timberElementForm.ShowElementStress = true;
        tabElement2Form.Content = _timberElementForm;
        tabElement2Form.Header = ResourceElementControls.Element2;
        tabControl.Items.Add(tabElement2Form);

        var tabElement3Form = new TabItem();
        tabElement3Form.Content = _amendingFactors;
        tabElement3Form.Header = ResourceElementControls.Amendings;
        tabControl.Items.Add(tabElement3Form);

        viewerPanel.Content = tabControl;
      }

      /// <summary>
      /// When a tab is switched, the selection binding of each element form's LCMBO combo box is
      /// refreshed unless that form is the one now shown. UpdateTarget pulls the current source
      /// value back into the combo box.
      /// </summary>
      private void TabSelectionChanged(object sender, SelectionChangedEventArgs e)
      {
        // SelectedItem can be null, for example while the tab items are being changed, so nothing
        // is refreshed then.
        if (tabControl.SelectedItem == null)
        {
          return;
        }

        object selectedContent = ((TabItem)tabControl.SelectedItem).Content;

        if (selectedContent != (object)_steelPlateElementForm)
        {
          _steelPlateElementForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
        }

        if (selectedContent != (object)_timberElementForm)
        {
          _timberElementForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
        }
      }

      public override void InitializeViewer(Border viewerPanel)
      {
        _tjtViewer = new Straight2JoinViewer();
        _tjtViewer.DrawConnector = DrawConnectorEnum.Bolt;
        _tjtViewer.VisibleMenu = false;
        _tjtViewer.VisibleLoad = false;
        _tjtViewer.VisibleDimensionAsSymbol = true;
        _tjtViewer.SetDescriptionElement = DescriptionElementEnum.E1Steel;
        _tjtViewer.ViewerLogic = new ViewerLogicStraight2Bar(_tjtViewer);
        viewerPanel.Child = _tjtViewer;
      }

      /// <summary>
      /// Binds only when the new data has exactly two elements. Non-null data with any other count
      /// leaves the earlier bindings in place, and null data clears every form and the viewer.
      /// </summary>
      public override void LayoutDataContextChanged( object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
      {
       
        var data = e.NewValue as SteelTimberData;

        if (data != null)
        {
          if (data.Elements != null && data.Elements.Count == 2)
          {
            _tjtViewer.DataContext = data;

            _stElementsGeneralForm.DataContext = (StraightElementGeneral)data.GeneralElementInformation;

            Element element = data.Elements[0];
            _steelPlateElementForm.DataContext = element;
            // Removing the handler before adding it keeps one subscription when the same element
            // object is bound again.
            element.PropertyChanged -= Element_PropertyChanged;
            element.PropertyChanged += Element_PropertyChanged;

            Element element2 = data.Elements[1];
            _timberElementForm.DataContext = element2;
            element2.PropertyChanged -= Element_PropertyChanged;
            element2.PropertyChanged += Element_PropertyChanged;

            // Cross-links the length checks: the steel plate form compares against the timber L
            // and the timber form compares against the steel L.
            _steelPlateElementForm.InitLValidator(element2.L);
            _timberElementForm.InitLValidator(element.L);

            _amendingFactors.DataContext = data;
          }
        }
        else
        {
          _tjtViewer.DataContext = null;
          _stElementsGeneralForm.DataContext = null;
          _steelPlateElementForm.DataContext = null;
          _timberElementForm.DataContext = null;
          _amendingFactors.DataContext = null;

        }
      }

      /// <summary>
      /// Routes a changed L to the other form's validator. An element whose ElementIndex equals the
      /// literal "ElementIndex" updates the timber form, and any other element updates the steel
      /// plate form.
      /// </summary>
      private void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
        if (e.PropertyName == "L")
        {
          var element = sender as Element;
          if (element.ElementIndex == "ElementIndex")
          {
            _timberElementForm.LValidator.ValueToCompare = element.L;
          }
          else
          {
            _steelPlateElementForm.LValidator.ValueToCompare = element.L;
          }
        }
      }

      /// <summary>
      /// Runs when this layout is shown. It refreshes both LCMBO selections from their sources and
      /// then has each form rebind its combo boxes.
      /// </summary>
      public override void Selected()
      {
        _steelPlateElementForm.LCMBO.GetBindingExpression( Selector.SelectedItemProperty).UpdateTarget();
        _timberElementForm.LCMBO.GetBindingExpression( Selector.SelectedItemProperty).UpdateTarget();
        _steelPlateElementForm.RebindComboboxes();
        _timberElementForm.RebindComboboxes();
      }

      /// <summary>
      /// Returns null until InitializeViewer has run.
      /// </summary>
      public override UserControl GetViewer()
      {
        return _tjtViewer;
      }

      public SteelTimberElementsLayoutContent()
      {
        tabControl = new TabControl();
        _stElementsGeneralForm = new SteelProsteElementsGeneralForm();
        _amendingFactors = new SteelPlateAmendingFactors();
 
        _steelPlateElementForm = new SteelPlateElementForm(ResourceElementControls.Element1);
        _timberElementForm = new TimberElementForm(ResourceElementControls.Element2);
      }
    }
}
