/*
 * A WPF editor for nail categories and their nails, grouped by database. Selected fills DbCombo
 * with the databases. DbCombo_SelectionChanged2 starts a storage transaction and binds that
 * database's categories. DbCombo_SelectionChanged1 loads the nails of the selected category.
 * Editing, saving, import and export are allowed only for user-defined databases.
 * SaveChanges_Click fills defaults and commits through the shared storage field, while UnSelected
 * undoes the pending changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using DALite;
using BaseConnectionModule;
using BaseConnectionModule.DB;
using WoodConnections.Resources;
using WoodConnections.Imaging;
using BaseConnectionModule.BusinessObjects;
using CommonControls;
namespace WoodConnections.Controls.DBEditors
{
	/// <summary>
	/// Interaction logic for NailsEditor.xaml
	/// </summary>
	public partial class NailsEditor : UserControl, ITSdUnitOfCommand
	{
		#region Private Variables

		/// <summary>
		/// Shared by every handler: DbCombo_SelectionChanged2 starts its transaction,
		/// SaveChanges_Click commits it and UnSelected undoes category changes.
		/// </summary>
		private NailsStorage storage = new NailsStorage();
		#endregion

		#region Service Methods
		private void dg_NailCategories_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			CheckErrorBackground(e.EditingElement);
		}

		/// <summary>
		/// A red background on the edited text box counts as an error and disables save, export and
		/// import. Any other background enables all three again. Editors that are not a TextBox
		/// leave the buttons unchanged.
		/// </summary>
		private void CheckErrorBackground(object sender)
		{
			TextBox box = sender as TextBox;
			if (box != null)
			{
				// This is a reference comparison, so only the shared Brushes.Red instance matches.
				if (box.Background == Brushes.Red)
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
		}

		private void dg_Nails_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void DbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			e.Handled = true;
		}
		#endregion

		#region IFPEditor Members

		/// <summary>
		/// Load failures are swallowed, so the grid binds whatever the Nails collection already
		/// holds.
		/// </summary>
		private void DbCombo_SelectionChanged1(object sender, SelectionChangedEventArgs e)
		{
			e.Handled = true;

			DataBase selectedDataBase = DbCombo.SelectedItem as DataBase;

			NailCategoryies selectedCategory = dg_NailCategories.SelectedItem as NailCategoryies;

			if (selectedCategory != null && selectedDataBase != null)
			{
				dg_Nails.AutoGenerateColumns = false;
				try
				{
					selectedCategory.Nails.Load();
				}
				catch (Exception) { }
				dg_Nails.ItemsSource = selectedCategory.Nails;

				// The grid and each nail column are locked separately when the database is not
				// user-defined.
				dg_Nails.IsReadOnly = selectedDataBase.USER_DEFINED == false;
				naOznaczenieCol.IsReadOnly = selectedDataBase.USER_DEFINED == false;
				naDlugoscCol.IsReadOnly = selectedDataBase.USER_DEFINED == false;
				naSrednicaCol.IsReadOnly = selectedDataBase.USER_DEFINED == false;
				naSrednicaGlowkiCol.IsReadOnly = selectedDataBase.USER_DEFINED == false;
				dg_Nails.CanUserDeleteRows = selectedDataBase.USER_DEFINED;
				dg_Nails.CanUserAddRows = selectedDataBase.USER_DEFINED;
			}
		}

		private void DbCombo_SelectionChanged2(object sender, SelectionChangedEventArgs e)
		{
			// e is null when dg_Import_Click calls this handler directly.
			if (e != null)
			{
				e.Handled = true;
			}

			DataBase selectedDataBase = DbCombo.SelectedItem as DataBase;
			if (selectedDataBase != null)
			{
				// The transaction starts before binding so that later edits to these categories
				// belong to it.
				storage.StartTransaction();
				dg_NailCategories.AutoGenerateColumns = false;
				dg_NailCategories.ItemsSource = storage.GetNailCategories((int)selectedDataBase.DB_ID, true, false);
				ngNameCol.IsReadOnly = selectedDataBase.USER_DEFINED == false;
				ngDescriptionCol.IsReadOnly = selectedDataBase.USER_DEFINED == false;
				dg_NailCategories.CanUserDeleteRows = selectedDataBase.USER_DEFINED;
				dg_NailCategories.CanUserAddRows = selectedDataBase.USER_DEFINED;

				NailCategoryies selectedCategory = dg_NailCategories.SelectedItem as NailCategoryies;
				// Without a selected category the nails grid is cleared, so nails from the
				// previous database do not remain visible.
				if (selectedCategory == null)
				{
					dg_Nails.ItemsSource = null;
				}

				SaveChanges.IsEnabled = selectedDataBase.USER_DEFINED;
				// Each disabled button also gets its alternate image.
				SaveImage.Source = selectedDataBase.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
				Export.IsEnabled = selectedDataBase.USER_DEFINED;
				ExportImage.Source = selectedDataBase.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
				Import.IsEnabled = selectedDataBase.USER_DEFINED;
				ImportImage.Source = selectedDataBase.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
			}
		}

		/// <summary>
		/// Before the commit, each category row is assigned to the current database. Null texts
		/// become empty strings, and empty UIDs get a new GUID. The category and its nails are
		/// marked user-defined. Errors while reading the nails are ignored, and that category is
		/// still committed.
		/// </summary>
		private void SaveChanges_Click(object sender, RoutedEventArgs e)
		{
			foreach (object item in dg_NailCategories.Items)
			{
				NailCategoryies nailCategory = item as NailCategoryies;
				if (nailCategory != null)
				{
					nailCategory.DataBase = DbCombo.SelectedItem as DataBase;
					if (nailCategory.NG_NAME == null) { nailCategory.NG_NAME = string.Empty; }
					if (nailCategory.NG_DESCRIPTION == null) { nailCategory.NG_DESCRIPTION = string.Empty; }
					// Only an empty UID is replaced; a null UID is kept.
					if (nailCategory.NG_UID == string.Empty) { nailCategory.NG_UID = Guid.NewGuid().ToString(); }
					nailCategory.USER_DEFINED = true;
					try
					{
						if (nailCategory.Nails.Count() > 0)
						{
							foreach (Nail nails in nailCategory.Nails)
							{
								if (nails.NA_UID == string.Empty)
								{
									nails.NA_UID = Guid.NewGuid().ToString();
								}
								nails.USER_DEFINED = true;
							}
						}
					}
					catch { }
				}
			}
			storage.Commit();
		}

		private void RenameUserDatabases()
		{
			// Databases with an empty name get the localized user database label.
			foreach (DataBase dataBase in DbCombo.Items)
			{
				if (dataBase.DB_NAME == "")
				{
					dataBase.DB_NAME = Strings.userDB;
				}
			}
		}

		#endregion

		#region IEditor Members

		public void Refresh()
		{

		}

		public void Selected(bool refresh)
		{
			if (refresh)
			{
				IQueryable<DataBase> query = storage.GetNailCategoriesDatabases(true);
				// False sorts before true, so built-in databases come first, followed by
				// case-insensitive name order.
				var sortedquery = query.OrderBy(x => x.USER_DEFINED).ThenBy(s => s.DB_NAME.ToLower());
				DbCombo.ItemsSource = sortedquery;
				// The selection is cleared and then set to the first database, which binds its
				// categories.
				DbCombo.SelectedItem = null;
				DbCombo.SelectedIndex = 0;
				RenameUserDatabases();
			}
		}

		/// <summary>
		/// Pending changes of every listed category are undone, and leaving the editor is never
		/// refused.
		/// </summary>
		public bool UnSelected()
		{
			foreach (object item in dg_NailCategories.Items)
			{
				NailCategoryies nailCategory = item as NailCategoryies;
				if (nailCategory != null)
				{
					storage.UndoChanges(nailCategory);
				}
			}
			return true;
		}

		#endregion IEditor Members

		private void dg_Export_Click(object sender, RoutedEventArgs e)
		{
			FileUtil.Export();
		}

		private void dg_Import_Click(object sender, RoutedEventArgs e)
		{
			FileUtil.Import();
			// Rebinds the categories after the import, using null arguments.
			DbCombo_SelectionChanged2(null, null);
		}
	}
}
