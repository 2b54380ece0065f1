/*
 * A WPF editor for timber plate materials and their thickness rows, grouped by the database chosen
 * in DbCombo. Choosing a database starts a storage transaction and loads its materials into dg_PM.
 * The database's USER_DEFINED flag decides whether the columns, add/delete and the save, export
 * and import buttons are usable. Selecting a material binds its sorted thicknesses to dg_PT.
 * Saving fills defaults, gives new rows GUIDs and sequential IDs, then commits; leaving the editor
 * undoes pending changes on the shown materials and commits. All handlers share the one _storage
 * instance and read the database currently selected in DbCombo.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

using BIMCommonUtils;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Validators;
using BaseConnectionModule;
using DALite;
using WoodConnections.Imaging;
using BaseConnectionModule.DB;
using BaseConnectionModule.BusinessObjects;

using System.Data.Linq;

namespace WoodConnections.Controls.DBEditors
{
    /// <summary>
    /// Interaction logic for TimberPlatesMaterialEditor.xaml
    /// </summary>
    public partial class TimberPlatesMaterialEditor :
        UserControl,
        ITSdUnitOfCommand
    {
        /// <summary>
        /// Created in the constructor; every load, delete, undo, save and transaction call in this
        /// editor goes through this one instance.
        /// </summary>
        private TimberPlatesMaterialsStorage _storage = null;

        /// <summary>
        /// Backing field for TitleProperty, filled on first access and then reused for every later
        /// sort.
        /// </summary>
        private static System.ComponentModel.PropertyDescriptor __titleProperty;

        /// <summary>
        /// Descriptor of the TimberPlateThickness property used to sort the thickness grid
        /// ascending when a material is selected.
        /// </summary>
        private static System.ComponentModel.PropertyDescriptor TitleProperty
        {
            get
            {
                if (__titleProperty == null)
                {
                    __titleProperty = TypeDescriptor.GetProperties(typeof(TimberPlateThickness))["<sort property>"];
                }
                return __titleProperty;
            }
        }

        /// <summary>
        /// Restricts the control and builds the XAML tree before touching named columns, because
        /// those fields exist only after InitializeComponent.
        /// </summary>
        public TimberPlatesMaterialEditor()
        {
            Utils.RestrictControl(this);
            this.InitializeComponent();

            RangeValidationRule validator;

            // Each numeric thickness column gets its own RangeValidationRule instance, set up with
            // a unit and a min/max pair from DbValuesRanges; the variable is reused but a fresh
            // rule object is assigned each time.
            validator = new RangeValidationRule();
            Utils.SetUpValidation(validator, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FtkMin, DbValuesRanges.FtkMax);
            ptFt0kCol.ValidationRules.Add(validator);

            validator = new RangeValidationRule();
            Utils.SetUpValidation(validator, BaseConnectionModule.Resources.UnitNames.NoUnitInt, DbValuesRanges.PliesCountMin, DbValuesRanges.PliesCountMax);
            ptNoPliesCol.ValidationRules.Add(validator);

            validator = new RangeValidationRule();
            Utils.SetUpValidation(validator, BaseConnectionModule.Resources.UnitNames.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls);
            ptSCol.ValidationRules.Add(validator);

            validator = new RangeValidationRule();
            Utils.SetUpValidation(validator, BaseConnectionModule.Resources.UnitNames.WoodDensityUnit, DbValuesRanges.RokMin, DbValuesRanges.RokMax);
            ptDensityCol.ValidationRules.Add(validator);

            validator = new RangeValidationRule();
            Utils.SetUpValidation(validator, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.Fc90kMin, DbValuesRanges.Fc90kMax);
            ptFc90kCol.ValidationRules.Add(validator);

            validator = new RangeValidationRule();
            Utils.SetUpValidation(validator, BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FvkMin, DbValuesRanges.FvkMax);
            ptFvkCol.ValidationRules.Add(validator);

            validator = new RangeValidationRule();
            Utils.SetUpValidation(validator, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, DbValuesRanges.BWoodMin, DbValuesRanges.BWoodMax);
            ptThicknessCol.ValidationRules.Add(validator);

            dg_PM.SelectionChanged += dataGrid1_SelectionChanged;
            dg_PT.SelectionChanged += dg_PT_SelectionChanged;
            dg_PT.MouseRightButtonUp += DataGrid2_MouseRightButtonUp;
            dg_PM.MouseRightButtonUp += DataGrid1_MouseRightButtonUp;
            dg_PM.CellEditEnding += dg_PM_CellEditEnding;
            dg_PT.CellEditEnding += dg_PT_CellEditEnding;
            dg_PM.PreviewKeyDown += DataGrid1_PreviewKeyDown;
            dg_PT.PreviewKeyDown += DataGrid2_PreviewKeyDown;

            _storage = new TimberPlatesMaterialsStorage();
            // Offers only classes 1, 2 and 3; on save a material whose PM_CLASS is 0 is set to 1.
            pmClassCol.ItemsSource = new List<long>() { 1L, 2L, 3L };

            RoControl.MainText = string.Format("<main text>", new object[0]);
            RoControl.MainTextFont = new System.Windows.Media.FontFamily("Arial");
            RoControl.BottomText = "<bottom text>";
            RoControl.SetStyles();

            // With single selection, SelectedItems in the Delete handlers holds at most one row.
            dg_PM.SelectionMode = DataGridSelectionMode.Single;
            dg_PT.SelectionMode = DataGridSelectionMode.Single;
        }

        /// <summary>
        /// Deletes the selected material from storage when Delete is pressed, but only in a
        /// user-defined database.
        /// </summary>
        void DataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            DataBase dataBase = DbCombo.SelectedItem as DataBase;

            if (dataBase == null)
                return;

            // Skipping presses whose source is a TextBox keeps Delete working as a text key while
            // a cell is being edited.
            if (e.Key == Key.Delete && !(e.OriginalSource is TextBox) && dataBase.USER_DEFINED)
            {
                foreach (object item in dg_PM.SelectedItems)
                {
                    _storage.DeleteTimberMaterial(item as TimberPlateMaterial);
                }
            }
        }

        /// <summary>
        /// Same rule as the material grid, applied to thickness rows.
        /// </summary>
        void DataGrid2_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            DataBase dataBase = DbCombo.SelectedItem as DataBase;

            if (dataBase == null)
                return;

            if (e.Key == Key.Delete && !(e.OriginalSource is TextBox) && dataBase.USER_DEFINED)
            {
                foreach (object item in dg_PT.SelectedItems)
                {
                    _storage.DeleteTimberThickness(item as TimberPlateThickness);
                }
            }
        }

        void dg_PM_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            OnCellEditEnding(e.EditingElement);            
        }

        void dg_PT_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            OnCellEditEnding(e.EditingElement);
        }

        /// <summary>
        /// Compares against the shared Brushes.Red instance by reference, so only that exact brush
        /// disables the buttons; an editing element that is not a TextBox leaves them unchanged.
        /// </summary>
        private void OnCellEditEnding(object e)
        {
            if (e is TextBox)
            {
                System.Windows.Controls.TextBox textBox = e as System.Windows.Controls.TextBox;
                if (textBox.Background == Brushes.Red)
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

        /// <summary>
        /// The two ID counters are read once and incremented for each new row, so new rows in one
        /// save get consecutive IDs; for example, a next thickness ID of 10 and two new thicknesses
        /// give 10 and 11.
        /// </summary>
        void OnSaveChangesClick(object sender, RoutedEventArgs e)
        {
            long id = _storage.GetNextThicknessId();
            long materialId = _storage.GetNextPlateMaterialId();
            // Iterates a snapshot because resetting dg_PM.ItemsSource inside the loop rebuilds
            // Items, which would break a live enumeration.
            foreach (object item in dg_PM.Items.Cast<object>().ToList())
            {
                TimberPlateMaterial material = item as TimberPlateMaterial;
                // Skips entries that are not materials, such as the grid's new-row placeholder.
                if (material == null)
                    continue;
                // Every material shown is tied to the selected database, marked user-defined and
                // given the fixed PM_TYPE, whether or not it is new.
                material.DataBase = DbCombo.SelectedItem as DataBase;
                if (material.PM_NAME == null)
                {
                    material.PM_NAME = string.Empty;
                }
                if (material.PM_CLASS == 0)
                    material.PM_CLASS = 1L;
                if (material.PM_CATEGORY == null || material.PM_CATEGORY == string.Empty)
                {
                    material.PM_CATEGORY = "<plate category>";
                }
                material.PM_TYPE = "<plate type>";
                // A null PM_UID marks a material not yet saved; only then does it get a GUID and
                // the next material ID, so saved rows keep their identity.
                if(material.PM_UID == null)
                {
                    material.PM_UID = System.Guid.NewGuid().ToString();
                    material.PM_ID = materialId++;
                }
                material.USER_DEFINED = true;
                try
                {
                    // A material with no thicknesses gets one empty thickness row, and the grid is
                    // rebound to null and back so it re-reads its rows.
                    if (material.TimberPlateThicknesses.Count() > 0)
                    {
                        foreach (TimberPlateThickness thickness in material.TimberPlateThicknesses)
                        {
                            // As with materials, a null PT_UID marks a new thickness that needs a
                            // GUID and ID.
                            if (thickness.PT_UID == null)
                            {
                                if (thickness.PT_DESCRIPTION == null)
                                {
                                    thickness.PT_DESCRIPTION = string.Empty;
                                }
                                thickness.PT_UID = System.Guid.NewGuid().ToString();
                                thickness.PT_ID = id++;
                            }
                            thickness.USER_DEFINED = true;
                        }
                    }
                    else
                    {
                        TimberPlateThickness thickness = new TimberPlateThickness();
                        thickness.PT_DESCRIPTION = string.Empty;
                        thickness.PT_UID = System.Guid.NewGuid().ToString();
                        thickness.PT_ID = id++;
                        thickness.USER_DEFINED = true;
                        material.TimberPlateThicknesses.Add(thickness);
                        System.Collections.IEnumerable itemsSource = dg_PM.ItemsSource;
                        dg_PM.ItemsSource = null;
                        dg_PM.ItemsSource = itemsSource;
                    }
                }
                catch { }
            }
            // One commit after all rows have been prepared.
            _storage.Commit();
        }

        /// <summary>
        /// Replaces the name of each matching database entry in place with the localized
        /// user-database label, so the combo displays that label.
        /// </summary>
        private void FillDbsList()
        {
            foreach (DataBase dataBase in DbCombo.Items)
            {
                if (dataBase.DB_NAME == "<database name>")
                {
                    dataBase.DB_NAME = WoodConnections.Resources.Strings.userDB;
                }
            }
        }

        /// <summary>
        /// Reloads the grids for the current database after import; the selection handler accepts
        /// null arguments for this call.
        /// </summary>
        void OnImportClick(object sender, RoutedEventArgs e)
        {
            FileUtil.Import();
            dbCombo_SelectionChanged(null, null);
        }

        void OnExportClick(object sender, RoutedEventArgs e)
        {
            FileUtil.Export();
        }

        #region IDbEditor Members

        public void Refresh()
        {            
        }

        /// <summary>
        /// When refresh is true, reloads the database list with non-user-defined entries first
        /// (false sorts before true), then by lower-case name. Clearing the selection before
        /// choosing index 0 makes the choice a change even if index 0 was already selected, so the
        /// grids reload.
        /// </summary>
        public void Selected(bool refresh)
        {
            if (refresh)
            {
                var _db = from db in _storage.GetMaterialDatabases(true)
                          orderby db.USER_DEFINED, db.DB_NAME.ToLower()
                          select db;

                DbCombo.ItemsSource = _db;
                DbCombo.SelectedItem = null;
                DbCombo.SelectedIndex = 0;
                FillDbsList();
            }
        }

        /// <summary>
        /// Undoes pending changes on every material shown, unbinds both grids and commits; it never
        /// refuses and always returns true.
        /// </summary>
        public bool UnSelected()
        {
            foreach (object item in dg_PM.Items)
            {
                TimberPlateMaterial material = item as TimberPlateMaterial;
                if (material == null)
                    continue;
                _storage.UndoChanges(material);
            }
            dg_PM.ItemsSource = null;
            dg_PT.ItemsSource = null;
            _storage.Commit();
            return true;
        }
        #endregion

        private void dbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // e is null when called after import.
            if (e != null)
                e.Handled = true;

            DataBase dataBase = this.DbCombo.SelectedItem as DataBase;

            if (dataBase == null)
                return;

            // Each database switch starts a new transaction before loading materials.
            _storage.StartTransaction();
            dg_PM.AutoGenerateColumns = false;
            var _pms = _storage.GetWoodMaterials((int)dataBase.DB_ID, true, false);
            // Same ordering as the database list: built-in materials first, then by lower-case
            // name.
            dg_PM.ItemsSource = from pm in _pms
                                orderby pm.USER_DEFINED, pm.PM_NAME.ToLower()
                                select pm;
            // Built-in databases are read-only: their columns lock and rows can be neither added
            // nor deleted.
            pmNameCol.IsReadOnly = !dataBase.USER_DEFINED;
            pmCategoryCol.IsReadOnly = !dataBase.USER_DEFINED;
            pmClassCol.IsReadOnly = !dataBase.USER_DEFINED;
            pmTypeCol.IsReadOnly = !dataBase.USER_DEFINED;
            dg_PM.CanUserAddRows = dg_PM.CanUserDeleteRows = dataBase.USER_DEFINED;

            // Clears the thickness grid when no material is selected, so rows from the previous
            // database do not linger.
            TimberPlateMaterial material = dg_PM.SelectedItem as TimberPlateMaterial;
            if (material == null)
            {
                dg_PT.ItemsSource = null;
            }

            // Buttons and their icons follow the same USER_DEFINED flag; the alternate images mark
            // the disabled state.
            SaveChanges.IsEnabled = dataBase.USER_DEFINED;
            SaveImage.Source = dataBase.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
            Export.IsEnabled = dataBase.USER_DEFINED;
            ExportImage.Source = dataBase.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
            Import.IsEnabled = dataBase.USER_DEFINED;
            ImportImage.Source = dataBase.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
        }

        #region DataGrid1 events

        /// <summary>
        /// Marking the event handled stops this routed SelectionChanged from reaching ancestor
        /// handlers.
        /// </summary>
        void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;

            DataBase dataBase = this.DbCombo.SelectedItem as DataBase;

            TimberPlateMaterial material = dg_PM.SelectedItem as TimberPlateMaterial;
            if (material == null || dataBase == null)
                return;

            dg_PT.AutoGenerateColumns = false;

            // Binds a new binding list built from the material's thickness set, so sorting it does
            // not reorder the set itself.
            BindingList<TimberPlateThickness> thicknesses = (BindingList<TimberPlateThickness>)material.TimberPlateThicknesses.GetNewBindingList();

            ((IBindingList)thicknesses).ApplySort(TitleProperty, System.ComponentModel.ListSortDirection.Ascending);

            dg_PT.ItemsSource = thicknesses;
            // Thickness rows follow the same read-only rule as the materials: editable only in a
            // user-defined database.
            dg_PT.IsReadOnly = dataBase.USER_DEFINED ? false : true;

            ptThicknessCol.IsReadOnly = !dataBase.USER_DEFINED;
            ptNoPliesCol.IsReadOnly = !dataBase.USER_DEFINED;
            ptDensityCol.IsReadOnly = !dataBase.USER_DEFINED;
            ptFc90kCol.IsReadOnly = !dataBase.USER_DEFINED;
            ptFt0kCol.IsReadOnly = !dataBase.USER_DEFINED;
            ptFvkCol.IsReadOnly = !dataBase.USER_DEFINED;
            ptDescriptionCol.IsReadOnly = !dataBase.USER_DEFINED;
            ptSCol.IsReadOnly = !dataBase.USER_DEFINED;

            dg_PT.CanUserAddRows = dg_PT.CanUserDeleteRows = dataBase.USER_DEFINED;
        }

        #endregion

        #region DataGrid2
        /// <summary>
        /// Right-clicks on either grid are marked handled so they go no further up the tree.
        /// </summary>
        void DataGrid2_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;            
        }

        void DataGrid1_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Thickness selection needs no work here; it is only stopped from bubbling up.
        /// </summary>
        void dg_PT_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }

        #endregion
    }
}
