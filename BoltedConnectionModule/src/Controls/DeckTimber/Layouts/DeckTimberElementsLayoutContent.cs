/*
 * Builds a tabbed editor for a two-element deck timber connection, with general, plate, timber and
 * amending-factor tabs beside a bolt viewer. The constructor creates the forms and the viewer, and
 * InitializeControl and InitializeViewer place them into host panels. A DeckTimberData context
 * binds each form to its part of the data. Element PropertyChanged events keep each form's length
 * validator comparing against the other element's length. Tab switches and Selected re-read the L
 * comboboxes from their sources.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.CommonControls.ElementControls;
using BaseConnectionModule.CommonControls.ElementEditors;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using Res=BaseConnectionModule.Resources;

namespace BoltedConnectionModule.Controls.DeckTimber.Layouts
{
  /// <summary>
  /// Description of ElementsLayoutContentDeckTimber.
  /// </summary>
  public partial class DeckTimberElementsLayoutContent : LayoutContent
  {
    /// <summary>
    /// Created once in the constructor; later data contexts only rebind these controls.
    /// </summary>
    private ProsteElementsGeneralForm generalForm;
    private TimberPlateElementForm plateForm;
    private TimberElementForm timberForm;
    private PlateTimberAmendingFactors amendingFactors;
    private Straight2JoinViewer viewer;
    private TabControl tabControl;

    #region InitializeControl

    /// <summary>
    /// Adds four tabs in a fixed order and a SelectionChanged handler on every call, so it is meant
    /// to run once.
    /// </summary>
    public override void InitializeControl(ScrollViewer controlPanel)
    {
      tabControl.SelectionChanged += TabControlSelectionChanged;

      TabItem generalTab = new TabItem();
      generalTab.Content = generalForm;
      generalTab.Header = Res.ElementControls.General;
      tabControl.Items.Add(generalTab);

      TabItem plateTab = new TabItem();
      // Starts the length validator with a compare value of 1 until LayoutDataContextChanged sets
      // the other element's length.
      plateForm.InitLValidator(1);
      plateTab.Content = plateForm;
      plateTab.Header = Res.ElementControls.Element1;
      tabControl.Items.Add(plateTab);

      TabItem timberTab = new TabItem();
      timberForm.InitLValidator(1);
      timberForm.ShowElementStress = true;
      timberTab.Content = timberForm;
      timberTab.Header = Res.ElementControls.Element2;
      tabControl.Items.Add(timberTab);

      TabItem amendingTab = new TabItem();
      amendingTab.Content = amendingFactors;
      amendingTab.Header = Res.ElementControls.Amendings;
      tabControl.Items.Add(amendingTab);

      controlPanel.Content = tabControl;
    }

    #endregion

    #region InitializeViewer

    /// <summary>
    /// Sets the viewer to draw bolts, hide menu and load, show dimensions as symbols and describe
    /// the first element as deck, then attaches ViewerLogicStraight2Bar.
    /// </summary>
    public override void InitializeViewer(Border viewerPanel)
    {
      viewer.DrawConnector = DrawConnectorEnum.Bolt;
      viewer.VisibleMenu = false;
      viewer.VisibleLoad = false;
      viewer.VisibleDimensionAsSymbol = true;
      viewer.SetDescriptionElement = DescriptionElementEnum.E1Deck;
      viewer.ViewerLogic = new ViewerLogicStraight2Bar(viewer);
      viewerPanel.Child = viewer;
    }

    #endregion

    #region private functions

    private void TabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (tabControl.SelectedItem == null)
      {
        return;
      }

      // Each form not on the newly selected tab re-reads its L combobox from the source, so it
      // shows current values when revisited. Selecting the general or amending tab refreshes both
      // forms.
      if (((TabItem)tabControl.SelectedItem).Content != (object)plateForm)
      {
        plateForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
      }

      if (((TabItem)tabControl.SelectedItem).Content != (object)timberForm)
      {
        timberForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
      }
    }

    #endregion

    /// <summary>
    /// reakcia na zmenu v pripojeniach
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <param name="viewerPanel"></param>
    /// <param name="controlsPanel"></param>
    public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
    {
      DeckTimberData data = e.NewValue as DeckTimberData;
      // A null or non-DeckTimberData context unbinds the viewer and every form.
      if (data == null)
      {
        viewer.DataContext = null;
        generalForm.DataContext = null;
        plateForm.DataContext = null;
        timberForm.DataContext = null;
        amendingFactors.DataContext = null;
        return;
      }

      // Exactly two elements are expected, index 0 plate and index 1 timber; otherwise current
      // bindings stay as they are.
      if (((ConnectionData)data).Elements == null || ((ConnectionData)data).Elements.Count != 2)
      {
        return;
      }

      viewer.DataContext = data;
      generalForm.DataContext = ((ConnectionData)data).GeneralElementInformation;

      BaseTimberElement plateElement = (BaseTimberElement)((ConnectionData)data).Elements[0];
      plateForm.DataContext = plateElement;
      // Removing before adding keeps a single handler when the same element is bound again.
      plateElement.PropertyChanged -= ElementPropertyChanged;
      plateElement.PropertyChanged += ElementPropertyChanged;

      BaseTimberElement timberElement = (BaseTimberElement)((ConnectionData)data).Elements[1];
      timberForm.DataContext = timberElement;
      timberElement.PropertyChanged -= ElementPropertyChanged;
      timberElement.PropertyChanged += ElementPropertyChanged;

      // The validators cross over: plate L 120 and timber L 200 give the plate form 200 and the
      // timber form 120.
      plateForm.InitLValidator(timberElement.L);
      timberForm.InitLValidator(plateElement.L);

      amendingFactors.DataContext = data;
    }

    /// <summary>
    /// udalost pre opracovanie dosky 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only the property named by the string returned for 3744 is handled.
      if (e.PropertyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3744))
      {
        return;
      }

      BaseTimberElement element = sender as BaseTimberElement;
      // An element whose ElementIndex matches the string returned for 3750 updates the timber
      // form's compare value, and any other element updates the plate form's.
      if (element.ElementIndex == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3750))
      {
        timberForm.LValidator.ValueToCompare = element.L;
      }
      else
      {
        plateForm.LValidator.ValueToCompare = element.L;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override UserControl GetViewer()
    {
      return viewer;
    }

    /// <summary>
    /// Refreshes both L comboboxes from their sources, then rebinds each form's comboboxes.
    /// </summary>
    public override void Selected()
    {
      plateForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
      timberForm.LCMBO.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
      plateForm.RebindComboboxes();
      timberForm.RebindComboboxes();
    }

    #region COSNTRUCTOR

    /// <summary>
    /// Every child control must exist before the Initialize and data-context methods use it.
    /// </summary>
    public DeckTimberElementsLayoutContent()
    {
      generalForm = new ProsteElementsGeneralForm();
      plateForm = new TimberPlateElementForm(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3756));
      timberForm = new TimberElementForm(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3762));
      amendingFactors = new PlateTimberAmendingFactors();
      viewer = new Straight2JoinViewer();
      tabControl = new TabControl();
    }

    #endregion
  }
}
