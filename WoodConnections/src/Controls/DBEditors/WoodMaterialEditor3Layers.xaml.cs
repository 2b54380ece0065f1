/*
 * Edits the wood materials of one material database in a WPF DataGrid. Picking a database in the
 * combo starts a storage transaction, copies each material into a WoodMaterialProxy row, and sets
 * read-only and button states from the database's USER_DEFINED flag and from whether this is the
 * first process instance. Saving validates all rows, writes edits back to stored materials,
 * creates materials for rows without a UID, deletes rows queued by the Delete key, commits, and
 * then reloads through the same selection handler. Selected(true) fills the combo, and UnSelected
 * clears the grid and commits, all through the one shared _materialStorage.
 */
using System;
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
using BIMCommonUtils;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Validators;
using DALite;
using WoodConnections.Resources;
using WoodConnections.Imaging;

namespace WoodConnections.Controls.DBEditors {
    public partial class WoodMaterialEditor3Layers : UserControl, ITSdUnitOfCommand {
        /// <summary>
        /// Lives as long as the control; a transaction is started on every database load and
        /// committed by save or UnSelected.
        /// </summary>
        private MaterialStorage _materialStorage;
        /// <summary>
        /// Grid ItemsSource, rebuilt from storage on every load, so edits made to it since the last
        /// load are replaced on reload.
        /// </summary>
        private List<WoodMaterialProxy> _woodMaterialProxies;
        /// <summary>
        /// Rows removed with the Delete key since the last load; they are deleted from storage only
        /// on save. It is recreated on each load, so a reload discards the queue.
        /// </summary>
        private List<WoodMaterialProxy> _removedProxies;

        public WoodMaterialEditor3Layers() {
            InitializeComponent();
            RoControl.MainText = BaseConnectionModule.Resources.UnitNames.NoUnit;
            RoControl.MainTextFont = new System.Windows.Media.FontFamily("Verdana");
            RoControl.BottomText = Strings.Description;
            RoControl.SetStyles();
            (DensityCol as ExtendedTextBoxColumn).ValidationRules.Add(CreateRangeRule(BaseConnectionModule.Resources.UnitNames.WoodDensityUnit, DbValuesRanges.RokMin, DbValuesRanges.RokMax));
            (WmReTrcomprCol as ExtendedTextBoxColumn).ValidationRules.Add(CreateRangeRule(BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.Fc90kMin, DbValuesRanges.Fc90kMax));
            (AxtensCol as ExtendedTextBoxColumn).ValidationRules.Add(CreateRangeRule(BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FtkMin, DbValuesRanges.FtkMax));
            (WmReShearCol as ExtendedTextBoxColumn).ValidationRules.Add(CreateRangeRule(BaseConnectionModule.Resources.UnitNames.StressUnit, DbValuesRanges.FvkMin, DbValuesRanges.FvkMax));
            (WmLVLSCol as ExtendedTextBoxColumn).ValidationRules.Add(CreateRangeRule(BaseConnectionModule.Resources.UnitNames.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls));
            dg.SelectionChanged += OnSelectionChanged;
            dg.MouseRightButtonUp += OnMouseDown;
            dg.CellEditEnding += dg_CellEditEnding;
            dg.PreviewKeyDown += OnPreviewKeyDown;
            _materialStorage = new MaterialStorage();
            // With single selection, one Delete press queues at most one row in OnPreviewKeyDown.
            dg.SelectionMode = DataGridSelectionMode.Single;
        }

        /// <summary>
        /// ValidatesOnTargetUpdated makes the rule run when the bound value is pushed into the
        /// cell, not only when the user types.
        /// </summary>
        private static RangeValidationRule CreateRangeRule(string unit, double min, double max) {
            RangeValidationRule rule = new RangeValidationRule();
            BaseConnectionModule.Utils.SetUpValidation(rule, unit, min, max);
            rule.ValidatesOnTargetUpdated = true;
            return rule;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e) {
            if(e.Key != Key.Delete)
                return;

            // The grid only removes rows when no cell is being edited; inside an editor the key
            // erases text instead.
            if(!ApplicationCommands.Delete.CanExecute(null, dg))
                return;

            // Deletion is tracked only for user-defined databases; other databases also have
            // CanUserDeleteRows turned off on load.
            DataBase dataBase = DbCombo.SelectedItem as DataBase;
            if(dataBase == null || !dataBase.USER_DEFINED)
                return;

            // This runs in the preview phase, before the grid removes the row, so the selected
            // proxy can still be read here.
            foreach(object selectedRow in dg.SelectedItems) {
                WoodMaterialProxy woodMaterialProxy = selectedRow as WoodMaterialProxy;
                if(woodMaterialProxy != null)
                    _removedProxies.Add(woodMaterialProxy);
            }
        }

