using System.Windows.Controls;

namespace WoodConnections.Controls
{
  public partial class DatabaseLayout
  {
    /// <summary>
    /// Instance of the ConfigurationForm tab.
    /// </summary>
    public DBConfiguration ConfigurationForm => Configuration;

    /// <summary>
    /// Public constructor for the class DatabaseLayout.
    /// </summary>
    public DatabaseLayout()
    {
      InitializeComponent();
      TABS.SelectionChanged += TabSelectionChanged;
    }

    #region Public methods

    /// <summary>
    /// Sets the base connection settings.
    /// </summary>
    /// <param name="appSettings">The WoodAnalysisWin settings.</param>
    public void SetConfigurationContext(BaseConnectionModule.BusinessObjects.Settings appSettings)
    {
      // Bindings in the configuration tab resolve against these settings; until this is called its
      // DataContext is the inherited one.
      Configuration.DataContext = appSettings;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Callback when the Tabs selection has changed => Refresh corresponding component.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">SelectionChangedEventArgs.</param>
    private void TabSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // SelectionChanged is a routed event that bubbles, so selection changes inside child
      // controls such as lists or combo boxes in the editors also arrive here; marking it handled
      // stops it reaching outer tab controls.
      e.Handled = true;
      Refresh();
    }
    
    /// <summary>
    /// Callback when the DB layout tabs selection has changed.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">SelectionChangedEventArgs.</param>
    private void DBLayoutSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
    }
    
    /// <summary>
    /// Refresh the active component.
    /// </summary>
    public void Refresh()
    {
      // Only a tab whose content implements ITSdUnitOfCommand is refreshed; with no selection or
      // other content nothing happens.
      if (TABS.SelectedItem is TabItem activePage && activePage.Content is ITSdUnitOfCommand editorComponent)
      {
        editorComponent.Refresh();
      }
    }
    #endregion
  }
}
