/*
 * Edits the bolts and bolt pads of the database picked in DbCombo. DbCombo_SelectionChanged copies
 * each bolt and its pads into BoltProxy and BoltPadsProxy objects, and those proxies are what the
 * two grids show and edit. When the bolt selection moves, dg_Bolts_SelectionChanged writes the pad
 * grid back into the bolt being left and shows clones of the new bolt's pads. SaveChanges_Click
 * validates all rows, pushes the proxies into the DALite entities through dbStorage, applies
 * queued deletions, commits and reloads. Editing is possible only for user-defined databases and
 * only when ProcessHelper.IsTheFirstInstance() is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using System.Windows.Media;
using System.Data.Linq;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using BIMCommonUtils.Validators;
using CommonControls;
using BaseConnectionModule;
using WoodConnections.Resources;
using WoodConnections.Imaging;
#pragma warning disable 1591

namespace WoodConnections.Controls.DBEditors
{
	public partial class BoltsEditor3Layers : System.Windows.Controls.UserControl, ITSdUnitOfCommand
	{
		#region private fields

		/// <summary>
		/// Holds the storage used to load, create, update and delete rows. Each database load
		/// starts a transaction on it, and SaveChanges_Click and UnSelected commit it.
		/// </summary>
		private BaseConnectionModule.DB.BoltStorage dbStorage;

		#endregion


		/// <summary>
		/// A detached, editable copy of a DALite.Bolt. BL_UID stays null for rows added in the
		/// grid, which tells SaveChanges_Click to create a new entity rather than update one.
		/// </summary>
		public class BoltProxy
		{
			/// <summary>
			/// The bolt's saved pad list. While the bolt is selected, the pad grid shows clones, so
			/// this list is stale until dg_Bolts_SelectionChanged copies the grid back.
			/// </summary>
			public List<BoltPadsProxy> Pads;
			public string BL_SYMBOL { get; set; }
			public double BL_DIAMETER { get; set; }
			public double BL_SECTION_EFF { get; set; }
			public string BL_UID { get; set; }
			/// <summary>
			/// New grid rows start at the default diameter and section, so they begin inside the
			/// validation ranges.
			/// </summary>
			public BoltProxy()
			{
				Pads = new List<BoltPadsProxy>();
				BL_DIAMETER = DALite.DbValuesRanges.DiameterDef;
				BL_SECTION_EFF = DALite.DbValuesRanges.AbtDef;
			}
		}

		/// <summary>
		/// A detached, editable copy of a DALite.BoltPad. A null BP_UID marks a pad that has not
		/// yet been stored.
		/// </summary>
		public class BoltPadsProxy
		{
			public string BP_TYP { get; set; }
			public string BP_OPIS { get; set; }
			public double BP_POLE { get; set; }
			public string BP_UID { get; set; }
			public BoltPadsProxy()
			{
				BP_TYP = BaseConnectionModule.Enums.BoltPadsEnum.A.ToString();
				BP_POLE = DALite.DbValuesRanges.AwDef;
			}
			/// <summary>
			/// Makes a field-by-field copy that keeps BP_UID, so an edited clone still maps to the
			/// same stored pad when it is saved or deleted.
			/// </summary>
			public BoltPadsProxy Clone()
			{
				BoltPadsProxy result = new BoltPadsProxy();
				result.BP_UID = BP_UID;
				result.BP_OPIS = BP_OPIS;
				result.BP_POLE = BP_POLE;
				result.BP_TYP = BP_TYP;
				return result;
			}
		}

		private long m_CurrBoltId;
		/// <summary>
		/// Proxies bound to dg_Bolts. This list is rebuilt on every database load.
		/// </summary>
		private List<BoltProxy> m_Bolts;
		/// <summary>
		/// Bolts queued by the Delete key. They are removed from storage only on save, and the
		/// queue is reset on every database load.
		/// </summary>
		private List<BoltProxy> m_BltForDeletion;
		/// <summary>
		/// Pads queued by the Delete key, deleted on save by their BP_UID.
		/// </summary>
		private List<BoltPadsProxy> m_Pads;

		public BoltsEditor3Layers()
		{
			m_Bolts = new List<BoltProxy>();
			m_BltForDeletion = new List<BoltProxy>();
			m_Pads = new List<BoltPadsProxy>();

			// Required to initialize variables
			InitializeComponent();

			dbStorage = new BaseConnectionModule.DB.BoltStorage();

			dg_Bolts.SelectionMode = DataGridSelectionMode.Single;
			dg_BoltsPads.SelectionMode = DataGridSelectionMode.Single;

			RangeValidationRule rangeValidationRule = new RangeValidationRule();

			BaseConnectionModule.Utils.SetUpValidation(rangeValidationRule, BaseConnectionModule.Resources.UnitNames.ConnectorDimensionUnit, DALite.DbValuesRanges.MinDiameter, DALite.DbValuesRanges.MaxDiameter);
			// Validating on target update flags out-of-range values as soon as rows are bound, not
			// only after the user edits them.
			rangeValidationRule.ValidatesOnTargetUpdated = true;
			BlDiameterCol.ValidationRules.Add(rangeValidationRule);
			rangeValidationRule = new RangeValidationRule();
			BaseConnectionModule.Utils.SetUpValidation(rangeValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionAreaUnit, DALite.DbValuesRanges.MinAbt, DALite.DbValuesRanges.MaxAbt);
			rangeValidationRule.ValidatesOnTargetUpdated = true;
			BlPoleCol.ValidationRules.Add(rangeValidationRule);

			rangeValidationRule = new RangeValidationRule();
			BaseConnectionModule.Utils.SetUpValidation(rangeValidationRule, BaseConnectionModule.Resources.UnitNames.ElementSectionAreaUnit, DALite.DbValuesRanges.MinAw, DALite.DbValuesRanges.MaxAw);
			rangeValidationRule.ValidatesOnTargetUpdated = true;
			bpPole.ValidationRules.Add(rangeValidationRule);

			dg_Bolts.SelectionChanged += dg_Bolts_SelectionChanged;
			dg_BoltsPads.SelectionChanged += dg_BoltsPads_SelectionChanged;
			dg_Bolts.CellEditEnding += dg_Bolts_CellEditEnding;
			dg_BoltsPads.CellEditEnding += dg_BoltsPads_CellEditEnding;
			dg_BoltsPads.PreviewKeyDown += dg_BoltsPads_PreviewKeyDown;
			dg_Bolts.PreviewKeyDown += dg_Bolts_PreviewKeyDown;
			dg_Bolts.MouseRightButtonUp += dg_Bolts_MouseRightButtonUp;
			dg_BoltsPads.MouseRightButtonUp += dg_BoltsPads_MouseRightButtonUp;
		}

		#region private methods

		#region validation

		/// <summary>
		/// Checks a bolt's diameter, effective section and symbol, then its pads. It shows at most
		/// one message for the bolt fields and one for the pads.
		/// </summary>
		private bool CheckBolt(BoltProxy e)
		{
			bool result = true;

			if (e.BL_DIAMETER < DALite.DbValuesRanges.MinDiameter || e.BL_DIAMETER > DALite.DbValuesRanges.MaxDiameter)
				result = false;
			if (e.BL_SECTION_EFF < DALite.DbValuesRanges.MinAbt || e.BL_SECTION_EFF > DALite.DbValuesRanges.MaxAbt)
				result = false;
			if (e.BL_SYMBOL == null || (string)e.BL_SYMBOL == string.Empty)
				result = false;
			if (!result)
				BaseConnectionModule.Utils.ShowErrorMessageBox(string.Format(DataBaseLayouts.ErrorBolt, e.BL_SYMBOL));

			bool padsResult = true;
			// The selected bolt's current pads live only in the pad grid, and its Pads list has
			// not been updated yet, so they are read from the grid. Non-pad entries such as the
			// new-row placeholder are skipped.
			if (e == dg_Bolts.SelectedItem)
			{
				foreach (object o in dg_BoltsPads.Items)
				{
					BoltPadsProxy p = o as BoltPadsProxy;
					if (p != null)
						padsResult &= CheckBoltPad(p);
				}
			}
			else
			{
				foreach (BoltPadsProxy p in e.Pads)
				{
					padsResult &= CheckBoltPad(p);
					if (!padsResult)
						break;
				}
			}

			if (!padsResult)
				BaseConnectionModule.Utils.ShowErrorMessageBox(string.Format(DataBaseLayouts.ErrorPad, e.BL_SYMBOL));

			result &= padsResult;
			return result;
		}

		private bool CheckBoltPad(BoltPadsProxy e)
		{
			bool result = true;

			if (e.BP_OPIS == null || (string)e.BP_OPIS == string.Empty)
				result = false;
			if (e.BP_TYP == null || (string)e.BP_TYP == string.Empty)
				result = false;
			if (e.BP_POLE < DALite.DbValuesRanges.MinAw || e.BP_POLE > DALite.DbValuesRanges.MaxAw)
				result = false;
			return result;
		}

		/// <summary>
		/// Stops at the first invalid bolt, so one save attempt shows messages for only that bolt.
		/// </summary>
		private bool CheckAllBolts()
		{
			bool result = true;
			foreach (object o in dg_Bolts.Items)
			{
				BoltProxy b = o as BoltProxy;
				if (b != null)
					result &= CheckBolt(b);
				else
					continue;
				if (!result)
					break;
			}
			return result;
		}

		#endregion validation

		/// <summary>
		/// Commits every proxy row. New rows become new entities and existing ones are updated by
		/// UID. Deletions follow, then a commit and a full reload.
		/// </summary>
		private void SaveChanges_Click(object sender, RoutedEventArgs e)
		{
			#region set up local variables
			// Fresh ids are read once and then incremented for each new row. For example, if
			// GetNewBoltId returns 40, two new bolts get ids 40 and 41.
			long blId = dbStorage.GetNewBoltId();
			long blpId = dbStorage.GetNewBoltPadId();
			DALite.DataBase selectedDB = DbCombo.SelectedItem as DALite.DataBase;
			#endregion

			if (!CheckAllBolts())
				return;

			foreach (object o_bolt in dg_Bolts.Items)
			{
				if (o_bolt is BoltProxy)
				{
					DALite.Bolt bolt = null;
					// A null UID means the row was added in the grid. It gets a new GUID, the next
					// id and USER_DEFINED set to true, and it is attached to the selected
					// database.
					if ((o_bolt as BoltProxy).BL_UID == null)
					{
						#region O_blot_is_BoltProxy_BL_UID_is_null
						bolt = new DALite.Bolt();
						bolt.BL_UID = Guid.NewGuid().ToString();
						bolt.BL_ID = blId++;
						bolt.BL_SYMBOL = (o_bolt as BoltProxy).BL_SYMBOL;
						bolt.BL_SECTION_EFF = (o_bolt as BoltProxy).BL_SECTION_EFF;
						bolt.BL_DIAMETER = (o_bolt as BoltProxy).BL_DIAMETER;
						bolt.USER_DEFINED = true;
						selectedDB.Bolts.Add(bolt);
						#endregion
					}
					else
					{
						#region O_blot_is_BoltProxy_BL_UID_not_null
						bolt = dbStorage.GetBolt((o_bolt as BoltProxy).BL_UID);
						bolt.BL_SYMBOL = (o_bolt as BoltProxy).BL_SYMBOL;
						bolt.BL_SECTION_EFF = (o_bolt as BoltProxy).BL_SECTION_EFF;
						bolt.BL_DIAMETER = (o_bolt as BoltProxy).BL_DIAMETER;
						#endregion
					}

					// The selected bolt takes its pads from the pad grid and every other bolt from
					// its Pads list, for the same reason as in CheckBolt.
					if (o_bolt != dg_Bolts.SelectedItem)
					{
						foreach (BoltPadsProxy bp in (o_bolt as BoltProxy).Pads)
							SaveBoltPad(bolt, bp, ref blpId);
					}
					else
					{
						foreach (object o_padsItem in dg_BoltsPads.Items)
							SaveBoltPad(bolt, o_padsItem, ref blpId);
					}
				}
			}

			// Deletions run after all inserts and updates and before the commit.
			foreach (BoltPadsProxy p in m_Pads)
				dbStorage.DeleteBoltsPad(dbStorage.GetBoltPad(p.BP_UID));
			foreach (BoltProxy b in m_BltForDeletion)
				dbStorage.DeleteBolt(dbStorage.GetBolt(b.BL_UID));

			dbStorage.Commit();
			// Reloads from storage, so the proxies pick up the new UIDs and the deletion queues
			// are cleared.
			DbCombo_SelectionChanged(null, null);
		}

		/// <summary>
		/// Creates or updates one pad under the given bolt. It ignores entries that are not
		/// BoltPadsProxy, such as the grid's new-row placeholder, and advances blpId only when it
		/// creates a pad.
		/// </summary>
		private void SaveBoltPad(DALite.Bolt bolt, object o_bp, ref long blpId)
		{
			BoltPadsProxy bp = o_bp as BoltPadsProxy;
			if (bp == null)
				return;

			DALite.BoltPad boltPad = null;
			if (bp.BP_UID == null)
			{
				boltPad = new DALite.BoltPad();
				boltPad.BP_UID = Guid.NewGuid().ToString();
				boltPad.BP_ID = blpId++;
				boltPad.BP_OPIS = bp.BP_OPIS;
				boltPad.BP_POLE = bp.BP_POLE;
				boltPad.BP_TYP = bp.BP_TYP;
				boltPad.USER_DEFINED = true;
				bolt.BoltPads.Add(boltPad);
			}
			else
			{
				boltPad = dbStorage.GetBoltPad(bp.BP_UID);
				boltPad.BP_OPIS = bp.BP_OPIS;
				boltPad.BP_POLE = bp.BP_POLE;
				boltPad.BP_TYP = bp.BP_TYP;
			}
		}

		/// <summary>
		/// Replaces the stored name of user databases with the localized display name.
		/// </summary>
		private void LocalizeUserDatabases()
		{
			foreach (DALite.DataBase d in DbCombo.Items)
			{
				if (d.DB_LANGUAGE == DataBaseLayouts.userDB)
					d.DB_NAME = Strings.userDB;
			}
		}

		#endregion private methods

		private void Export_Click(object sender, RoutedEventArgs e)
		{
			FileUtil.Export();
		}
		private void Import_Click(object sender, RoutedEventArgs e)
		{
			FileUtil.Import();
			// Reloads the grids, since the import may have changed the stored data.
			DbCombo_SelectionChanged(null, null);
		}

		/// <summary>
		/// Resetting and then restoring each ItemsSource forces both grids to rebuild their rows.
		/// </summary>
		public void Refresh()
		{
			IEnumerable itemsSource = dg_Bolts.ItemsSource;
			try
			{
				dg_Bolts.ItemsSource = null;
				dg_Bolts.ItemsSource = itemsSource;
				itemsSource = dg_BoltsPads.ItemsSource;
				dg_BoltsPads.ItemsSource = null;
				dg_BoltsPads.ItemsSource = itemsSource;
			}
			catch (Exception)
			{
				// If rebinding throws, the combo is moved to index 0 and back. This raises a
				// selection change that reloads the data, unless the index was already 0.
				int selectedIndex = DbCombo.SelectedIndex;
				DbCombo.SelectedIndex = 0;
				DbCombo.SelectedIndex = selectedIndex;
			}
		}

		/// <summary>
		/// Loads the database list only when asked to reload. Otherwise it keeps the current state.
		/// </summary>
		public void Selected(bool reload)
		{
			if (!reload)
				return;

			IQueryable<DALite.DataBase> queryResults = dbStorage.GetBoltsDatabases(true);
			// Because false sorts before true, built-in databases come first and user databases
			// follow, each group ordered by name without regard to case.
			this.DbCombo.ItemsSource = from db in queryResults orderby db.USER_DEFINED, db.DB_NAME.ToLower() select db;
			// Clearing the selection first makes setting index 0 a real selection change, even if
			// index 0 was already selected.
			this.DbCombo.SelectedItem = null;
			this.DbCombo.SelectedIndex = 0;
			LocalizeUserDatabases();
		}

		/// <summary>
		/// Unbinds both grids and commits storage. It always returns true.
		/// </summary>
		public bool UnSelected()
		{
			foreach (object o in dg_Bolts.Items)
			{
				DALite.Bolt blt = o as DALite.Bolt;
				if (blt != null)
					dbStorage.UndoChanges(blt);
			}
			dg_BoltsPads.ItemsSource = null;
			dg_Bolts.ItemsSource = null;
			dbStorage.Commit();
			return true;
		}

		private void dg_BoltsPads_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			UpdateButtons(e.EditingElement);
		}

		private void dg_Bolts_CellEditEnding(object sender,DataGridCellEditEndingEventArgs e)
        {
            UpdateButtons(e.EditingElement);
		}

		/// <summary>
		/// Enables or disables Save, Export and Import based on the editor that just finished
		/// editing. Editors other than a TextBox leave the buttons as they are.
		/// </summary>
		private void UpdateButtons(object e)
		{
			if (e is TextBox)
			{
				#region set up local variables
				TextBox myControl = e as TextBox;
				#endregion

				// This is a reference comparison with the shared red brush, so only a background
				// set to exactly Brushes.Red counts as invalid.
				if (myControl.Background == Brushes.Red)
				{
					SaveChanges.IsEnabled = false;
					Export.IsEnabled = false;
					Import.IsEnabled = false;
					return;
				}
				this.SaveChanges.IsEnabled = true;
				Export.IsEnabled = true;
				Import.IsEnabled = true;
			}
		}

		/// <summary>
		/// Marking the right-button release as handled stops it from routing further up the tree.
		/// </summary>
		private void dg_BoltsPads_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}
		private void dg_Bolts_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

        /// <summary>
        /// Marking the event handled keeps the pad grid's selection change from bubbling to
        /// ancestor handlers.
        /// </summary>
        private void dg_BoltsPads_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
			#region sets up handles
			e.Handled = true;
			#endregion sets up handles
		}

		/// <summary>
		/// Queues the selected pads for deletion on save, while the grid itself removes the rows.
		/// Pads are queued only in user databases.
		/// </summary>
		private void dg_BoltsPads_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Delete pressed inside a cell's text box edits text, so it must not queue a deletion.
			if (e.Key != Key.Delete || e.OriginalSource is TextBox)
				return;

			DALite.DataBase selectedDB = DbCombo.SelectedItem as DALite.DataBase;
			if (selectedDB == null || !selectedDB.USER_DEFINED)
				return;

			foreach (object o in dg_BoltsPads.SelectedItems)
			{
				BoltPadsProxy pad = o as BoltPadsProxy;
				if (pad != null)
					m_Pads.Add(pad);
			}
		}

		private void dg_Bolts_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Delete || e.OriginalSource is TextBox)
				return;

			DALite.DataBase selectedDB = DbCombo.SelectedItem as DALite.DataBase;
			if (selectedDB == null || !selectedDB.USER_DEFINED)
				return;

			foreach (object o in dg_Bolts.SelectedItems)
			{
				BoltProxy bolt = o as BoltProxy;
				if (bolt != null)
					m_BltForDeletion.Add(bolt);
			}
		}

		/// <summary>
		/// The pad grid always shows clones, so before it is rebound, its rows are copied back into
		/// the bolt losing selection. Doing this after the rebind would lose the edits.
		/// </summary>
		private void dg_Bolts_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			#region set up local variables
			BoltProxy removedBolt = e.RemovedItems.Count > 0 ? e.RemovedItems[0] as BoltProxy : null;
			#endregion

			if (removedBolt != null)
			{
				#region assigning edited pads to removed bolt
				// The grid rows, including any added or edited, replace the old list completely.
				// Pads deleted in the grid therefore drop out here too.
				removedBolt.Pads.Clear();
				foreach (object padsItem in dg_BoltsPads.Items)
				{
					BoltPadsProxy pad = padsItem as BoltPadsProxy;
					if (pad != null)
						removedBolt.Pads.Add(pad);
				}
				#endregion
			}

			#region set up handles
			e.Handled = true;
			#endregion

			#region set up local variables
			DALite.DataBase selectedBoltDB = DbCombo.SelectedItem as DALite.DataBase;
			BoltProxy selectedBolt = this.dg_Bolts.SelectedItem as BoltProxy;
			#endregion

			this.dg_BoltsPads.AutoGenerateColumns = false;

			if (selectedBolt == null)
            {
				this.dg_BoltsPads.ItemsSource = null;
                return;
            }

			try
			{
				#region copy of selected bolt pads
				// The grid gets clones, so edits change the bolt's Pads only when the selection
				// moves away or when the bolt is saved.
				List<BoltPadsProxy> selectedBoltPads = new List<BoltPadsProxy>();
				foreach (BoltPadsProxy proxyPad in selectedBolt.Pads)
					selectedBoltPads.Add(proxyPad.Clone());
				this.dg_BoltsPads.ItemsSource = selectedBoltPads;
				#endregion
			}
			catch (InvalidOperationException)
			{
			}

			// Only the first instance may edit pads, and only for user databases. Any other
			// instance gets a read-only pad grid.
			if (ProcessHelper.IsTheFirstInstance())
			{
				this.dg_BoltsPads.IsReadOnly = !selectedBoltDB.USER_DEFINED;
				this.bpPole.IsReadOnly = !selectedBoltDB.USER_DEFINED;
				this.bpOpis.IsReadOnly = this.bpPole.IsReadOnly;
				this.bpTyp.IsReadOnly = this.bpPole.IsReadOnly;
				this.dg_BoltsPads.CanUserAddRows = this.dg_BoltsPads.CanUserDeleteRows = selectedBoltDB.USER_DEFINED;
			}
			else
			{
				this.dg_BoltsPads.IsReadOnly = true;
				this.bpPole.IsReadOnly = true;
				this.bpOpis.IsReadOnly = this.bpPole.IsReadOnly;
				this.bpTyp.IsReadOnly = this.bpPole.IsReadOnly;
				this.dg_BoltsPads.CanUserAddRows = false;
				this.dg_BoltsPads.CanUserDeleteRows = false;
			}
		}

		/// <summary>
		/// Loads the selected database's bolts into fresh proxies. SaveChanges_Click and
		/// Import_Click also call it with null arguments to force a reload.
		/// </summary>
		private void DbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// e is null when the method is called directly rather than raised by the combo.
			if (e != null)
				e.Handled = true;

			#region set up local variables
			DALite.DataBase selectedDB = DbCombo.SelectedItem as DALite.DataBase;
			#endregion

			if (selectedDB == null)
				return;

			dg_Bolts.AutoGenerateColumns = false;

			#region load DB
			// Each load starts a new storage transaction, which later saves and unselects commit.
			dbStorage.StartTransaction();
			IQueryable<DALite.Bolt> bolts = dbStorage.GetBolts((int)selectedDB.DB_ID, true, false);
			// Bolts are ordered by diameter, then by symbol without regard to case.
			bolts = from b in bolts orderby b.BL_DIAMETER, b.BL_SYMBOL.ToLower() select b;

			// Replacing the lists throws away any unsaved proxies and queued deletions from the
			// previous database.
			m_Bolts = new List<BoltProxy>();
			m_BltForDeletion = new List<BoltProxy>();
			m_Pads = new List<BoltPadsProxy>();

			foreach (DALite.Bolt b in bolts)
			{
				BoltProxy boltProxy = new BoltProxy();
				boltProxy.BL_DIAMETER = b.BL_DIAMETER;
				boltProxy.BL_SECTION_EFF = b.BL_SECTION_EFF;
				boltProxy.BL_SYMBOL = b.BL_SYMBOL;
				boltProxy.BL_UID = b.BL_UID;
				foreach (DALite.BoltPad bb in b.BoltPads)
				{
					BoltPadsProxy padProxy = new BoltPadsProxy();
					padProxy.BP_OPIS = bb.BP_OPIS;
					padProxy.BP_POLE = bb.BP_POLE;
					padProxy.BP_TYP = bb.BP_TYP;
					padProxy.BP_UID = bb.BP_UID;
					boltProxy.Pads.Add(padProxy);
				}
				m_Bolts.Add(boltProxy);
			}
			#endregion

			dg_BoltsPads.ItemsSource = null;
			dg_Bolts.ItemsSource = m_Bolts;

			// Selecting the first bolt fills the pad grid through dg_Bolts_SelectionChanged.
			if (dg_Bolts.Items.Count > 0)
				dg_Bolts.SelectedIndex = 0;

			// Bolt columns can be edited only in user databases. The else branch below locks them
			// again for any instance other than the first.
			this.BlSymbolCol.IsReadOnly = this.BlDiameterCol.IsReadOnly = this.BlPoleCol.IsReadOnly = !selectedDB.USER_DEFINED;

			// In the first instance, the buttons, their images and the ability to add or delete
			// rows follow the USER_DEFINED flag. Any other instance gets the alternate save image
			// and grids with no adding or deleting.
			if (ProcessHelper.IsTheFirstInstance())
			{
				#region buttons settings
				this.SaveChanges.IsEnabled = selectedDB.USER_DEFINED;
				this.SaveImage.Source = selectedDB.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
				this.dg_Bolts.CanUserAddRows = this.dg_Bolts.CanUserDeleteRows = selectedDB.USER_DEFINED;
				this.Export.IsEnabled = selectedDB.USER_DEFINED;
				this.ExportImage.Source = selectedDB.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
				this.Import.IsEnabled = selectedDB.USER_DEFINED;
				this.ImportImage.Source = selectedDB.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
				#endregion
			}
			else
			{
				this.SaveImage.Source = ImageSources.SaveAlternate();
				this.dg_Bolts.CanUserAddRows = false;
				this.dg_Bolts.CanUserDeleteRows = false;
				this.BlSymbolCol.IsReadOnly = this.BlDiameterCol.IsReadOnly = this.BlPoleCol.IsReadOnly = true;
				this.dg_BoltsPads.CanUserAddRows = false;
				this.dg_BoltsPads.CanUserDeleteRows = false;
			}
		}
	}
}
#pragma warning restore 1591
