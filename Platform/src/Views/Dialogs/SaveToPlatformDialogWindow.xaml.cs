/*
 * Save dialog that hands the element to a SaveToPlatformViewModel and feeds it selections from
 * chained combo boxes: owner, then project, then document filter. The owner and project handlers
 * pick the next box's first item if it has items but no selection. The model ends the dialog
 * through CloseWindow. The account link copies the proxy token into a WinINet cookie before
 * opening a WebWindow.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Platform.Assets.Resources;
using Platform.ViewModel;
using Platform.Views.Dialogs;
using System.Windows.Threading;

namespace Platform.Views.Dialogs
{
	/// <summary>
	/// Interaction logic for SaveToPlatformDialogWindow.xaml
	/// </summary>
	internal partial class SaveToPlatformDialogWindow : Window
	{
		private SaveToPlatformViewModel _viewModel;

		internal SaveToPlatformDialogWindow(PlatformElement elementToSave)
		{
			InitializeComponent();

			//Assign viewmodel to window, and viewmodel to listbox which contains the tags
			_viewModel = new SaveToPlatformViewModel();
			_viewModel.ParentWindow = this;
			_viewModel.ElementToSave = elementToSave;
			_viewModel.CloseWindowAction = CloseWindow;
			this.DataContext = _viewModel;


			//Window loaded. Init some data
			this.Loaded += new RoutedEventHandler(SaveToPlatform_Loaded);
			// Every change of the filter box, including the automatic first-item selection below,
			// reaches DocumentSelectionChanged.
			ProjectFilterComboBox.SelectionChanged += ProjectFilterComboBox_SelectionChanged;

		}

		private void SaveToPlatform_Loaded(object sender, RoutedEventArgs e)
		{
			ResourceProvider rp = new ResourceProvider();
			//set localized labels
			MainWindow.Title = rp.Labels["SaveToPlatform_DialogTitle"];
			// Set before Init is queued, so Init already sees the default name.
			_viewModel.NewDocumentName = rp.Labels["NewDocumentDefaultName"];

			this.Dispatcher.BeginInvoke((Action)(() =>
			{
				_viewModel.Init();
			}), DispatcherPriority.ApplicationIdle);
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			var val = ProjectFilterComboBox.SelectedValue != null ? ProjectFilterComboBox.SelectedValue.ToString() : null;
			var tagget = ViewModel.ProjectsDataSource.SelectedTags;

		}

		private void ProjectFilterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this._viewModel != null)
				this._viewModel.DocumentSelectionChanged();
		}

		private void ProjectSelectionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var cb = sender as ComboBox;
			if (cb != null)
			{
				this._viewModel.ProjectSelectionChanged(cb.SelectedItem as ProjectInfo);
				// Selecting index 0 raises the filter box's SelectionChanged and so
				// DocumentSelectionChanged.
				if (ProjectFilterComboBox.SelectedItem == null && ProjectFilterComboBox.Items.Count > 0)
					ProjectFilterComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Save to Platform dialog is waiting for closing action
		/// </summary>
		private void CloseWindow()
		{
			// Queued on the dispatcher, so the saved message appears only after the window has
			// closed.
			this.Dispatcher.BeginInvoke((Action)(() =>
			{
				this.DialogResult = true;
				this.Close();

				//Notify successful save
				ResourceProvider rp = new ResourceProvider();
				MessageBox.Show(rp.Labels["Common_FileSaved"],
					rp.Labels["Common_InfoTitle"],
					MessageBoxButton.OK,
					MessageBoxImage.Information);
			}));
		}

		/// <summary>
		/// WinINet cookie store call, used to set the token cookie for the link's site.
		/// </summary>
		[DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
		extern static bool InternetSetCookie(string lpszUrl, string lpszCookieName, string lpszCookieData);

		private void btn_addDocument_Click(object sender, RoutedEventArgs e)
		{
			var addDocWnd = new AddDocument(_viewModel);
			addDocWnd.Owner = this;
			// Closed is attached before ShowDialog, which blocks until the child closes.
			addDocWnd.Closed += addDocWnd_Closed;

			addDocWnd.ShowDialog();
		}

		void addDocWnd_Closed(object sender, EventArgs e)
		{
			var newDoc = sender as AddDocument;
			if (newDoc != null)
			{
				// Matches the child's name box text against document titles, whether the child was
				// confirmed or cancelled; no match keeps the selection.
				var doc = this._viewModel.Documents.FirstOrDefault(c => c.Title == newDoc.tb_documentName.Text);
				if (doc != null)
					this._viewModel.SelectedDocumentInfo = doc;
			}

		}

		private void hl_userAccount_Click(object sender, RoutedEventArgs e)
		{
			// If the DataContext is not a BaseViewModel the click does nothing.
			var model = this.DataContext as BaseViewModel;
			if (model != null)
			{
				var token = model.GetProxy().GetToken();
				// The token is split at its first '='; the rest becomes the cookie value, and a
				// token with no '=' throws IndexOutOfRangeException.
				var tcToken = token.Split(new Char[]{'='}, 2);

				//We take uri from hyperlink
				var hyperlink = (this.hl_userAccount as Hyperlink);

				var uri = hyperlink.NavigateUri;
				var url = uri.ToString();

				InternetSetCookie(url.Replace(uri.PathAndQuery, string.Empty), tcToken[0], tcToken[1]);

				ResourceProvider rp = new ResourceProvider();
				WebWindow web = new WebWindow(url) { Topmost = true };
				web.Title = rp.Labels["StatusBar_help"];
				web.ShowDialog();
			}
		}

		private void CheckBox_Checked(object sender, RoutedEventArgs e)
		{
		}

		private void OwnerSelectionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var cb = sender as ComboBox;
			if (cb != null)
			{
				// Index 0 and no selection (-1) both send an empty owner; other indexes send
				// SelectedValue as a string, or null if it is not one.
				this._viewModel.OwnerSelectionChanged(cb.SelectedIndex > 0 ? cb.SelectedValue as string : string.Empty);
				if (ProjectSelectionComboBox.SelectedItem == null && ProjectSelectionComboBox.Items.Count > 0)
					ProjectSelectionComboBox.SelectedIndex = 0;
			}
		}
	}
}
