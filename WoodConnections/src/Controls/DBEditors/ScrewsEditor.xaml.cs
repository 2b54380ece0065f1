#pragma warning disable 1591

namespace WoodConnections.Controls.DBEditors {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.DB;
    using DALite;
    using WoodConnections.Imaging;
    using WoodConnections.Resources;
    
    
    /// <summary>
    /// Interaction logic for ScrewsEditor.xaml
    /// </summary>
    public class ScrewsEditor : UserControl, ITSdUnitOfCommand, System.Windows.Markup.IComponentConnector {
        
        private const string DefaultUserDbName = "USER_DATABASE_NAME";

        private ScrewStorage m_xDBScrewStorage;
        
        internal System.Windows.Controls.Button SaveChanges;
        
        internal System.Windows.Controls.Image SaveImage;
        
        internal System.Windows.Controls.Button Export;
        
        internal System.Windows.Controls.Image ExportImage;
        
        internal System.Windows.Controls.Button Import;
        
        internal System.Windows.Controls.Image ImportImage;
        
        internal System.Windows.Controls.ComboBox DbCombo;

        internal System.Windows.Controls.DataGrid dg_ScrewCategories;

        internal System.Windows.Controls.DataGridTextColumn sgNameCol;

        internal System.Windows.Controls.DataGridTextColumn sgDescription;

        internal System.Windows.Controls.DataGridCheckBoxColumn sgGwintNaCalosciCol;

        internal System.Windows.Controls.DataGrid dg_Screws;

        internal System.Windows.Controls.DataGridTextColumn scOznaczenieCol;

        internal System.Windows.Controls.DataGridTextColumn scDlugoscCol;

        internal System.Windows.Controls.DataGridTextColumn scSrednicaCol;

        internal System.Windows.Controls.DataGridTextColumn scSrednicaRdzeniaCol;

        internal System.Windows.Controls.DataGridTextColumn scSrednicaLbaCol;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// ScrewsEditor
        /// </summary>
        public ScrewsEditor() {
            this.InitializeComponent();

            // Subscribe for Database DataGrid events
            this.dg_ScrewCategories.SelectionChanged += this.on_ScrewCategories_Selected;
            this.dg_Screws.MouseRightButtonUp += this.onDataGridPreviewMouseDown;
            this.dg_Screws.CellEditEnding += this.dg_CellEditEnding;

            this.dg_Screws.SelectionChanged += this.on_Screws_Selected;

            this.m_xDBScrewStorage = new ScrewStorage();
        }
        
        /// <summary>
        /// Obsługa zakończenia edycji komórki
        /// </summary>
        /// <param name="e"></param>
        /// <param name="args"></param>
        private void dg_CellEditEnding(object e, DataGridCellEditEndingEventArgs args) {
            DataGridCellEditEnding(args.EditingElement);
        }

        /// <summary>
        /// Blokuje lub odblokowuje przyciski zależnie od poprawności edytowanej wartości
        /// </summary>
        /// <param name="e"></param>
        private void DataGridCellEditEnding(Object e) {
            if (e is TextBox) {
                TextBox xTextBox = e as TextBox;
                if (xTextBox.Background == Brushes.Red) {
                    this.SaveChanges.IsEnabled = false;
                    this.Export.IsEnabled = false;
                    this.Import.IsEnabled = false;
                }
                else {
                    this.SaveChanges.IsEnabled = true;
                    this.Export.IsEnabled = true;
                    this.Import.IsEnabled = true;
                }
            }
        }

        #region Handlers
        
