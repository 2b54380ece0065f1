namespace Platform.Views.Dialogs
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Platform.ViewModel;
    using Platform.Assets.Resources;

    /// <summary>
    /// Maint window definition of the Platform Browser dialog.
    /// </summary>
    internal partial class PlatformBrowserDialogWindow : Window
    {
        /// <summary>
        /// Holds the View Model instance
        /// </summary>
        private PlatformBrowserViewModel _viewModel = new PlatformBrowserViewModel();

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformBrowserDialogWindow"/> class.
        /// </summary>
        internal PlatformBrowserDialogWindow()
        {
            this.InitializeComponent();
            this._viewModel.ParentWindow = this;
            this.DataContext = this._viewModel;

            // Send priority on the UI thread runs this at once. The busy flag is therefore set
            // before any filter event, and RunFilters ignores events while busy.
            this.Dispatcher.Invoke(
                (Action)(() =>
                {
                    this._viewModel.IsBusyIndicatorActive = true;
                }),
                System.Windows.Threading.DispatcherPriority.Send);
            
            this.Loaded += this.PlatformBrowserDialog_Loaded;
            this.Closed += this.PlatformBrowserDialogWindow_Closed;
            // Other code uses this shared dispatcher to reach this window's thread. It is cleared
            // on close so no stale dispatcher is left behind.
            WindowDispather.CurrentDispacher = this.Dispatcher;
        }

        /// <summary>
        /// Handles the Closed event of the PlatformBrowserDialogWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PlatformBrowserDialogWindow_Closed(object sender, EventArgs e)
        {
            // Resets the shared dispatcher set in the constructor.
            WindowDispather.CurrentDispacher = null;
        }

        /// <summary>
        /// Handles the Loaded event of the PlatformBrowserDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void PlatformBrowserDialog_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceProvider resources = new ResourceProvider();
            this.MainWindow.Title = resources.Labels["PlatformBrowser_DialogTitle"];

            // ApplicationIdle defers loading until the window has been shown and rendered.
            this.Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    this._viewModel.Init(null);

                    // Index 0 is the "no filter" entry; RunFilters treats it as an empty filter.
                    this.OwnerFilterComboBox.SelectedIndex = 0;
                    this.ProjectFilterComboBox.SelectedIndex = 0;
                }),
                System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Invokes the filtering.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">EventArgs instance.</param>
        private void InvokeFiltering(object sender, EventArgs e)
        {
           // Filters run first. Any filter list that lost its selection is then put back on index
           // 0, the "no filter" entry.
           this.RunFilters(sender);

            if (this.OwnerFilterComboBox.SelectedItem == null)
            {
                this.OwnerFilterComboBox.SelectedIndex = 0;
            }

            if (this.ProjectFilterComboBox.SelectedItem == null)
            {
               this.ProjectFilterComboBox.SelectedIndex = 0;
            }

            if (this.AuthorFilterComboBox.SelectedItem == null)
            {
                this.AuthorFilterComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Executes the filters.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        private void RunFilters(object sender)
        {
            // sender must be a FrameworkElement, and the cast sits outside the try. Events from
            // disabled controls, or any event while busy, are ignored.
            if (((FrameworkElement)sender).IsEnabled && !_viewModel.IsBusyIndicatorActive)
            {
                string owner = string.Empty;
                string project = string.Empty;
                string author = string.Empty;
                string search = this.tb_searchInput.Text;

                try
                {
                    // An index above 0 is a real choice; index 0 keeps the empty string, which
                    // means no filter.
                    if (this.OwnerFilterComboBox.SelectedIndex > 0)
                    {
                        owner = this.OwnerFilterComboBox.SelectedValue.ToString();
                    }

                    if (this.ProjectFilterComboBox.SelectedIndex > 0)
                    {
                        project = this.ProjectFilterComboBox.SelectedValue.ToString();
                    }

                    if (this.AuthorFilterComboBox.SelectedIndex > 0)
                    {
                        author = this.AuthorFilterComboBox.SelectedValue.ToString();
                    }

                    this._viewModel.FilterProjects(owner, project, author, search);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Handles the SelectedFilterChanged event of the TagSelectorUla control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Platform.Views.SelectedFilterEventArgs"/> instance containing the event data.</param>
        private void TagSelectorUla_SelectedFilterChanged(object sender, SelectedFilterEventArgs e)
        {
            this.RunFilters(sender);
        }

        /// <summary>
        /// Handles the KeyUp event of the tb_searchInput control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void tb_searchInput_KeyUp(object sender, KeyEventArgs e)
        {
            this.RunFilters(sender);
        }
    }
}
