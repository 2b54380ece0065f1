using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Platform.Assets.Resources;
using Platform.ViewModel;
using System.Windows.Threading;

namespace Platform.Views.Dialogs
{
	/// <summary>
	/// Interaction logic for OpenFromPlatformDialog.xaml
	/// </summary>
	internal partial class OpenFromPlatformDialog : Window
	{
		private PlatformBrowserViewModel _viewModel;
		private string _appId;

		/// <summary>
		/// Result after closing dialog with ok
		/// </summary>
		internal PlatformElement Result
		{
			// Result is null when the parameterless constructor was used, since only the other
			// constructor creates the view model.
			get
			{
				if (this._viewModel != null)
					return this._viewModel.PlatformElement;
				else
					return null;
			}
		}


		/// <summary>
		/// This is a must for wpf designer
		/// </summary>
		internal OpenFromPlatformDialog()
		{
			// No view model and no Loaded handler are set up here, so this instance never calls
			// Init.
			InitializeComponent();
		}

		/// <summary>
		/// In this constructor we initialize all data not needed by the designer
		/// </summary>
		internal OpenFromPlatformDialog(string calculationUnit)
			: this()
		{
			//Assign viewmodel to window 
			this._viewModel = new PlatformBrowserViewModel();
			this._viewModel.ParentWindow = this;
			this._viewModel.WindowCloseAction = CloseWindow;
			this.DataContext = this._viewModel;

			// The value is kept as the app id and passed to Init once the window is idle.
			this._appId = calculationUnit;


			//Window loaded. Init some data
			this.Loaded += new RoutedEventHandler(OpenFromPlatformDialog_Loaded);
		}

		private void OpenFromPlatformDialog_Loaded(object sender, RoutedEventArgs e)
		{
			ResourceProvider rp = new ResourceProvider();

			//set localized labels
			MainWindow.Title = rp.Labels["OpenFromPlatform_DialogTitle"];

			this.Dispatcher.BeginInvoke((Action)(() =>
			{
				_viewModel.Init(_appId);
			}), DispatcherPriority.ApplicationIdle);
		}

		/// <summary>
		/// Open from Platform dialog is waiting for closing action
		/// </summary>
		private void CloseWindow()
		{
			// Queued on the dispatcher like the save dialog's close, but without a confirmation
			// message.
			this.Dispatcher.BeginInvoke((Action)(() =>
			{
				this.DialogResult = true;
				this.Close();
			}));
		}

		private void btn_applyFilters_Click(object sender, RoutedEventArgs e)
		{
			this._viewModel.FilterByTags();
		}
	}
}
