/*
 * A WPF control that shows the steel materials of a chosen database in a grid and writes edits,
 * new rows and deletions back through a MaterialStorage. Selected(true) fills the database combo
 * and picks its first entry. DbCombo_SelectionChanged copies each stored Material into a
 * SteelMaterialProxy and binds the grid to that list, so edits stay in the proxies until saved.
 * Save_Click validates every row, creates or updates materials, deletes the rows queued by the
 * Delete key, commits, then reloads the grid. The storage, the proxy list and the deletion queue
 * are shared by all these steps and are reset on each reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using BIMCommonUtils.Validators;
using DALite;
using WoodConnections.Resources;
using WoodConnections.Imaging;

namespace WoodConnections.Controls.DBEditors
{
	public partial class SteelMaterialEditor3Layers : UserControl, ITSdUnitOfCommand
	{
		/// <summary>
		/// One storage serves the whole control: a transaction is started on each database load and
		/// committed by Save_Click and UnSelected.
		/// </summary>
		private MaterialStorage _storage;
		/// <summary>
		/// The grid's ItemsSource; proxies whose WM_UID is null are treated by Save_Click as new
		/// materials.
		/// </summary>
		private List<SteelMaterialProxy> _modifiedMaterials;
		/// <summary>
		/// Filled by the Delete key, consumed by Save_Click, and discarded whenever a database is
		/// reloaded.
		/// </summary>
		private List<SteelMaterialProxy> _deletedMaterials;

		public SteelMaterialEditor3Layers()
		{
			// The rules are built before InitializeComponent but attached after it, because
			// SteelFy and SteelFu exist only once the XAML is loaded; ValidatesOnTargetUpdated
			// makes values loaded from the database get checked too.
			RangeValidationRule fyRule = new RangeValidationRule();
			Utils.SetUpValidation(fyRule, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FyMin, DbValuesRanges.FyMax);
			fyRule.ValidatesOnTargetUpdated = true;

			RangeValidationRule fuRule = new RangeValidationRule();
			Utils.SetUpValidation(fuRule, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FuMin, DbValuesRanges.FuMax);
			fuRule.ValidatesOnTargetUpdated = true;


			InitializeComponent();

			_modifiedMaterials = new List<SteelMaterialProxy>();
			_deletedMaterials = new List<SteelMaterialProxy>();
			_storage = new MaterialStorage();
			dg.SelectionChanged += SelectionChangedHandler;
			dg.MouseRightButtonUp += dg_MouseRightButtonUp;
			dg.CellEditEnding += cellEditEnding;
			SteelFy.ValidationRules.Add(fyRule);
			SteelFu.ValidationRules.Add(fuRule);
			dg.PreviewKeyDown += DataGrid_PreviewKeyDown;
			dg.SelectionMode = DataGridSelectionMode.Single;
		}

		#region EventHandlers

		/// <summary>
		/// PreviewKeyDown runs before the grid removes the row, so the selected proxy can still be
		/// queued; Delete inside a TextBox edits text and is ignored, as are deletions in databases
		/// that are not user-defined.
		/// </summary>
		private void DataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Delete && !(e.OriginalSource is TextBox))
				if (DbCombo.SelectedItem is DataBase db && db.USER_DEFINED)
				{
					foreach (var it in dg.SelectedItems)
						if (it is SteelMaterialProxy proxy)
							_deletedMaterials.Add(proxy);
				}
		}

		private void cellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			RowValidationHandler(e.EditingElement);
		}

		/// <summary>
		/// Compares the editor's background by reference with Brushes.Red; editors that are not
		/// TextBoxes leave the button states unchanged.
		/// </summary>
		private void RowValidationHandler(object sender)
		{
			TextBox textBox = null;
			if (sender is TextBox)
			{
				textBox = (TextBox)sender;
			}

			if (textBox != null)
			{
				if (textBox.Background == Brushes.Red)
				{
					SaveChanges.IsEnabled = false;
					Import.IsEnabled = false;
					Export.IsEnabled = false;
				}
				else
				{
					SaveChanges.IsEnabled = true;
					Import.IsEnabled = true;
					Export.IsEnabled = true;
				}
			}
		}

		/// <summary>
		/// Marked handled so the right click does not bubble past the grid.
		/// </summary>
		private void dg_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Marked handled so the grid's selection change does not bubble up to parent selectors.
		/// </summary>
		private void SelectionChangedHandler(object sender, SelectionChangedEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Stops at the first invalid row, so at most one error box is shown per save.
		/// </summary>
		private bool ValidateGrid()
		{
			bool res = true;
			foreach (object item in dg.Items)
			{
				SteelMaterialProxy it = item as SteelMaterialProxy;
				if (it == null)
					continue;

				res &= Validate(it);
				if (!res)
					break;
			}

			return res;
		}

		/// <summary>
		/// WM_RT is checked against the Fu range and WM_RE against the Fy range; for example, a
		/// WM_RT above FuMax fails and the message names the row by WM_SECOND_NAME.
		/// </summary>
		private bool Validate(SteelMaterialProxy it)
		{
			bool valid;
			if (it.WM_RT > DbValuesRanges.FuMax || it.WM_RT < DbValuesRanges.FuMin)
			{
				valid = false;
			}
			else if (it.WM_RE > DbValuesRanges.FyMax || it.WM_RE < DbValuesRanges.FyMin)
			{
				valid = false;
			}
			else if (it.WM_DESCRIPTION == null)
			{
				valid = false;
			}
			else if (it.WM_SECOND_NAME == null)
			{
				valid = false;
			}
			else if (it.WM_SECOND_NAME == string.Empty)
			{
				valid = false;
			}
			else if (it.WM_DESCRIPTION == string.Empty)
			{
				valid = false;
			}
			else
			{
				valid = true;
			}

			if (!valid)
			{
				string message = string.Format(DataBaseLayouts.ErrorSteelMaterial, it.WM_SECOND_NAME);
				Utils.ShowErrorMessageBox(message);
			}

			return valid;
		}

		/// <summary>
		/// Also called with null arguments by Save_Click and btnImport_Click to reload the current
		/// database.
		/// </summary>
		private void DbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e != null)
			{
				e.Handled = true;
			}

			if (DbCombo.SelectedItem is DataBase item)
			{
				dg.AutoGenerateColumns = false;
				_storage.StartTransaction();
				IQueryable<Material> materialsQuery = _storage.GetSteelMaterialsQueryable((int)item.DB_ID, true, false)
					.OrderBy(x => x.WM_NAME.ToLower())
					.OrderBy(x => x.WM_RE);

				// New lists drop any pending edits and queued deletions from the previous load.
				_modifiedMaterials = new List<SteelMaterialProxy>();
				_deletedMaterials = new List<SteelMaterialProxy>();
				foreach (Material mat in materialsQuery)
				{
					SteelMaterialProxy proxy = new SteelMaterialProxy();

					proxy.WM_DESCRIPTION = mat.WM_DESCRIPTION;
					proxy.WM_RE = mat.WM_RE;
					proxy.WM_RT = mat.WM_RT;
					proxy.WM_SECOND_NAME = mat.WM_SECOND_NAME;
					proxy.WM_THERM = mat.WM_THERM;
					proxy.WM_UID = mat.WM_UID;

					_modifiedMaterials.Add(proxy);
				}

				dg.ItemsSource = _modifiedMaterials;
				if (dg.Items.Count > 0)   // There are materials in DB
				{
					dg.SelectedIndex = 0;
				}

				// Only the first running instance may edit; any other instance gets a read-only
				// grid with saving disabled.
				if (ProcessHelper.IsTheFirstInstance())
				{
					SecondNameCol.IsReadOnly = !item.USER_DEFINED;
					SteelFy.IsReadOnly = !item.USER_DEFINED;
					SteelFu.IsReadOnly = !item.USER_DEFINED;
					WM_TypeCol.IsReadOnly = !item.USER_DEFINED;
					DescCol.IsReadOnly = !item.USER_DEFINED;

					SaveChanges.IsEnabled = item.USER_DEFINED;
					SaveImage.Source = item.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
					Export.IsEnabled = item.USER_DEFINED;
					ExportImage.Source = item.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
					Import.IsEnabled = item.USER_DEFINED;
					ImportImage.Source = item.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
					dg.CanUserAddRows = dg.CanUserDeleteRows = item.USER_DEFINED;
				}
				else
				{
					dg.CanUserAddRows = dg.CanUserDeleteRows = false;
					dg.IsReadOnly = true;
					SaveChanges.IsEnabled = false;
					SaveImage.Source = ImageSources.SaveAlternate();
				}
			}
		}

		private void Save_Click(object sender, RoutedEventArgs e)
		{
			// The id is fetched once and incremented for each new row: if it is 50, two new rows
			// get ids 50 and 51.
			long id = _storage.GetNextMaterialId();
			DataBase database = DbCombo.SelectedItem as DataBase;

			if (!ValidateGrid())
				return;

			IEnumerator it = ((IEnumerable)dg.Items).GetEnumerator();
			while (it.MoveNext())
			{
				SteelMaterialProxy proxy = it.Current as SteelMaterialProxy;
				if (proxy == null)
					continue;

				// A null WM_UID marks a row added in the grid rather than loaded from storage.
				if (proxy.WM_UID == null)
				{
					Material mat = new Material();
					mat.WM_UID = Guid.NewGuid().ToString();
					database.Materials.Add(mat);

					mat.WM_ID = id;
					id++;

					mat.WM_DESCRIPTION = proxy.WM_DESCRIPTION;
					mat.WM_THERM = proxy.WM_THERM;
					mat.WM_RE = proxy.WM_RE;
					mat.WM_RT = proxy.WM_RT;
					// WM_NAME takes the same value as WM_SECOND_NAME, so the grid's name column
					// feeds both fields.
					mat.WM_NAME = proxy.WM_SECOND_NAME;
					mat.WM_SECOND_NAME = (string)proxy.WM_SECOND_NAME;
					mat.WM_TYPE = 1;
					mat.USER_DEFINED = true;
				}
				else
				{
					Material mat = _storage.GetMaterial(proxy.WM_UID) as Material;
					mat.WM_DESCRIPTION = proxy.WM_DESCRIPTION;
					mat.WM_THERM = proxy.WM_THERM;
					mat.WM_RE = proxy.WM_RE;
					mat.WM_RT = proxy.WM_RT;
					mat.WM_NAME = proxy.WM_SECOND_NAME;
					mat.WM_SECOND_NAME = (string)proxy.WM_SECOND_NAME;
				}
			}

			Material material = null;

			//Delete
			foreach (SteelMaterialProxy proxy in _deletedMaterials)
			{
				material = _storage.GetMaterial(proxy.WM_UID) as Material;
				_storage.DeleteMaterial(material);
				material = null;
			}

			// The commit is followed by a reload so the grid shows the stored state, including new
			// UIDs.
			_storage.Commit();

			DbCombo_SelectionChanged(null, null);
		}

		private void btnImport_Click(object sender, RoutedEventArgs e)
		{
			// Import changes the stored data, so the grid is reloaded; export does not.
			FileUtil.Import();
			DbCombo_SelectionChanged(null, null);
		}

		private void btnExport_Click(object sender, RoutedEventArgs e)
		{
			FileUtil.Export();
		}

		#endregion

		/// <summary>
		/// Databases with an empty DB_LANGUAGE are shown under the user-database label.
		/// </summary>
		private void RenameUserDatabases()
		{
			foreach (DataBase db in DbCombo.Items)
			{
				if (db.DB_LANGUAGE == "")
				{
					db.DB_NAME = Strings.userDB;
				}
			}
		}

		#region IControlWithDb

		public void Refresh()
		{

		}

		public void Selected(bool reload)
		{
			if (reload)
			{
				// Orders databases that are not user-defined first, then by name regardless of
				// case.
				IQueryable<DataBase> dbsQuery = _storage.GetSteelMaterialDatabases(true).OrderBy(x => x.USER_DEFINED).ThenBy(x => x.DB_NAME.ToLower());

				DbCombo.ItemsSource = dbsQuery;
				// Clearing the selection first makes setting index 0 raise a selection change even
				// when index 0 was already selected.
				DbCombo.SelectedItem = null;
				DbCombo.SelectedIndex = 0;
				RenameUserDatabases();
			}
		}

		/// <summary>
		/// Detaches the grid, commits the storage and always reports that leaving is allowed.
		/// </summary>
		public bool UnSelected()
		{
			foreach (object it in dg.Items)
			{
				Material mat = it as Material;
				if (mat != null)
				{
					_storage.UndoChanges(mat);
				}
			}
			dg.ItemsSource = null;
			_storage.Commit();

			return true;
		}

		#endregion

		/// <summary>
		/// A detached copy of the editable Material fields, so grid edits reach storage entities
		/// only when Save_Click copies them back.
		/// </summary>
		public class SteelMaterialProxy
		{
			public string WM_SECOND_NAME { get; set; }

			public string WM_DESCRIPTION { get; set; }

			public double WM_RE { get; set; }

			public double WM_RT { get; set; }

			public string WM_THERM { get; set; }

			public string WM_UID { get; set; }
		}
	}
}
