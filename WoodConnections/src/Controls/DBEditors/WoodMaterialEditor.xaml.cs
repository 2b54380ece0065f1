/*
 * A WPF user control that lists the material databases in a combo box and shows the chosen
 * database's wood materials in an editable data grid, with every read and write going through one
 * MaterialStorage instance. Choosing a database opens a storage transaction and binds the grid to
 * a sorted query, and editing is allowed only when the database is user-defined. Saving fills
 * defaults into each row, gives new rows an id and UID, then commits. Leaving the control undoes
 * pending edits and commits, and Selected(true) must fill the combo before the grid shows
 * anything.
 */
#pragma warning disable CS1591

namespace WoodConnections.Controls.DBEditors
{
  using System;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Input;
  using System.Windows.Media;
  using DALite;
  using WoodConnections.Resources;
  using WoodConnections.Imaging;
  using BaseConnectionModule;
  using BaseConnectionModule.BusinessObjects;
  using BaseConnectionModule.DB;
  using BaseConnectionModule.Resources;
  using BIMCommonUtils.Controls;
  using BIMCommonUtils.Validators;
  public partial class WoodMaterialEditor : UserControl, ITSdUnitOfCommand
  {
    /// <summary>
    /// Shared by delete, save, load and undo; the transaction started on database selection ends
    /// with Commit in SaveChanges_Click or UnSelected.
    /// </summary>
    private MaterialStorage storage = new MaterialStorage();
    public WoodMaterialEditor()
    {
      this.InitializeComponent();
      RoControl.MainText = ("Ro [" + UnitNames.WoodDensityUnit + "]");
      RoControl.MainTextFont = new FontFamily("Tahoma");
      RoControl.BottomText = UnitNames.NoUnit;
      RoControl.SetStyles();
      {
        // Each numeric column gets its own range rule with a unit and min/max bounds; the variable
        // e is reused for the next rule.
        var e = new RangeValidationRule();
        DensityCol.ValidationRules.Add(e); Utils.SetUpValidation(e, UnitNames.WoodDensityUnit, DbValuesRanges.RokMin, DbValuesRanges.RokMax);
        e = new RangeValidationRule();
        WmReTrcomprCol.ValidationRules.Add(e); Utils.SetUpValidation(e, UnitNames.StressUnit, DbValuesRanges.Fc90kMin, DbValuesRanges.Fc90kMax);
        e = new RangeValidationRule();
        AxtensCol.ValidationRules.Add(e); Utils.SetUpValidation(e, UnitNames.StressUnit, DbValuesRanges.FtkMin, DbValuesRanges.FtkMax);
        e = new RangeValidationRule();
        WmReShearCol.ValidationRules.Add(e); Utils.SetUpValidation(e, UnitNames.StressUnit, DbValuesRanges.FvkMin, DbValuesRanges.FvkMax);
        e = new RangeValidationRule();
        WmLVLSCol.ValidationRules.Add(e); Utils.SetUpValidation(e, UnitNames.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls);
      }
      // Marking these events handled stops them routing further up from the grid.
      dg.SelectionChanged += (e, a) => a.Handled = true;
      dg.PreviewKeyDown += (KeyEventHandler)((e, args) =>
      {
        // Delete typed inside a cell TextBox only edits text; Delete on the grid removes the
        // selected rows through storage, and only in a user-defined database.
        if (args.Key == Key.Delete && !(args.OriginalSource is TextBox))
        {
          var db = DbCombo.SelectedItem as DataBase;
          if (db == null) return;
          if (!db.USER_DEFINED) return;
          foreach (var @object in dg.SelectedItems)
          {
            storage.DeleteMaterial(@object as Material);
          }
        }
      });
      dg.CellEditEnding += (e, a) => DataGrid_CellEditEnding(a.EditingElement);
      dg.SelectionMode = DataGridSelectionMode.Single;
      dg.MouseRightButtonUp += (e, a) => a.Handled = true;
    }

