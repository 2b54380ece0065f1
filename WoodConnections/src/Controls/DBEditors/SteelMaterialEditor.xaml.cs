/*
 * Shows the steel materials of one material database in a grid, and lets the user edit, add,
 * delete, save, import and export them only while that database is user defined. Selected(true)
 * fills the database combo, and DbCombo_SelectionChanged starts a storage transaction, binds the
 * grid and sets which columns and buttons are enabled. SaveChanges_Click fills in defaults and ids
 * and commits, while UnSelected reverts the grid's edits before committing. All handlers share one
 * MaterialStorage instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using WoodConnections.Resources;
using WoodConnections.Imaging;
using DALite;
using BaseConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using BimResources = BaseConnectionModule.Resources;
using BaseConnectionModule.DB;

namespace WoodConnections.Controls.DBEditors
{
    public partial class SteelMaterialEditor : UserControl, ITSdUnitOfCommand
    {
        #region ====Data====
        /// <summary>
        /// Shared by every handler: a transaction is started each time a database is chosen, and
        /// committed on save or when the panel is left.
        /// </summary>
        MaterialStorage materialStorage = new MaterialStorage(); 
        #endregion

        #region ====Initializing====
        public SteelMaterialEditor()
        {
            InitializeComponent();

            RoControl.MainText = UnitNames.StressUnit;
            RoControl.BottomText = UnitNames.DensityUnit;

            dg.PreviewKeyDown += new KeyEventHandler((sender, args) =>
                {
                    // Rows are deleted only for a Delete key that does not come from a TextBox, so
                    // pressing Delete while typing in a cell edits the text instead.
                    if (DbCombo.SelectedItem != null && dg.SelectedItems != null && args.Key == Key.Delete && !(args.OriginalSource is TextBox))
                    {
                        DataBase currDb = DbCombo.SelectedItem as DataBase;

                        // Built-in databases are protected: for them the key press removes nothing
                        // from storage.
                        if (currDb != null && currDb.USER_DEFINED)
                        {
                            foreach (var item in dg.SelectedItems)
                            {
                                materialStorage.DeleteMaterial(item as Material);
                            }
                        }
                    }
                });

            // After each cell edit, the editor's validity decides whether save, import and export
            // stay available.
            dg.CellEditEnding += (sender, args) => SetEnabledImport(args.EditingElement); 
        } 
        #endregion

        #region ====Methods====
        private void SetEnabledImport(object control)
        {
            TextBox textBox = control as TextBox;

            // Editors that are not TextBoxes leave the buttons as they are.
            if (textBox == null)
                return;

            // Red marks invalid input; the check compares by reference with Brushes.Red, so any
            // other brush counts as valid.
            bool isValid = textBox.Background != Brushes.Red;

            SaveChanges.IsEnabled = isValid;

            Export.IsEnabled = isValid;

            Import.IsEnabled = isValid;
        }

        /// <summary>
        /// Replace the stored user database name with the localized one
        /// </summary>
        private void LocalizeUserDatabaseNames()
        {
            foreach (var item in DbCombo.Items)
            {
                var db = (DataBase)item;
                // The rename is made on the bound DataBase objects themselves, not only in what
                // the combo shows.
                if (db.DB_NAME == "userDB")
                {
                    db.DB_NAME = WoodConnections.Resources.Strings.userDB;
                }
            }
        }
        #endregion


        #region ====Event Handlers====
        private void SaveChanges_Click(object sender, RoutedEventArgs e)
        {
            // Fetched once and then incremented per new row: if it returns 50 and two rows are
            // new, they get 50 and 51.
            long newId = materialStorage.GetNextMaterialId();

            foreach (var item in dg.Items)
            {
                Material mat = item as Material;

                if (mat == null) continue;

                // Every row, old or new, is reassigned to the currently selected database.
                mat.DataBase = DbCombo.SelectedItem as DataBase;

                mat.WM_SECOND_NAME = mat.WM_SECOND_NAME ?? String.Empty;

                mat.WM_DESCRIPTION = mat.WM_DESCRIPTION ?? String.Empty;

                mat.WM_THERM = mat.WM_THERM ?? "A3";

                // The name is always overwritten with the second name, so the second-name column
                // sets both.
                mat.WM_NAME = mat.WM_SECOND_NAME;

                mat.WM_TYPE = 1;
                mat.USER_DEFINED = true;

                // Rows without a UID are treated as new; existing rows keep their UID and id.
                if (mat.WM_UID == null) 
                {
                    mat.WM_UID = Guid.NewGuid().ToString();

                    mat.WM_ID = newId++;
                }
            }

            materialStorage.Commit();
        }

        private void DbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The event args are null when this handler is called directly from Import_Click.
            if (e != null)
                e.Handled = true;

            DataBase currentDb = DbCombo.SelectedItem as DataBase;

            if (currentDb == null)
                return;

            dg.AutoGenerateColumns = false;

            materialStorage.StartTransaction();

            // The later OrderBy becomes the primary key, so rows are ordered by WM_RE.
            var types = materialStorage.GetSteelMaterialsQueryable((int)currentDb.DB_ID, true, false)
            .OrderBy(x => x.WM_NAME.ToLower()).OrderBy(x => x.WM_RE);

            dg.ItemsSource = types;

            // Columns are editable only for user-defined databases; the same flag drives the
            // buttons, their images and adding or deleting rows below.
            SecondNameCol.IsReadOnly = DescCol.IsReadOnly = WM_TypeCol.IsReadOnly = SteelFy.IsReadOnly = SteelFu.IsReadOnly = !currentDb.USER_DEFINED;

            DensityCol.IsReadOnly = AxtensCol.IsReadOnly = this.WmReTrcomprCol.IsReadOnly = !currentDb.USER_DEFINED;

            WmReShearCol.IsReadOnly = WmLVLSCol.IsReadOnly = !currentDb.USER_DEFINED;

            SaveChanges.IsEnabled = currentDb.USER_DEFINED;

            SaveImage.Source = currentDb.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();

            Export.IsEnabled = currentDb.USER_DEFINED;

            ExportImage.Source = currentDb.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();

            Import.IsEnabled = currentDb.USER_DEFINED;

            ImportImage.Source = currentDb.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();

            dg.CanUserDeleteRows = dg.CanUserAddRows = currentDb.USER_DEFINED;
        } 
        #endregion

        #region ===IDatabaseEditor Members===
        public void Refresh()
        {
        } 

        /// <summary>
        /// Do all when panel selected
        /// </summary>
        public void Selected(bool reload)
        {
            if (!reload)
                return;

            var steelDb = materialStorage.GetSteelMaterialDatabases(true);

            // Built-in databases (USER_DEFINED false) sort before user ones, then by name ignoring
            // case.
            var hasSteelDb = steelDb.OrderBy(db => db.USER_DEFINED).ThenBy(x => x.DB_NAME.ToLower());

            DbCombo.ItemsSource = hasSteelDb;

            // Clearing first makes the assignment of index 0 a real selection change, even when
            // index 0 was already selected.
            DbCombo.SelectedItem = null;
            DbCombo.SelectedIndex = 0;
            LocalizeUserDatabaseNames();
        }

        public bool UnSelected()
        {
            // Unsaved edits on every material row are reverted before the commit, so leaving the
            // panel discards them.
            foreach (var item in dg.Items)
                if (item is Material)
                    materialStorage.UndoChanges(item as Material);

            dg.ItemsSource = null;

            materialStorage.Commit();
            return true;
        }

        #region ===Import Export===
        /// <summary>
        /// Xml export
        /// </summary>
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            FileUtil.Export();
        }

        /// <summary>
        /// Xml import
        /// </summary>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            FileUtil.Import();

            // Rebinds the grid for the current database so that imported materials appear.
            DbCombo_SelectionChanged(null, null);
        }

        #endregion
        #endregion
    }
}
