/*
 * Dialog that puts the requested table name into its own GetTablePerProjectViewModel and binds the
 * window to it. After loading, it asks the model to initialise with this window, and the resulting
 * table is read back through ReturnValue.
 */
using Platform.ViewModel;
using System;
using System.Windows;
using System.Windows.Threading;
using BIM.PlatformAccessLayer;
using System.Data;

namespace Platform.Views.Dialogs
{
	/// <summary>
	/// Interaction logic for GetTablePerProject.xaml
	/// </summary>
	public partial class GetTablePerProject : Window
	{
		/// <summary>
		/// ViewModel getTablePerProjectViewModel.
		/// </summary>
		private GetTablePerProjectViewModel _viewModel = new GetTablePerProjectViewModel();

		public GetTablePerProject(string tableName)
		{
			this.InitializeComponent();
			_viewModel.TableName = tableName;
			this.DataContext = _viewModel;
			this.Loaded += new RoutedEventHandler(GetTablePerProject_Loaded);
		}

		private void GetTablePerProject_Loaded(object sender, RoutedEventArgs e)
		{
			// ApplicationIdle priority lets the window finish rendering before Init runs.
			this.Dispatcher.BeginInvoke((Action)(() =>
			{
				_viewModel.Init(this);
			}), DispatcherPriority.ApplicationIdle);
		}

		public DataTable ReturnValue
		{
			get
			{
				if (this._viewModel == null)
					return null;

				return _viewModel.ReturnValue;
			}
		}
	}
}