        /// <summary>
        /// Support On Click - Save changes in screw database
        /// </summary>
        private void on_SaveAlignment_Click(object e, RoutedEventArgs args) {
            foreach (object item in this.dg_ScrewCategories.Items) {
                ScrewCategories xCategory = item as ScrewCategories;
                if (xCategory == null)
                    continue;

                xCategory.DataBase = this.DbCombo.SelectedItem as DataBase;

                if (xCategory.SG_NAME == null)
                    xCategory.SG_NAME = string.Empty;

                if (xCategory.SG_DESCRIPTION == null)
                    xCategory.SG_DESCRIPTION = string.Empty;

                if (xCategory.SG_UID == string.Empty)
                    xCategory.SG_UID = Guid.NewGuid().ToString();

                xCategory.USER_DEFINED = true;

                try {
                    if (xCategory.Screws.Count() > 0) {
                        foreach (Screws xScrew in xCategory.Screws) {
                            if (xScrew.SC_UID == string.Empty) {
                                if (xScrew.SC_OZNACZENIE == null)
                                    xScrew.SC_OZNACZENIE = string.Empty;

                                xScrew.SC_UID = Guid.NewGuid().ToString();
                            }

                            xScrew.USER_DEFINED = true;
                        }
                    }
                }
                catch {
                }
            }

            this.m_xDBScrewStorage.Commit();
        }
        
        private void onDataGridPreviewMouseDown(object e, MouseButtonEventArgs args)
        {
            args.Handled = true;
        }

        private void on_Screws_Selected(object e, SelectionChangedEventArgs args)
        {
            args.Handled = true;
        }
        
        /// <summary>
        /// Zmiana bazy narzędzi
        /// </summary>
        /// <param name="e"></param>
        /// <param name="args"></param>
        private void on_DB_Selected(object e, SelectionChangedEventArgs args) {
            if (args != null)
                args.Handled = true;

            DataBase xDB = DbCombo.SelectedItem as DataBase;

            if (xDB == null)
                return;

            this.m_xDBScrewStorage.StartTransaction();

            this.dg_ScrewCategories.AutoGenerateColumns = false;
            this.dg_ScrewCategories.ItemsSource = this.m_xDBScrewStorage.GetScrewCategories((int)xDB.DB_ID, true, false);

            this.sgNameCol.IsReadOnly = !xDB.USER_DEFINED;
            this.sgDescription.IsReadOnly = !xDB.USER_DEFINED;
            this.sgGwintNaCalosciCol.IsReadOnly = !xDB.USER_DEFINED;

            this.dg_ScrewCategories.CanUserDeleteRows = xDB.USER_DEFINED;
            this.dg_ScrewCategories.CanUserAddRows = xDB.USER_DEFINED;

            ScrewCategories xCatSelected = this.dg_ScrewCategories.SelectedItem as ScrewCategories;

            if (xCatSelected == null) {
                this.dg_Screws.ItemsSource = null;
            }

            this.SaveChanges.IsEnabled = xDB.USER_DEFINED;

            SaveImage.Source = xDB.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
            Export.IsEnabled = xDB.USER_DEFINED;

            ExportImage.Source = xDB.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
            Import.IsEnabled = xDB.USER_DEFINED;

            ImportImage.Source = xDB.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
        }

        /// <summary>
        /// On Selected - refresh Screws data in grid
        /// </summary>
        private void on_ScrewCategories_Selected(object e, SelectionChangedEventArgs args) {
            args.Handled = true;

            DataBase xDB = this.DbCombo.SelectedItem as DataBase;
            ScrewCategories xCurrentCategory = this.dg_ScrewCategories.SelectedItem as ScrewCategories;

            if (xDB != null && xCurrentCategory != null) {
                this.dg_Screws.AutoGenerateColumns = false;

                try {
                    xCurrentCategory.Screws.Load();
                }
                catch (Exception ex) {
                    ex.ToString();
                }

                this.dg_Screws.ItemsSource = xCurrentCategory.Screws;
                this.dg_Screws.IsReadOnly = !xDB.USER_DEFINED;

                this.scOznaczenieCol.IsReadOnly = !xDB.USER_DEFINED;
                this.scDlugoscCol.IsReadOnly = !xDB.USER_DEFINED;
                this.scSrednicaCol.IsReadOnly = !xDB.USER_DEFINED;
                this.scSrednicaRdzeniaCol.IsReadOnly = !xDB.USER_DEFINED;
                this.scSrednicaLbaCol.IsReadOnly = !xDB.USER_DEFINED;

                this.dg_Screws.CanUserDeleteRows = xDB.USER_DEFINED;
                this.dg_Screws.CanUserAddRows = xDB.USER_DEFINED;
            }
        }

