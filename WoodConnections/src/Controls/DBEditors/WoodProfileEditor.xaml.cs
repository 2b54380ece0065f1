/*
 * A WPF editor that shows the wood profiles of the database picked in a combo box in a data grid,
 * and allows editing, adding, deleting, saving, importing and exporting only when that database is
 * user-defined. All reads, deletes, the transaction and the commit go through one shared
 * ProfileStorage. Selected(true) fills the combo, and choosing a database opens a transaction and
 * binds the grid to its profiles. SaveChanges_Click completes new rows and commits. UnSelected
 * undoes edits to the listed profiles and commits. A cell edit that ends in a red text box
 * disables save, export and import.
 */
using System;
using System.Linq;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BaseConnectionModule.DB;
using DALite;
using BIMCommonUtils.Validators;
using BaseConnectionModule.BusinessObjects;
using WoodConnections.Resources;
using WoodConnections.Imaging;
using BaseConnectionModule;
using UnitNames = BaseConnectionModule.Resources.UnitNames;

namespace WoodConnections.Controls.DBEditors
{
	/// <summary>
	/// Interaction logic for WoodProfileEditor.xaml
	/// </summary>
	public partial class WoodProfileEditor : System.Windows.Controls.UserControl, ITSdUnitOfCommand
	{
		/// <summary>
		/// Created once in the constructor and used by every handler, so its transaction spans all
		/// edits made between a database change and a commit.
		/// </summary>
		private ProfileStorage _db;
		/// <summary>
		/// Supplies WoodProfileDb, the id of the database that SetdDfaultCombo tries to preselect.
		/// </summary>
		private Settings _settings = new Settings();
		/// <summary>
		/// Holds the latest query for the chosen database, ordered by WP_NAME1; the grid binds to a
		/// re-sorted form of it.
		/// </summary>
		private IQueryable<WoodProfile> _profiles;
		
		#region Private methods

		/// <summary>
		/// Constructor
		/// </summary>
		public WoodProfileEditor()
		{
			InitializeComponent();

			// The width column accepts values from BWoodMin to BWoodMax in section units, and the
			// height column below accepts values from HMin to HMax.
			RangeValidationRule _rule = new RangeValidationRule();
			Utils.SetUpValidation(_rule, UnitNames.ElementSectionUnit, DbValuesRanges.BWoodMin, DbValuesRanges.BWoodMax);
			BCol.ValidationRules.Add(_rule);

			_rule = new RangeValidationRule();
			Utils.SetUpValidation(_rule, UnitNames.ElementSectionUnit, DbValuesRanges.HMin, DbValuesRanges.HMax);
			HCol.ValidationRules.Add(_rule);

			dg.SelectionChanged += new SelectionChangedEventHandler(dg_IsKeyboardFocusWithinChanged);
			dg.MouseRightButtonUp += new MouseButtonEventHandler(ElementTableDataGrid_MouseRightButtonUp);
			dg.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(dg_CellEditEnding);
			dg.PreviewKeyDown += new KeyEventHandler(dg_PreviewKeyDown);

			_db = new ProfileStorage();
			SetdDfaultCombo();

			dg.SelectionMode = DataGridSelectionMode.Single;
		}

		void dg_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			// Only the editing element is checked; its background colour decides whether the file
			// commands stay usable.
			ValidateInputUserControls(e.EditingElement);
		}

		private void ValidateInputUserControls(object container)
		{
			TextBox _errCtl = null;

			// Editors other than text boxes leave the buttons as they are.
			if (!(container is TextBox))
				return;

			_errCtl = container as TextBox;

			// A red background counts as failed validation, so the commands stay disabled until a
			// later edit ends in a box that is not red.
			if (_errCtl.Background == Brushes.Red)
			{
				SaveChanges.IsEnabled = false;
				Export.IsEnabled = false;
				Import.IsEnabled = false;
				return;
			}

			SaveChanges.IsEnabled = true;
			Export.IsEnabled = true;
			Import.IsEnabled = true;
		}

		void dg_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// This local variable hides the storage field, which is why the deletion below uses
			// this._db.
			var _db = DbCombo.SelectedItem as DataBase;