        private void dg_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e) {
            TextBox textBox = e.EditingElement as TextBox;
            EnableSave(textBox);
        }

        private void EnableSave(object s) {
            TextBox tb = s as TextBox;

            if(tb == null)
                return;

            // A red background is taken as the mark of invalid input; one invalid edit disables
            // Save, Export and Import until a later valid edit re-enables them.
            bool isValid = (Brush) tb.Background != Brushes.Red;
            SaveChanges.IsEnabled = isValid;
            Export.IsEnabled = isValid;
            Import.IsEnabled = isValid;
        }

        #region Events

        /// <summary>
        /// Marking the event handled keeps it from bubbling to parent elements.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e) {
            e.Handled = true;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            e.Handled = true;
        }

        /// <summary>
        /// Every check runs even after a failure, but only one message appears, naming the row by
        /// WM_SECOND_NAME. Bounds are inclusive: a density equal to RokMax passes, and one just
        /// above it fails.
        /// </summary>
        private bool ValidateProxy(WoodMaterialProxy e) {
            bool isValid = true;

            if(e.WM_DENSITY > DbValuesRanges.RokMax || e.WM_DENSITY < DbValuesRanges.RokMin)
                isValid = false;
            if(string.IsNullOrEmpty(e.WM_DESCRIPTION))
                isValid = false;
            if(e.WM_LVL_S > DbValuesRanges.MaxLvls || e.WM_LVL_S < DbValuesRanges.MinLvls)
                isValid = false;
            if(e.WM_RE_AXTENS > DbValuesRanges.FtkMax || e.WM_RE_AXTENS < DbValuesRanges.FtkMin)
                isValid = false;
            if(e.WM_RE_SHEAR > DbValuesRanges.FvkMax || e.WM_RE_SHEAR < DbValuesRanges.FvkMin)
                isValid = false;
            if(e.WM_RE_TRCOMPR > DbValuesRanges.Fc90kMax || e.WM_RE_TRCOMPR < DbValuesRanges.Fc90kMin)
                isValid = false;
            if(string.IsNullOrEmpty(e.WM_SECOND_NAME))
                isValid = false;
            if(string.IsNullOrEmpty(e.WM_THERM))
                isValid = false;

            if(!isValid) {
                string message = string.Format(DataBaseLayouts.ErrorWoodMaterial, e.WM_SECOND_NAME);
                BaseConnectionModule.Utils.ShowErrorMessageBox(message);
            }

            return isValid;
        }

        /// <summary>
        /// Stops at the first invalid row, so at most one error box is shown per save. The grid's
        /// new-item placeholder is not a WoodMaterialProxy and is skipped.
        /// </summary>
        private bool ValidateMaterials() {
            bool isValid = true;

            var enumerator = ((System.Collections.IEnumerable)dg.Items).GetEnumerator();
            while(enumerator.MoveNext()) {
                var current = enumerator.Current;
                var proxy = current as WoodMaterialProxy;
                if(proxy == null)
                    continue;
                isValid &= ValidateProxy(proxy);
                if(!isValid)
                    break;
            }
            return isValid;
        }

        /// <summary>
        /// WM_NAME is copied from WM_SECOND_NAME because the proxy has no separate name field.
        /// WM_UID, WM_ID, WM_TYPE and USER_DEFINED are left as the caller sets them.
        /// </summary>
        private static void FillMaterial(Material material, WoodMaterialProxy proxy) {
            material.WM_DENSITY = proxy.WM_DENSITY;
            material.WM_DESCRIPTION = proxy.WM_DESCRIPTION;
            material.WM_LVL_S = proxy.WM_LVL_S;
            material.WM_RE_AXTENS = proxy.WM_RE_AXTENS;
            material.WM_RE_SHEAR = proxy.WM_RE_SHEAR;
            material.WM_RE_TRCOMPR = proxy.WM_RE_TRCOMPR;
            material.WM_SECOND_NAME = proxy.WM_SECOND_NAME;
            material.WM_THERM = proxy.WM_THERM;
            material.WM_NAME = material.WM_SECOND_NAME;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e) {
            // Fetched once and incremented per new row, so three new rows get ids N, N+1 and N+2.
            Int64 nextFreeIndex = _materialStorage.GetNextMaterialId();

            DataBase dataBase = DbCombo.SelectedItem as DataBase;

            if(!ValidateMaterials())
                return;

            #region Update existing and add new ones

            foreach(object item in dg.Items) {
                WoodMaterialProxy proxy = item as WoodMaterialProxy;
                if(proxy == null)
                    continue;

                Material material;
                // A UID means the row came from storage; a null UID means the row was added in the
                // grid.
                if(proxy.WM_UID != null) {
                    material = _materialStorage.GetMaterial(proxy.WM_UID);
                    FillMaterial(material, proxy);
                } else {
                    material = new Material();
                    material.WM_UID = Guid.NewGuid().ToString();
                    material.WM_ID = nextFreeIndex++;
                    FillMaterial(material, proxy);
                    // New rows are fixed to type 4, flagged user-defined, and attached to the
                    // selected database's Materials.
                    material.WM_TYPE = 4;
                    material.USER_DEFINED = true;
                    dataBase.Materials.Add(material);
                }
            }

            #endregion

            #region Delete removed ones

            // Deletions run after the updates and inserts, inside the same transaction.
            foreach(var removed in _removedProxies) {
                var found = _materialStorage.GetMaterial(removed.WM_UID);
                _materialStorage.DeleteMaterial(found);
            }

            #endregion

            // Ends the transaction opened by the last load.
            _materialStorage.Commit();

            // Reloading opens a new transaction and rebuilds the proxies, so new rows now carry
            // their generated UIDs and the removal queue is emptied.
            DataBaseCombo_SelectionChanged(null, null);
        }

        private void DataBaseCombo_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if(e != null)
                e.Handled = true;

            DataBase dataBase = DbCombo.SelectedItem as DataBase;

            if(dataBase == null)
                return;

            dg.AutoGenerateColumns = false;

            // Each load opens a transaction; save or UnSelected commits it.
            _materialStorage.StartTransaction();

            // The second OrderBy sets the primary key, so rows end up ordered by USER_DEFINED
            // (false before true) and then by lower-cased name.
            var list = _materialStorage.GetWoodMaterialsQueryable((int) dataBase.DB_ID, true, false)
                .OrderBy(mat => mat.WM_NAME)
                .OrderBy(mat => mat.USER_DEFINED)
                .ThenBy(mat => mat.WM_NAME.ToLower());

            _woodMaterialProxies = new List<WoodMaterialProxy>();
            _removedProxies = new List<WoodMaterialProxy>();

            foreach(Material mat in list) {
                WoodMaterialProxy proxy = new WoodMaterialProxy();
                proxy.WM_SECOND_NAME = mat.WM_SECOND_NAME;
                proxy.WM_DESCRIPTION = mat.WM_DESCRIPTION;
                proxy.WM_THERM = mat.WM_THERM;
                proxy.WM_DENSITY = mat.WM_DENSITY;
                proxy.WM_RE_TRCOMPR = mat.WM_RE_TRCOMPR;
                proxy.WM_RE_AXTENS = mat.WM_RE_AXTENS;
                proxy.WM_RE_SHEAR = mat.WM_RE_SHEAR;
                proxy.WM_LVL_S = mat.WM_LVL_S;
                proxy.WM_UID = mat.WM_UID;

                _woodMaterialProxies.Add(proxy);
            }

            dg.ItemsSource = _woodMaterialProxies;

            // Selects the first row only when there is one.
            if(dg.Items.Count > 0)
                dg.SelectedIndex = 0;

            // A process that is not the first instance gets a read-only grid and a disabled save.
            // It returns before the USER_DEFINED setup, so Export and Import keep their previous
            // states.
            if(!ProcessHelper.IsTheFirstInstance()) {
                dg.IsReadOnly = true;
                SaveChanges.IsEnabled = false;
                SaveImage.Source = ImageSources.SaveAlternate();
                return;
            }

            // Every editable column and the Save, Export and Import buttons follow USER_DEFINED,
            // and the alternate images mark the disabled buttons.
            SecondNameCol.IsReadOnly = DescCol.IsReadOnly = WM_TypeCol.IsReadOnly = !dataBase.USER_DEFINED;
            WmReTrcomprCol.IsReadOnly = AxtensCol.IsReadOnly = DensityCol.IsReadOnly = !dataBase.USER_DEFINED;
            WmLVLSCol.IsReadOnly = WmReShearCol.IsReadOnly = !dataBase.USER_DEFINED;
            SaveChanges.IsEnabled = dataBase.USER_DEFINED;
            SaveImage.Source = dataBase.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
            Export.IsEnabled = dataBase.USER_DEFINED;
            ExportImage.Source = dataBase.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
            Import.IsEnabled = dataBase.USER_DEFINED;
            ImportImage.Source = dataBase.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
            // Rows can be added or deleted only in user-defined databases.
            dg.CanUserAddRows = dg.CanUserDeleteRows = dataBase.USER_DEFINED;
        }

        /// <summary>
        /// Databases with an empty DB_LANGUAGE get the localized user database name. This changes
        /// DB_NAME on the bound objects, not in storage.
        /// </summary>
        private void RenameUserDatabases() {
            foreach(object item in DbCombo.Items) {
                DataBase dataBase = (DataBase) item;
                if(dataBase.DB_LANGUAGE == "")
                    dataBase.DB_NAME = Strings.userDB;
            }
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e) {
            FileUtil.Export();
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e) {
            FileUtil.Import();
            // Reloads the current database so imported materials appear in the grid.
            DataBaseCombo_SelectionChanged(null, null);
        }

        #endregion

        #region IDb implementation

        public void Refresh() {
        }

        /// <summary>
        /// With refresh false the combo and grid are left as they are. User-defined databases are
        /// sorted last, and names are compared case-insensitively.
        /// </summary>
        public void Selected(bool refresh) {
            if(!refresh)
                return;

            var questDbs = _materialStorage.GetMaterialDatabases(true)
                .OrderBy(db => db.USER_DEFINED)
                .ThenBy(db => db.DB_NAME.ToLower());
            DbCombo.ItemsSource = questDbs;
            // Clearing the selection before setting index 0 makes the combo raise a selection
            // change, so the grid loads the first database.
            DbCombo.SelectedItem = null;
            DbCombo.SelectedIndex = 0;
            // Runs after binding, so DbCombo.Items already holds the databases.
            RenameUserDatabases();
        }

        /// <summary>
        /// Items that are Material objects have their changes undone; the grid is then unbound and
        /// storage committed. It always returns true.
        /// </summary>
        public bool UnSelected() {
            foreach(object item in dg.Items) {
                Material currentMaterial = item as Material;
                if(currentMaterial == null)
                    continue;

                _materialStorage.UndoChanges(currentMaterial);
            }

            dg.ItemsSource = null;

            _materialStorage.Commit();

            return true;
        }

        #endregion

        #region Nested type: WoodMaterialProxy

        /// <summary>
        /// Grid row detached from storage. New rows start with the DbValuesRanges defaults and an
        /// empty WM_THERM. WM_SECOND_NAME and WM_DESCRIPTION start null, so ValidateProxy rejects a
        /// new row until both are filled.
        /// </summary>
        public class WoodMaterialProxy {
            public WoodMaterialProxy() {
                WM_RE_SHEAR = DbValuesRanges.FvkDef;
                WM_THERM = string.Empty;
                WM_RE_AXTENS = DbValuesRanges.FtkDef;
                WM_RE_TRCOMPR = DbValuesRanges.Fc90kDef;
                WM_LVL_S = DbValuesRanges.LvlsDef;
                WM_DENSITY = DbValuesRanges.RokDef;
            }

            public string WM_SECOND_NAME { get; set; }
            public string WM_DESCRIPTION { get; set; }
            public string WM_THERM { get; set; }
            public double WM_DENSITY { get; set; }
            public double WM_RE_TRCOMPR { get; set; }
            public double WM_RE_AXTENS { get; set; }
            public double WM_RE_SHEAR { get; set; }
            public double WM_LVL_S { get; set; }
            /// <summary>
            /// Null for rows added in the grid; btnSave_Click uses it to choose between updating
            /// and creating a material.
            /// </summary>
            public string WM_UID { get; set; }
        }

        #endregion
    }
}