        /// <summary>
        /// Nadaje bazie użytkownika nazwę z zasobów
        /// </summary>
        private void RenameUserDatabases() {
            foreach (DataBase db in this.DbCombo.Items) {
                if (db.DB_NAME == DefaultUserDbName)
                    db.DB_NAME = Strings.userDB;
            }
        }
        
        /// <summary>
        /// Refresh
        /// </summary>
        public void Refresh()
        {
        }
        
        /// <summary>
        /// Refresh
        /// </summary>
        public void Selected(bool refresh) {
            if (!refresh)
                return;

            var xDBs = from db in this.m_xDBScrewStorage.GetScrewDatabases(true)
                       orderby db.USER_DEFINED, db.DB_NAME.ToLower() ascending 
                       select db;

            this.DbCombo.ItemsSource = xDBs; 

            this.DbCombo.SelectedItem = null;
            this.DbCombo.SelectedIndex = 0;

            this.RenameUserDatabases();
        }

        /// <summary>
        /// Import bazy
        /// </summary>
        /// <param name="e"></param>
        /// <param name="args"></param>
        private void CmdImport_Click(object e, RoutedEventArgs args) {
            FileUtil.Import();
            on_DB_Selected(null, null);
        }

        /// <summary>
        /// Eksport bazy
        /// </summary>
        /// <param name="e"></param>
        /// <param name="args"></param>
        private void CmdExport_Click(object e, RoutedEventArgs args) {
            FileUtil.Export();
        }


        /// <summary>
        /// Cofnięcie niezapisanych zmian
        /// </summary>
        public bool UnSelected() {
            foreach (object item in dg_ScrewCategories.Items) {
                ScrewCategories category = item as ScrewCategories;
                if (category == null)
                    continue;

                this.m_xDBScrewStorage.UndoChanges(category);
            }

            return true;
        }

        #endregion

        #region Deafault Functions

        #region InitializeComponent

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/WoodConnections;component/controls/dbeditors/WoodScrewsEditor.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Controls\DBEditors\WoodScrewsEditor.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.SaveChanges = ((System.Windows.Controls.Button)(target));
            
            #line 34 "..\..\..\Controls\DBEditors\WoodScrewsEditor.xaml"
            this.SaveChanges.Click += new System.Windows.RoutedEventHandler(this.on_SaveAlignment_Click);
            
            #line default
            #line hidden
            return;
            case 2:
            this.SaveImage = ((System.Windows.Controls.Image)(target));
            return;
            case 3:
            this.Export = ((System.Windows.Controls.Button)(target));
            
            #line 36 "..\..\..\Controls\DBEditors\WoodScrewsEditor.xaml"
            this.Export.Click += new System.Windows.RoutedEventHandler(this.CmdExport_Click);
            
            #line default
            #line hidden
            return;
            case 4:
            this.ExportImage = ((System.Windows.Controls.Image)(target));
            return;
            case 5:
            this.Import = ((System.Windows.Controls.Button)(target));
            
            #line 38 "..\..\..\Controls\DBEditors\WoodScrewsEditor.xaml"
            this.Import.Click += new System.Windows.RoutedEventHandler(this.CmdImport_Click);
            
            #line default
            #line hidden
            return;
            case 6:
            this.ImportImage = ((System.Windows.Controls.Image)(target));
            return;
            case 7:
            this.DbCombo = ((System.Windows.Controls.ComboBox)(target));
            
            #line 40 "..\..\..\Controls\DBEditors\WoodScrewsEditor.xaml"
            this.DbCombo.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.on_DB_Selected);
            
            #line default
            #line hidden
            return;
            case 8:
            this.dg_ScrewCategories = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 9:
            this.sgNameCol = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 10:
            this.sgDescription = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 11:
            this.sgGwintNaCalosciCol = ((System.Windows.Controls.DataGridCheckBoxColumn)(target));
            return;
            case 12:
            this.dg_Screws = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 13:
            this.scOznaczenieCol = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 14:
            this.scDlugoscCol = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 15:
            this.scSrednicaCol = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 16:
            this.scSrednicaRdzeniaCol = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 17:
            this.scSrednicaLbaCol = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            }
            this._contentLoaded = true;
        }

        #endregion

        #endregion
    }
}
#pragma warning restore 1591
