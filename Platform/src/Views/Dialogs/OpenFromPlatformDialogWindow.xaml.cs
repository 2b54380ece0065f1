/*
 * A dialog for choosing a platform element. It creates a PlatformBrowserViewModel, binds it as the
 * DataContext, and gives it CloseWindow so the view model can end the dialog. After the window
 * loads, initialization is queued until the dispatcher is idle; it then initializes the view model
 * with the application id and resets the owner and project filters to their first entry. The tag
 * selector, filter events and search box all route into RunFilters, which reads the current
 * selections and passes them to FilterProjects. Result exposes the view model's chosen element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Platform.Assets.Resources;
using Platform.ViewModel;



namespace Platform.Views.Dialogs
{
    internal partial class OpenFromPlatformDialogWindow : Window
    {
        PlatformBrowserViewModel _viewModel;
        string _appId;

        /// <summary>
        /// Used alone, this constructor leaves _viewModel null, so Result returns null.
        /// </summary>
        internal OpenFromPlatformDialogWindow()
        {
            InitializeComponent();
        }

        internal OpenFromPlatformDialogWindow(string calculationUnit)
            : this()
        {
            _viewModel = new PlatformBrowserViewModel();
            _viewModel.ParentWindow = this;
            _viewModel.WindowCloseAction = CloseWindow;
            
            DataContext = _viewModel;
            _appId = calculationUnit;
            Loaded += OpenFromPlatformDialog_Loaded;
        }

        internal PlatformElement Result
        {
            get
            {
                if (_viewModel != null)
                    return _viewModel.PlatformElement;
                else
                    return null;
            }
        }
        
        void OpenFromPlatformDialog_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceProvider rp = new ResourceProvider();
            MainWindow.Title = rp.Labels["OpenFromPlatform_DialogTitle"];
             
            // ApplicationIdle priority makes Init and the filter reset run only after pending
            // layout and rendering work, so the window appears first.
            this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _viewModel.Init(_appId);
                    OwnerFilterComboBox.SelectedIndex = 0;
                    ProjectFilterComboBox.SelectedIndex = 0;

                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

                            
        }
        
        void CloseWindow()
        {
            // Queued on the dispatcher so the view model can call this from inside its own work,
            // or from another thread, without the window closing mid-call. DialogResult true makes
            // ShowDialog return true.
            this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    DialogResult = true;
                    Close();
                }));
        }

        void RunFilters(object sender)
        {
            // Filtering is skipped when the sender is disabled or the view model is busy.
            if (((FrameworkElement)sender).IsEnabled && !_viewModel.IsBusyIndicatorActive)
            {
                string selectedOwner = string.Empty;
                string selectedProject = string.Empty;
                string selectedAuthor = string.Empty;
                string searchInput = tb_searchInput.Text;

                // Index 0 means "no filter" and is sent as an empty string. For example, owner
                // index 2 and project index 0 send the owner's value and "". If a read throws, the
                // empty catch keeps the values read so far and leaves the rest empty.
                try
                {
                    if (OwnerFilterComboBox.SelectedIndex > 0)
                    {
                        selectedOwner = OwnerFilterComboBox.SelectedValue.ToString();
                    }

                    if (ProjectFilterComboBox.SelectedIndex > 0)
                    {
                        selectedProject = ProjectFilterComboBox.SelectedValue.ToString();
                    }

                    if (AuthorFilterComboBox.SelectedIndex > 0)
                    {
                        selectedAuthor = AuthorFilterComboBox.SelectedValue.ToString();
                    }
                }
                catch (Exception) { }

                _viewModel.FilterProjects(selectedOwner, selectedProject, selectedAuthor, searchInput); 
            }
        }

        private void TagSelectorUla_SelectedFilterChanged(object sender, SelectedFilterEventArgs e)
        {
            RunFilters(sender);
        }

        private void InvokeFiltering(object sender, EventArgs e)
        {
            RunFilters(sender);
            // A combo box whose selection vanished has index -1, which RunFilters treated as
            // empty. Here it is reset to its first entry.
            if (OwnerFilterComboBox.SelectedItem == null)
                OwnerFilterComboBox.SelectedIndex = 0;

            if (ProjectFilterComboBox.SelectedItem == null)
                ProjectFilterComboBox.SelectedIndex = 0;

            if (AuthorFilterComboBox.SelectedItem == null)
                AuthorFilterComboBox.SelectedIndex = 0;
        }

        private void tb_searchInput_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, including keys that do not change the text.
            RunFilters(sender);
        }
    }
}
