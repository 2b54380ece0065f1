/*
 * A WPF control that lists the wood profiles of a chosen profile database, with name, width B and
 * height H, and lets the user edit them when the database is user-defined. Picking a database
 * starts a storage transaction and copies each stored profile into a WoodProfileProxy row bound to
 * the grid. The same step sets read-only and button states. Saving validates the rows, writes
 * proxies back to existing profiles or adds new ones, deletes rows gathered by the Delete key,
 * commits, and reloads through the same selection handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BIMCommonUtils.Controls;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using BIMCommonUtils;
using BIMCommonUtils.Validators;
using CommonControls;
using DALite;
using Color = System.Windows.Media.Color;

namespace WoodConnections.Controls.DBEditors
{
	public partial class WoodProfileEditor3Layers : UserControl, ITSdUnitOfCommand
	{
		/// <summary>
		/// The storage whose transaction is started on every database reload and committed by save
		/// and by UnSelected.
		/// </summary>
		private ProfileStorage ProfileStorage;
		private Settings _cSettings;
		/// <summary>
		/// Rows bound to the grid. The list is replaced on each reload, so rows the user adds in
		/// the grid land here.
		/// </summary>
		private List<WoodProfileProxy> _editItems;
		/// <summary>
		/// Proxies picked with the Delete key. They are removed from storage only when saving, and
		/// dropped on every reload.
		/// </summary>
		private List<WoodProfileProxy> _deletedItems;

		private IQueryable<WoodProfile> profiles;

		/// <summary>
		/// A detached, editable copy of a profile. A null WP_UID marks a row added in the grid,
		/// which saving turns into a new profile.
		/// </summary>
		public class WoodProfileProxy
		{
			private string _mWP_NAME1;
			private double _mWP_B;
			private double _mWP_H;
			private string _mWP_UID;

			public string WP_NAME1
			{
				get { return _mWP_NAME1; }
				set { _mWP_NAME1 = value; }
			}

			public double WP_B
			{
				get { return _mWP_B; }
				set { _mWP_B = value; }
			}

			public double WP_H
			{
				get { return _mWP_H; }
				set { _mWP_H = value; }
			}

			public string WP_UID
			{
				get { return _mWP_UID; }
				set { _mWP_UID = value; }
			}

			/// <summary>
			/// Defaults B and H so that a newly added grid row starts with default sizes instead of
			/// zero.
			/// </summary>
			public WoodProfileProxy()
			{
				WP_B = DbValuesRanges.BDef;
				WP_H = DbValuesRanges.HDef;
			}
		}

		public WoodProfileEditor3Layers()
		{
			_cSettings = new Settings();
			_editItems = new List<WoodProfileProxy>();
			_deletedItems = new List<WoodProfileProxy>();

			InitializeComponent();

			// Range rules for the B and H columns, using the same bounds that EntryIsValid checks
			// at save time. ValidatesOnTargetUpdated also checks values pushed into a cell, not
			// only values the user types.
			var rule = new RangeValidationRule();
			BaseConnectionModule.Utils.SetUpValidation(rule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, DbValuesRanges.BWoodMin, DbValuesRanges.BWoodMax);
			rule.ValidatesOnTargetUpdated = true;
			BCol.ValidationRules.Add(rule);
			rule = new RangeValidationRule();
			BaseConnectionModule.Utils.SetUpValidation(rule, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, DbValuesRanges.HMin, DbValuesRanges.HMax);
			rule.ValidatesOnTargetUpdated = true;
			HCol.ValidationRules.Add(rule);

			dg.SelectionChanged += DataGrid_SelectionChanged;
			dg.MouseRightButtonUp += (e, a) =>
			{
				a.Handled = true;
			};
			dg.CellEditEnding += dg_CellEditEnding;
			// Delete is ignored while a cell TextBox has focus, so it still edits text, and it is
			// ignored for non-user-defined databases.
			dg.PreviewKeyDown += (e, a) =>
			{
				if (a.Key != Key.Delete || a.OriginalSource is TextBox) return;

				DataBase currentDb = DbCombo.SelectedItem as DataBase;
				if (currentDb == null || !currentDb.USER_DEFINED) return;

				foreach (var item in dg.SelectedItems)
				{
					var wpp = item as WoodProfileProxy;
					if (wpp != null)
					{
						_deletedItems.Add(wpp);
					}
				}
			};

			ProfileStorage = new ProfileStorage();
			// Selects the combo entry whose DB_ID matches the WoodProfileDb setting. If none
			// matches, the selection is left as it is.
			SetSelectedDb();

			dg.SelectionMode = DataGridSelectionMode.Single;
		}

		#region IContent Members
		public void Refresh()
		{
		}

		public void Selected(bool refresh)
		{
			if (refresh)
			{
				// Built-in databases sort before user-defined ones (false before true), then by
				// case-insensitive name. Clearing the selection first makes setting index 0 a real
				// change, even if the first item was already selected.
				var dbs = ProfileStorage.GetWoodProfilesDatabases(true).OrderBy(x => x.USER_DEFINED).ThenBy(x => x.DB_NAME.ToLower());
				DbCombo.ItemsSource = dbs;
				DbCombo.SelectedItem = null;
				DbCombo.SelectedIndex = 0;
				RenameUserDatabases();
			}
		}

        private void SetSelectedDb()
        {
            foreach (DataBase db in DbCombo.Items)
            {
                if (db.DB_ID == _cSettings.WoodProfileDb)
                {
                    DbCombo.SelectedItem = db;
                    return;
                }
            }
        }

		/// <summary>
		/// Only the display name of databases with an empty DB_LANGUAGE is replaced by the userDB
		/// resource text.
		/// </summary>
		private void RenameUserDatabases()
		{
			foreach (DataBase db in DbCombo.Items)
			{
				if (db.DB_LANGUAGE == "")
				{
					db.DB_NAME = WoodConnections.Resources.Strings.userDB;
				}
			}
		}

		/// <summary>
		/// Passes grid items that are WoodProfile objects to UndoChanges, clears the grid, commits
		/// and always returns true.
		/// </summary>
		public bool UnSelected()
		{
			foreach (object item in dg.Items)
			{
				var profile = item as WoodProfile;
				if (profile != null)
				{
					ProfileStorage.UndoChanges(profile);
				}
			}
			dg.ItemsSource = null;
			ProfileStorage.Commit();
			return true;
		}

		#endregion

		/// <summary>
		/// e is null when this is called directly after saving or importing.
		/// </summary>
		private void DbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e != null)
			{
				e.Handled = true;
			}

			DataBase currentDb = DbCombo.SelectedItem as DataBase;
			if (currentDb == null)
				return;

			dg.AutoGenerateColumns = false;
			ProfileStorage.StartTransaction();

			profiles = ProfileStorage.GetWoodProfiles((int)currentDb.DB_ID, true, false).OrderBy(x=>x.WP_NAME1);
			// Grid order is width, then height, then case-insensitive WP_NAME. For example 40x100
			// comes before 40x120, which comes before 60x80.
			var sortedProfiles = profiles.OrderBy(x => x.WP_B).ThenBy(x => x.WP_H).ThenBy(x => x.WP_NAME.ToLower());

			// Fresh lists discard pending deletions from the previously shown database.
			_editItems = new List<WoodProfileProxy>();
			_deletedItems = new List<WoodProfileProxy>();

			foreach (var profile in sortedProfiles)
			{
				WoodProfileProxy item = new WoodProfileProxy();
				item.WP_B = profile.WP_B;
				item.WP_H = profile.WP_H;
				item.WP_NAME1 = profile.WP_NAME1;
				item.WP_UID = profile.WP_UID;
				_editItems.Add(item);
			}
            dg.ItemsSource = _editItems;
			if (dg.Items.Count > 0)
			{
				dg.SelectedIndex = 0;
			}

			// When this is not the first instance, everything is read-only. The early return skips
			// the per-database setup, so Export and Import keep their previous state.
			if (!ProcessHelper.IsTheFirstInstance())
			{
				dg.IsReadOnly = true;
				SaveChanges.IsEnabled = false;
				SaveImage.Source = WoodConnections.Imaging.ImageSources.SaveAlternate();
				return;
			}

			NameCol.IsReadOnly = HCol.IsReadOnly = BCol.IsReadOnly = !currentDb.USER_DEFINED;
			SaveChanges.IsEnabled = currentDb.USER_DEFINED;
			SaveImage.Source = currentDb.USER_DEFINED ? WoodConnections.Imaging.ImageSources.Save() : WoodConnections.Imaging.ImageSources.SaveAlternate();
			dg.CanUserDeleteRows = dg.CanUserAddRows = currentDb.USER_DEFINED;

			Export.IsEnabled = currentDb.USER_DEFINED;
			ExportImage.Source = currentDb.USER_DEFINED ? WoodConnections.Imaging.ImageSources.Export() : WoodConnections.Imaging.ImageSources.ExportAlternate();
			Import.IsEnabled = currentDb.USER_DEFINED;
			ImportImage.Source = currentDb.USER_DEFINED ? WoodConnections.Imaging.ImageSources.Import() : WoodConnections.Imaging.ImageSources.ImportAlternate();
		}

		#region Button Click Handlers

		private void SaveChanges_Click(object sender, RoutedEventArgs e)
		{
			// New rows take consecutive IDs from here. With nextId 50 and two new rows, they get
			// 50 and 51.
			long nextId = ProfileStorage.GetNextProfileId();
			DataBase currentDb = DbCombo.SelectedItem as DataBase;

			// On the first invalid row an error is shown and nothing is written or committed.
			if (!AllEntriesAreValid())
				return;

			foreach (object item in dg.Items)
			{
				WoodProfile profile;
				WoodProfileProxy proxy = item as WoodProfileProxy;
				if (proxy == null)
					continue;

				if (proxy.WP_UID != null)
				{
					// All four name fields mirror the single edited name.
					profile = ProfileStorage.GetProfile(proxy.WP_UID) as WoodProfile;
					profile.WP_NAME1 = proxy.WP_NAME1;
					profile.WP_NAME = proxy.WP_NAME1;
					profile.WP_NAME_REVIT = proxy.WP_NAME1;
					profile.WP_NAME2 = proxy.WP_NAME1;
					profile.WP_B = proxy.WP_B;
					profile.WP_H = proxy.WP_H;
				}
				else
				{
					profile = new WoodProfile();
					profile.WP_UID = Guid.NewGuid().ToString();
					profile.WP_ID = nextId++;
					profile.WP_NAME1 = proxy.WP_NAME1;
					profile.WP_NAME = proxy.WP_NAME1;
					profile.WP_NAME_REVIT = proxy.WP_NAME1;
					profile.WP_NAME2 = proxy.WP_NAME1;
					profile.USER_DEFINED = true;
					profile.WP_B = proxy.WP_B;
					profile.WP_H = proxy.WP_H;
					// The new profile joins the current database's WoodProfiles collection, which
					// is how it gets stored.
					currentDb.WoodProfiles.Add(profile);
				}
			}

			// Deletions run after updates and use each proxy's WP_UID to find the stored profile.
			foreach (var profile in _deletedItems)
			{
				ProfileStorage.DeleteProfile(ProfileStorage.GetProfile(profile.WP_UID) as WoodProfile);
			}

			ProfileStorage.Commit();
			// Reloading rebuilds the proxies from committed data, so new rows now carry their
			// UIDs.
			DbCombo_SelectionChanged(null, null);
		}

		/// <summary>
		/// Stops at the first invalid row, so at most one error message is shown. An empty grid
		/// counts as valid.
		/// </summary>
		private bool AllEntriesAreValid()
		{
			bool valid = true;
			foreach (object item in dg.Items)
			{
				WoodProfileProxy proxy = item as WoodProfileProxy;
				if (proxy == null)
					continue;

				valid &= EntryIsValid(proxy);
				if (!valid)
					break;
			}
			return valid;
		}

		/// <summary>
		/// Bounds are inclusive: B must lie in [BWoodMin, BWoodMax] and H in [HMin, HMax], and the
		/// name must be non-empty. On failure it shows an error naming the profile.
		/// </summary>
		private bool EntryIsValid(WoodProfileProxy e)
		{
			bool profileIsValid = false;
			if (e.WP_NAME1 == null)
			{
				profileIsValid = false;
			}
			else if (e.WP_NAME1 == string.Empty)
			{
				profileIsValid = false;
			}
			else if (e.WP_B < DbValuesRanges.BWoodMin)
			{
				profileIsValid = false;
			}
			else if (e.WP_B > DbValuesRanges.BWoodMax)
			{
				profileIsValid = false;
			}
			else if (e.WP_H < DbValuesRanges.HMin)
			{
				profileIsValid = false;
			}
			else if (e.WP_H > DbValuesRanges.HMax)
			{
				profileIsValid = false;
			}
			else
			{
				profileIsValid = true;
			}

			if (!profileIsValid)
			{
				BaseConnectionModule.Utils.ShowErrorMessageBox(string.Format(WoodConnections.Resources.DataBaseLayouts.ErrorProfile, e.WP_NAME1));
			}
			return profileIsValid;
		}

		private void Export_Click(object sender, RoutedEventArgs e)
		{
			FileUtil.Export();
		}

		private void Import_Click(object sender, RoutedEventArgs e)
		{
			FileUtil.Import();
			// Reloads so that the grid reflects the imported data.
			DbCombo_SelectionChanged(null, null);
		}

		private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Marking the event handled keeps grid selection changes from bubbling to parent
			// handlers.
			e.Handled = true;
		}

		#endregion


		private void dg_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			Validate_DataGrid(e.EditingElement);
		}

		/// <summary>
		/// Only TextBox editors are checked. A red background turns save, export and import off,
		/// and any other background turns them back on. Other editors leave the buttons unchanged.
		/// </summary>
		private void Validate_DataGrid(object sender)
		{
			TextBox tb = sender as TextBox;
			if (sender is TextBox)
			{
				if (tb.Background == Brushes.Red)
				{
					SaveChanges.IsEnabled = false;
					Export.IsEnabled = false;
					Import.IsEnabled = false;
				}
				else
				{
					SaveChanges.IsEnabled = true;
					Export.IsEnabled = true;
					Import.IsEnabled = true;
				}
			}
		}
	}
}