    /// <summary>
    /// Compares against the exact Brushes.Red instance, so any other background, including another
    /// red brush, re-enables all three buttons.
    /// </summary>
    private void DataGrid_CellEditEnding(object e)
    {
      var tb = e as TextBox;
      if (tb == null) return;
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

    private void SaveChanges_Click(object e, RoutedEventArgs a)
    {
      // Read once before the loop; each new row takes id++, so a next id of 10 with two new rows
      // gives 10 and 11.
      long id = storage.GetNextMaterialId();
      foreach (var item in dg.Items)
      {
        Material material = item as Material;
        if (material == null) continue;
        material.DataBase = DbCombo.SelectedItem as DataBase;
        if (null == material.WM_SECOND_NAME)
        {
          material.WM_SECOND_NAME = string.Empty;
        }
        if (null == material.WM_DESCRIPTION)
        {
          material.WM_DESCRIPTION = string.Empty;
        }
        if (null == material.WM_THERM)
        {
          material.WM_THERM = string.Empty;
        }
        if (material.WM_TYPE == 0)
        {
          material.WM_TYPE = 1;
        }
        // Every saved row is forced to type 4 and user-defined, and its name is copied from the
        // second name, which is empty if it was null.
        material.WM_NAME = material.WM_SECOND_NAME;
        material.WM_TYPE = 4;
        material.USER_DEFINED = true;
        // A null UID marks a row added in the grid; existing rows keep their id and UID.
        if (material.WM_UID == null)
        {
          Guid guKey = System.Guid.NewGuid();
          material.WM_UID = guKey.ToString();
          material.WM_ID = id++;
        }
      }
      storage.Commit();
    }

    /// <summary>
    /// Swaps the internal user database name for the text from the Strings resources in the combo.
    /// </summary>
    private void CompletelyRefreshDataBases()
    {
      foreach (DataBase db in DbCombo.Items)
      {
        if (db.DB_NAME == DataBaseLayouts.userDB)
        {
          db.DB_NAME = WoodConnections.Resources.Strings.userDB;
        }
      }
    }

    private void Export_Click(object e, RoutedEventArgs a)
    {
      FileUtil.Export();
    }

    private void Import_Click(object e, RoutedEventArgs a)
    {
      FileUtil.Import();
      // Null arguments reload the grid from the selected database after import; the null check on
      // the args allows this.
      DbCombo_SelectionChanged(null, null);
    }

    private void DbCombo_SelectionChanged(object e, SelectionChangedEventArgs a)
    {
      if (a != null)
        a.Handled = true;
      DataBase db = null;
      db = DbCombo.SelectedItem as DataBase;
      if (db == null)
        return;
      dg.AutoGenerateColumns = false;
      // Opened before the query so later edits, deletes and undos belong to this transaction.
      storage.StartTransaction();
      var materials = storage.GetWoodMaterialsQueryable((int)db.DB_ID, true, false);
      IQueryable<Material> byName = materials.OrderBy(m => m.WM_NAME);
      // This OrderBy replaces the name ordering above: rows with USER_DEFINED false come first,
      // then rows sort by lowercase name.
      IQueryable<Material> withDb = byName.OrderBy(m => m.USER_DEFINED)
          .ThenBy(m => m.WM_NAME.ToLower());
      dg.ItemsSource = withDb;

      // Icons, buttons, row add/delete and column editing all follow USER_DEFINED, so a read-only
      // database shows alternate icons and locked columns.
      ImportImage.Source = db.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
      Import.IsEnabled = db.USER_DEFINED;
      ExportImage.Source = db.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
      Export.IsEnabled = db.USER_DEFINED;
      SaveImage.Source = db.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
      SaveChanges.IsEnabled = db.USER_DEFINED;
      dg.CanUserDeleteRows = dg.CanUserAddRows = db.USER_DEFINED;
      WM_TypeCol.IsReadOnly = SecondNameCol.IsReadOnly = DescCol.IsReadOnly = !db.USER_DEFINED;
      DensityCol.IsReadOnly = AxtensCol.IsReadOnly = WmReTrcomprCol.IsReadOnly = !db.USER_DEFINED;
      WmReShearCol.IsReadOnly = WmLVLSCol.IsReadOnly = !db.USER_DEFINED;
    }

    public void Refresh()
    {
    }

    public void Selected(bool refresh)
    {
      // Only refresh true reloads the list, which is sorted like the grid rows.
      if (!refresh) return;
      var databases = storage.GetMaterialDatabases(true);
      var sorted = databases.OrderBy(d => d.USER_DEFINED).ThenBy(d => d.DB_NAME.ToLower());
      DbCombo.ItemsSource = sorted;
      // Clearing first means the index 0 assignment is a real selection change even when index 0
      // was already selected.
      DbCombo.SelectedItem = null;
      DbCombo.SelectedIndex = 0;
      CompletelyRefreshDataBases();
    }

    /// <summary>
    /// Discards pending edits on every grid material, unbinds the grid, commits and always reports
    /// true.
    /// </summary>
    public bool UnSelected()
    {
      foreach (var item in dg.Items)
      {
        var material = item as Material;
        if (null == material) continue;
        storage.UndoChanges(material);
      }
      dg.ItemsSource = null;
      storage.Commit();
      return true;
    }
  }
}
