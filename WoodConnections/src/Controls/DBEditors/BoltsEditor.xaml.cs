/*
 * Provides a WPF editor for bolts and their pads, grouped by the database chosen in DbCombo.
 * Selected(true) fills the combo, and dg_Bolts_SelectionChanged loads that database's bolts inside
 * a boltstorage transaction. Bolt_Selected then shows the current bolt's pads and binds its bolt
 * types to the class controls. Editing, adding and deleting are allowed only when the database is
 * USER_DEFINED. SaveEdit_Click stamps and commits edits, while UnSelected undoes pending changes
 * and commits.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using DALite;
using WoodConnections.Imaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WoodConnections.Controls.DBEditors
{
   /// <summary>
   /// Interaction logic for BoltsEditor.xaml
   /// </summary>
   public partial class BoltsEditor : UserControl, ITSdUnitOfCommand
   {
      /// <summary>
      /// All handlers share this storage; it opens a transaction when bolts are loaded, and
      /// SaveEdit_Click or UnSelected commits it.
      /// </summary>
      BoltStorage boltstorage = new BoltStorage();
      long MaxId = -1;
      /// <summary>
      /// Maps a bolt class CL_UID to the control showing that class; Bolt_Selected binds only the
      /// bolt types whose class has an entry here.
      /// </summary>
      Dictionary<string, BoltsClassControl> boltTypes;
      public BoltsEditor()
      {
         InitializeComponent();
      }

      private void dg_BoltsPads_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
      {
         ValidateCell(e.EditingElement);
      }

      private void dg_Bolts_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
      {
         ValidateCell(e.EditingElement);
      }

      /// <summary>
      /// Uses a red TextBox background as the invalid-input mark and disables save, export and
      /// import. A later edit in a non-red TextBox enables them again, and an editor that is not a
      /// TextBox leaves them unchanged.
      /// </summary>
      private void ValidateCell(object e)
      {
         TextBox editor = null;
         if (e is TextBox)
         {
            editor = e as TextBox;
            if (editor.Background == Brushes.Red)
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

      /// <summary>
      /// Delete removes the selected pads through the storage only for a user-defined database; it
      /// is ignored when no database is selected or the database is built-in.
      /// </summary>
      private void dg_BoltsPads_KeyDown(object sender, KeyEventArgs e)
      {
         DataBase db = DbCombo.SelectedItem as DataBase;
         switch (e.Key)
         {
            case Key.Delete:
               if (db == null || !db.USER_DEFINED)
                  break;
               foreach (object pad in dg_BoltsPads.SelectedItems)
               {
                  boltstorage.DeleteBoltsPad(pad as BoltPad);
               }
               break;
         }
      }

      /// <summary>
      /// Same as the pad handler, but deletes the selected bolts.
      /// </summary>
      private void Bolts_KeyDown(object sender, KeyEventArgs e)
      {
         DataBase db = DbCombo.SelectedItem as DataBase;
         switch (e.Key)
         {
            case Key.Delete:
               if (db == null || !db.USER_DEFINED)
                  break;
               foreach (object bolt in dg_Bolts.SelectedItems)
               {
                  boltstorage.DeleteBolt(bolt as Bolt);
               }
               break;
         }
      }

      private void dg_Bolts_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
      {
         // Marking the right-click handled stops it from bubbling to parent elements.
         e.Handled = true;
      }

      private void dg_BoltsPads_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
      {
         e.Handled = true;
      }

      private void dg_BoltsPads_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         e.Handled = true;
      }

      /// <summary>
      /// Reloads the bolts of the combo's current database. Import_Click calls it with null
      /// arguments, so the event is checked before use.
      /// </summary>
      private void dg_Bolts_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         if (e != null)
            e.Handled = true;
         DataBase db = DbCombo.SelectedItem as DataBase;
         if (db == null) return;
         {
            dg_Bolts.AutoGenerateColumns = false;
            // Starts the transaction before querying so that grid edits stay pending until
            // SaveEdit_Click or UnSelected commits.
            boltstorage.StartTransaction();
            // Ordering by USER_DEFINED puts built-in bolts (false) before user bolts (true), then
            // sorts each group by diameter.
            var dbBolts = boltstorage.GetBolts((int)db.DB_ID, true, false).OrderBy(b => b.USER_DEFINED).ThenBy(b => b.BL_DIAMETER);
            dg_Bolts.ItemsSource = dbBolts;
            // Selects the first row so the pad grid and class controls show a bolt right away.
            if (dg_Bolts.Items.Count > 0)
               dg_Bolts.SelectedIndex = 0;

            BlSymbolCol.IsReadOnly = BlDiameterCol.IsReadOnly = BlPoleCol.IsReadOnly = !db.USER_DEFINED;
         }
         {
            SaveChanges.IsEnabled = db.USER_DEFINED;
            SaveImage.Source = db.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
            dg_Bolts.CanUserAddRows = dg_Bolts.CanUserDeleteRows = db.USER_DEFINED;
            Export.IsEnabled = db.USER_DEFINED;
            ExportImage.Source = db.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
            Import.IsEnabled = db.USER_DEFINED;
            ImportImage.Source = db.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
         }
      }

      /// <summary>
      /// Resets every class control, then binds each of the bolt's types to the control for its
      /// class. An InvalidOperationException while reading types or pads is swallowed, leaving
      /// whatever was bound before it.
      /// </summary>
      private void Bolt_Selected(object sender, SelectionChangedEventArgs e)
      {
         e.Handled = true;
         DataBase db = DbCombo.SelectedItem as DataBase;
         Bolt bolt = dg_Bolts.SelectedItem as Bolt;
         ClearBoltTypes();
         if (bolt == null || db == null) { dg_BoltsPads.ItemsSource = null; return; }
         try
         {
            foreach (DALite.BoltType type in bolt.BoltTypes)
            {
               if (boltTypes.ContainsKey(type.BoltClass.CL_UID))
               {
                  boltTypes[type.BoltClass.CL_UID].DataContext = type;
                  boltTypes[type.BoltClass.CL_UID].Used = true;
               }
            }
         }
         catch (InvalidOperationException) { }
         dg_BoltsPads.AutoGenerateColumns = false;
         {
            try
            {
               dg_BoltsPads.ItemsSource = bolt.BoltPads;
            }
            catch (InvalidOperationException) { }
            dg_BoltsPads.IsReadOnly = !db.USER_DEFINED;
         }
         bpTyp.IsReadOnly = bpOpis.IsReadOnly = bpPole.IsReadOnly = !db.USER_DEFINED;
         dg_BoltsPads.CanUserAddRows = dg_BoltsPads.CanUserDeleteRows = db.USER_DEFINED;
      }

      private void ClearBoltTypes()
      {
         foreach (BoltsClassControl child in boltTypes.Values)
         {
            child.Used = false;
            child.DataContext = null;
         }
      }

      #region IDBEditor Member

      /// <summary>
      /// After importing, reloads the current database's bolts so imported rows appear.
      /// </summary>
      private void Import_Click(object sender, RoutedEventArgs e)
      {
         FileUtil.Import();
         dg_Bolts_SelectionChanged(null, null);
      }

      /// <summary>
      /// Rebinds both grids to their own sources to make them re-read items. If that throws,
      /// switching the combo to index 0 and back forces a full reload.
      /// </summary>
      public void Refresh()
      {
         var source = dg_Bolts.ItemsSource;
         try
         {
            dg_Bolts.ItemsSource = null;
            dg_Bolts.ItemsSource = source;
            source = dg_BoltsPads.ItemsSource;
            dg_BoltsPads.ItemsSource = null;
            dg_BoltsPads.ItemsSource = source;
         }
         catch (Exception)
         {

            int index = DbCombo.SelectedIndex;
            DbCombo.SelectedIndex = 0;
            DbCombo.SelectedIndex = index;
         }
      }

      /// <summary>
      /// With reload false the current view is kept. Databases are ordered built-in first, then by
      /// name regardless of case.
      /// </summary>
      public void Selected(bool reload)
      {
         if (!reload)
            return;
         var dbs = boltstorage.GetBoltsDatabases(true);
         var orderedDbs = dbs.OrderBy(d => d.USER_DEFINED).ThenBy(d => d.DB_NAME.ToLower());
         DbCombo.ItemsSource = orderedDbs;
         // Clearing the selection first makes the move to index 0 a real change even when index 0
         // was already selected.
         DbCombo.SelectedItem = null;
         DbCombo.SelectedIndex = 0;
         LocalizeUserDatabaseName();
      }

      private void LocalizeUserDatabaseName()
      {
         foreach (DataBase item in DbCombo.Items)
         {
            if (item.DB_NAME == WoodConnections.Resources.Strings.userDB)
               item.DB_NAME = WoodConnections.Resources.Strings.userDB;
         }
      }

      /// <summary>
      /// Undoes every bolt's pending changes, unbinds both grids and commits, and always reports
      /// that leaving is allowed. The type check skips grid items that are not bolts, such as the
      /// new-row placeholder.
      /// </summary>
      public bool UnSelected()
      {
         foreach (var item in dg_Bolts.Items)
         {
            Bolt temp = item as Bolt;
            if (temp == null) continue;
            boltstorage.UndoChanges(temp);
         }

         dg_BoltsPads.ItemsSource = null;
         dg_Bolts.ItemsSource = null;
         boltstorage.Commit();
         return true;
      }
      #endregion
      /// <summary>
      /// Takes the next free bolt and pad ids once and hands them out in order to new rows, which
      /// are rows with no UID. For example, if GetNewBoltId returns 50, two new bolts get 50 and
      /// 51. Every bolt is tied to the selected database and marked user-defined.
      /// </summary>
      private void SaveEdit_Click(object sender, RoutedEventArgs e)
      {
         long oldId = boltstorage.GetNewBoltId();
         long newId = boltstorage.GetNewBoltPadId();
         foreach (object item in dg_Bolts.Items)
         {
            Bolt bolt = item as Bolt;
            if (bolt == null)
               continue;
            bolt.DataBase = DbCombo.SelectedItem as DataBase;
            if (bolt.BL_UID == null)
            {
               bolt.BL_UID = Guid.NewGuid().ToString();
               bolt.BL_ID = oldId++;
            }
            bolt.USER_DEFINED = true;
            int i = 0;
            foreach (BoltPad pad in bolt.BoltPads)
            {
               if (pad.BP_UID == null)
               {
                  // Replaces a missing type or description with an empty string before the pad is
                  // stored.
                  if (pad.BP_TYP == null)
                     pad.BP_TYP = "";
                  if (pad.BP_OPIS == null)
                     pad.BP_OPIS = string.Empty;
                  pad.BP_UID = Guid.NewGuid().ToString();
                  pad.BP_ID = newId++;
               }
               // The first pad in each bolt's list becomes its default, and every other pad is
               // cleared.
               pad.BP_DEFAULT = (i == 0);
               pad.USER_DEFINED = true;
               i++;
            }
         }
         boltstorage.Commit();
      }

      private void db_Export_Click(object sender, RoutedEventArgs e)
      {
         // Export is fully handled by FileUtil; the grids are not reloaded afterwards.
         FileUtil.Export();
      }
   }
}