			// The key deletes rows only when focus is not in a text box being edited and the
			// selected database is user-defined.
			if (e.Key == Key.Delete && !(e.OriginalSource is TextBox) && _db != null && _db.USER_DEFINED)
			{
				foreach (var _item in dg.SelectedItems)
					this._db.DeleteProfile((_item as WoodProfile));
			}
		}

		/// <summary>
		/// DataGrdi MouseRightBottonUp event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ElementTableDataGrid_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Marks the right-click as handled so it goes no further.
			e.Handled = true;
		}		
		
		/// <summary>
		/// Sets Default database to combobox items source
		/// </summary>
		private void SetdDfaultCombo()
		{
			// Selects the first item whose DB_ID matches the setting; when nothing matches, the
			// current selection stays.
			foreach (var item in DbCombo.Items)
			{
				var workDB = (DataBase)item;
				if (workDB.DB_ID == _settings.WoodProfileDb)
				{
					DbCombo.SelectedItem = workDB;
					break;
				}
			}
		}
		
		/// <summary>
		/// Edit database items localization
		/// </summary>
		private void SetCombolocalization()
		{
			foreach (var item in DbCombo.Items)
			{
				var workDB = (DataBase)item;
				if (workDB.DB_NAME == Strings.userDB)
					workDB.DB_NAME = Strings.userDB;
			}
		}

		/// <summary>
		/// DataGrudi selection changed event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dg_IsKeyboardFocusWithinChanged(object sender, SelectionChangedEventArgs e)
		{
			e.Handled = true;
        }

		/// <summary>
		/// Combobox selection chenged event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// e is null when Import_Click calls this handler directly to reload.
			if (e != null)
				e.Handled = true;

			var workDb = DbCombo.SelectedItem as DataBase;
			if (workDb == null)
				return;

			dg.AutoGenerateColumns = false;
			// A new transaction starts on every database change; it ends with a save or with
			// UnSelected.
			_db.StartTransaction();

			_profiles = _db.GetWoodProfiles((int)workDb.DB_ID, true, false).OrderBy(w => w.WP_NAME1);
			// Sorted by width, then height, then name; for example B=80,H=300 comes before
			// B=100,H=200.
			dg.ItemsSource = _profiles.OrderBy(w => w.WP_B).ThenBy(w => w.WP_H).ThenBy(w => w.WP_NAME);

			if (dg.Items.Count > 0)
				dg.SelectedIndex = 0;

			//Disable column's editing for non user-defined Databases
			NameCol.IsReadOnly = HCol.IsReadOnly = BCol.IsReadOnly = !workDb.USER_DEFINED;

			SaveChanges.IsEnabled = workDb.USER_DEFINED;
			SaveImage.Source = workDb.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
			dg.CanUserDeleteRows = dg.CanUserAddRows = workDb.USER_DEFINED;

			Export.IsEnabled = workDb.USER_DEFINED;
			ExportImage.Source = workDb.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
			Import.IsEnabled = workDb.USER_DEFINED;
			ImportImage.Source = workDb.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
		}

		#endregion

		#region IEditor Interface

		/// <summary>
		/// Saves profiles to database
		/// </summary>
		/// <param name="e"></param>
		/// <param name="router"></param>
		private void SaveChanges_Click(object e, RoutedEventArgs router)
		{
			// One id is fetched and then increased per new row: with 57, two new rows get 57 and
			// 58.
			long _id = _db.GetNextProfileId();

			foreach (var _item in dg.Items)
			{
				var _wProfile = _item as WoodProfile;

				// Rows that already have WP_NAME are skipped, so only rows added in the grid are
				// filled in.
				if (_wProfile == null || _wProfile.WP_NAME != null) continue;

				// With an empty WP_NAME1, all three name fields become "Unnamed".
				_wProfile.WP_NAME = _wProfile.WP_NAME_REVIT = _wProfile.WP_NAME2 = string.IsNullOrEmpty(_wProfile.WP_NAME1) ? "Unnamed" : _wProfile.WP_NAME1;
				_wProfile.USER_DEFINED = true;

				if (_wProfile.WP_UID == null)
				{
					_wProfile.WP_UID = Guid.NewGuid().ToString();
					_wProfile.WP_ID = _id++;
				}

				_wProfile.DataBase = DbCombo.SelectedItem as DataBase;
			}
			_db.Commit();
		}
		
		/// <summary>
		/// Import button click event handler
		/// </summary>
		/// <param name="e"></param>
		/// <param name="router"></param>
        private void Import_Click(object e, RoutedEventArgs router)
		{
			BaseConnectionModule.BusinessObjects.FileUtil.Import();
			// Reloads the current database so that imported profiles show up.
			DbCombo_SelectionChanged(null, null);
		}

		/// <summary>
		/// Export button click event handler
		/// </summary>
		/// <param name="e"></param>
		/// <param name="router"></param>
		void Export_Click(object e, RoutedEventArgs router)
		{
			BaseConnectionModule.BusinessObjects.FileUtil.Export();
		}

		#region Members of IEditor

		/// <summary>
		/// Refresh view
		/// </summary>
		public void Refresh()
		{
		}

		/// <summary>
		/// Selected editor
		/// </summary>
		/// <param name="refresh"></param>
		public void Selected(bool refresh)
		{
			if (refresh)
			{
				IQueryable<DataBase> _databases = _db.GetWoodProfilesDatabases(true);

				// Databases that are not user-defined sort first (false before true), then by name
				// ignoring case.
				DbCombo.ItemsSource = _databases.OrderBy(w => w.USER_DEFINED).ThenBy(w => w.DB_NAME.ToLower());

				// Clearing the selection first makes setting index 0 a real change, even when
				// index 0 was already selected.
				DbCombo.SelectedItem = null;
				DbCombo.SelectedIndex = 0;

				SetCombolocalization();
			}
		}

		/// <summary>
		/// Unselected editor
		/// </summary>
		/// <returns></returns>
		public bool UnSelected()
		{
			// Discards unsaved edits to each listed profile, so the commit below does not write
			// them.
			foreach (var _item in dg.Items)
			{
				var _wp = _item as WoodProfile;
				if (_wp != null)
					_db.UndoChanges(_wp);
			}

			dg.ItemsSource = null;

			_db.Commit();
			// Always lets the editor be unselected.
			return true;
		}
		#endregion
		#endregion
	}
}
