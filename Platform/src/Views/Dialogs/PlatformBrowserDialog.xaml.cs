/*
 * Code-behind for the project browser window. It owns a PlatformBrowserViewModel as its
 * DataContext and turns the busy indicator on during construction. It publishes its Dispatcher
 * through WindowDispather while open, so other view models can post UI updates to it. After
 * loading it sets the title and queues the view model's Init at ApplicationIdle, so the window
 * renders before data loading starts. InvokeFiltering reads the three filter combo boxes and the
 * search text and passes them to FilterProjects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Action = System.Action;

namespace Platform.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for PlatformBrowserDialog.xaml
    /// </summary>
    partial class PlatformBrowserDialog
    {
        private readonly ViewModel.PlatformBrowserViewModel _viewModel = new ViewModel.PlatformBrowserViewModel();
        internal PlatformBrowserDialog()
        {
            InitializeComponent();
            _viewModel.ParentWindow = this;
            DataContext = _viewModel;

            // Invoke at Send priority on the window's own thread runs immediately, so the
            // indicator is on before the window is shown.
            Dispatcher.Invoke(new Action(()=> _viewModel.IsBusyIndicatorActive = true), DispatcherPriority.Send);
            Loaded += PlatformBrowserDialog_Loaded;
            Closed += PlatformBrowserDialog_Closed;
            WindowDispather.CurrentDispacher = Dispatcher;
        }

        private void PlatformBrowserDialog_Closed(object sender, EventArgs e)
        {
            // Clears the shared dispatcher so later posts through WindowDispather see null rather
            // than this closed window.
            WindowDispather.CurrentDispacher = null;
        }

        private void PlatformBrowserDialog_Loaded(object sender, RoutedEventArgs e)
        {
            var resourceProvider = new Assets.Resources.ResourceProvider();
            MainWindow.Title = resourceProvider.Labels["PlatformBrowser_DialogTitle"];
            this.Dispatcher.BeginInvoke(
                new Action(() => _viewModel.Init(null)),
                DispatcherPriority.ApplicationIdle);
        }

        private void InvokeFiltering(object sender, EventArgs e)
        {
            // Disabled senders and a busy view model skip filtering, so events raised while data
            // is loading are ignored.
            if(!((FrameworkElement)sender).IsEnabled)
                return;


            if (_viewModel.IsBusyIndicatorActive)
                return;

            var owner = string.Empty;
            var project = string.Empty;
            var author = string.Empty;
            var keyword = tb_searchInput.Text;

            try
            {
                // Index 0 is treated as the no-filter entry, leaving that filter as an empty
                // string. If a SelectedValue is null, the exception is swallowed and the filters
                // not yet read stay empty.
                if (OwnerFilterComboBox.SelectedIndex != 0)
                {
                    owner = OwnerFilterComboBox.SelectedValue.ToString();
                }
                if (ProjectFilterComboBox.SelectedIndex != 0)
                {
                    project = ProjectFilterComboBox.SelectedValue.ToString();
                }
                if (AuthorFilterComboBox.SelectedIndex != 0)
                {
                    author = AuthorFilterComboBox.SelectedValue.ToString();
                }
            }
            catch (Exception)
            {
                
            }
            
            _viewModel.FilterProjects(owner,project, author, keyword);
            // Any box left with no selected item after filtering is reset to index 0.
            if (OwnerFilterComboBox.SelectedItem == null)
                OwnerFilterComboBox.SelectedIndex = 0;
            if (ProjectFilterComboBox.SelectedItem == null)
                ProjectFilterComboBox.SelectedIndex = 0;
            if (AuthorFilterComboBox.SelectedItem == null)
                AuthorFilterComboBox.SelectedIndex = 0;
        }

        private void InvokeFiltering(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
