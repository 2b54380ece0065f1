/*
 * Builds the save dialog around a SaveToPlatformViewModel, giving it the element to save, this
 * window as parent and a close callback, then binds it as DataContext. When loaded, it sets the
 * title and default document name, and defers the view model's Init until the dispatcher is idle.
 */
using System;
using System.Windows;

using Platform.Properties;
using Platform.Assets.Resources;
using Platform.ViewModel;

namespace Platform.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for SaveToPlatform.xaml
    /// </summary>
    internal partial class SaveToPlatform : Window
    {
        SaveToPlatformViewModel _viewModel;

		internal SaveToPlatform(PlatformElement elementToSave)
        {
            InitializeComponent();

            _viewModel = new SaveToPlatformViewModel();
			_viewModel.ParentWindow = this;

			_viewModel.ElementToSave = elementToSave;

            // The view model closes this window only through this callback, which sets
            // DialogResult to true.
            _viewModel.CloseWindowAction = CloseWindow;
            this.DataContext = _viewModel;

            this.Loaded += SaveToPlatform_Loaded;
        }

        private void SaveToPlatform_Loaded(object sender, RoutedEventArgs e)
        {
            var resourceProvider = new ResourceProvider();

            MainWindow.Title = resourceProvider.Labels[ "SaveToPlatform_DialogTitle" ];
            _viewModel.NewDocumentName = resourceProvider.Labels["NewDocumentDefaultName"];

            // Queued at ApplicationIdle, so Init runs after pending higher-priority work such as
            // layout instead of inside the Loaded handler.
            Dispatcher.BeginInvoke(new Action(() => {
                _viewModel.Init();
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
			string tempStr = ProjectFilterComboBox.SelectedValue?.ToString();
			var selectedTags = ProjectsDataSource.SelectedTags;
        }

        private void CloseWindow()
        {
          // BeginInvoke runs the close on this window's dispatcher thread, so the view model can
          // trigger it without touching the window.
          Dispatcher.BeginInvoke(new Action(() =>
          {
              DialogResult = true;
              Close();
          }));
        }

        private void btn_addDocument_Click(object sender, RoutedEventArgs e)
        {
            // The add dialog shares this view model, and Owner keeps it tied to this dialog while
            // it is shown modally.
            AddDocument addDocDlg = new AddDocument(_viewModel);
            addDocDlg.Owner = this;
            addDocDlg.ShowDialog();
        }

	}
}
