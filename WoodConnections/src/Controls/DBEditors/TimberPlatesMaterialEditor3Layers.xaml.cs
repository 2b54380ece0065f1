/*
 * Lets the user browse and edit timber plate materials and their per-thickness properties held in
 * a material database. Picking a database in DbCombo copies its materials into TimberPlateProxy
 * objects, each holding a ThicknessProxy list, and shows them in dg_PM. Selecting a material row
 * shows clones of its thicknesses in dg_PT, and leaving that row copies the dg_PT rows back into
 * the proxy. The Delete key queues removed rows in deletedPlates and deletedThicknesses. Save
 * validates every proxy, writes inserts, updates and queued deletions through TimberPlatesStorage,
 * commits, then reloads the database. Editing is enabled only for user-defined databases and only
 * when ProcessHelper.IsTheFirstInstance() returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BaseConnectionModule.Resources;
using BaseConnectionModule;
using BaseConnectionModule.DB;
using BaseConnectionModule.Enums;
using BIMCommonUtils.Validators;
using DALite;
using WoodConnections.Imaging;

namespace WoodConnections.Controls.DBEditors
{
	public partial class TimberPlatesMaterialEditor3Layers : UserControl, ITSdUnitOfCommand
	{
		/// <summary>
		/// Storage and its transaction are shared by all handlers: DbCombo_SelectionChanged starts
		/// a transaction, and SaveChanges_Click and UnSelected commit it.
		/// </summary>
		private TimberPlatesMaterialsStorage TimberPlatesStorage;

		/// <summary>
		/// Backs dg_PM; rebuilt from storage on every database load.
		/// </summary>
		private List<TimberPlateProxy> plateProxies = new List<TimberPlateProxy>();
		/// <summary>
		/// Rows removed since the last load, applied in SaveChanges_Click and discarded whenever a
		/// database is loaded again.
		/// </summary>
		private List<TimberPlateProxy> deletedPlates = new List<TimberPlateProxy>();
		private List<ThicknessProxy> deletedThicknesses = new List<ThicknessProxy>();

		public TimberPlatesMaterialEditor3Layers()
		{
            InitializeComponent();

			// Each rule bounds one dg_PT column to a DbValuesRanges min/max in the given unit;
			// ValidatesOnTargetUpdated also runs the rule when a bound value is pushed into the
			// cell, not only on user entry. isThickRecordValid checks the same ranges again at
			// save time.
			RangeValidationRule NoOfPliesValidationRule = new RangeValidationRule();
            Utils.SetUpValidation(NoOfPliesValidationRule, UnitNames.NoUnitInt, DbValuesRanges.PliesCountMin, DbValuesRanges.PliesCountMax);
            NoOfPliesValidationRule.ValidatesOnTargetUpdated = true;
            ptNoPliesCol.ValidationRules.Add(NoOfPliesValidationRule);

			RangeValidationRule DensityValidationRule = new RangeValidationRule();
            Utils.SetUpValidation(DensityValidationRule, UnitNames.WoodDensityUnit, DbValuesRanges.RokMin, DbValuesRanges.RokMax);
            DensityValidationRule.ValidatesOnTargetUpdated = true;
            ptDensityCol.ValidationRules.Add(DensityValidationRule);

			RangeValidationRule Fc90kValidationRule = new RangeValidationRule();
            Utils.SetUpValidation(Fc90kValidationRule, UnitNames.StressUnit, DbValuesRanges.Fc90kMin, DbValuesRanges.Fc90kMax);
            Fc90kValidationRule.ValidatesOnTargetUpdated = true;
            ptFc90kCol.ValidationRules.Add(Fc90kValidationRule);

			RangeValidationRule FtkValidationRule = new RangeValidationRule();
            Utils.SetUpValidation(FtkValidationRule, UnitNames.StressUnit, DbValuesRanges.FtkMin, DbValuesRanges.FtkMax);
			FtkValidationRule.ValidatesOnTargetUpdated = true;
            ptFt0kCol.ValidationRules.Add(FtkValidationRule);

			RangeValidationRule FvkValidationRule = new RangeValidationRule();
            Utils.SetUpValidation(FvkValidationRule, UnitNames.StressUnit, DbValuesRanges.FvkMin, DbValuesRanges.FvkMax);
			FvkValidationRule.ValidatesOnTargetUpdated = true;
            ptFvkCol.ValidationRules.Add(FvkValidationRule);

			RangeValidationRule BThicknessValidationRule = new RangeValidationRule();
            Utils.SetUpValidation(BThicknessValidationRule, UnitNames.ElementSectionUnit, DbValuesRanges.BWoodMin, DbValuesRanges.BWoodMax);
			BThicknessValidationRule.ValidatesOnTargetUpdated = true;
            ptThicknessCol.ValidationRules.Add(BThicknessValidationRule);

			RangeValidationRule SValidationRule = new RangeValidationRule();
            Utils.SetUpValidation(SValidationRule, UnitNames.NoUnit, DbValuesRanges.MinLvls, DbValuesRanges.MaxLvls);
			SValidationRule.ValidatesOnTargetUpdated = true;
            ptSCol.ValidationRules.Add(SValidationRule);

            dg_PM.SelectionChanged += new SelectionChangedEventHandler(dg_PM_SelectionChanged);
			dg_PT.SelectionChanged += new SelectionChangedEventHandler(dg_PT_SelectionChanged);

			dg_PM.MouseRightButtonUp += new MouseButtonEventHandler(DataGrid_MouseRightButtonUp);
            dg_PT.MouseRightButtonUp += new MouseButtonEventHandler(DataGrid_MouseRightButtonUp);
			dg_PM.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(dgCellEditing_checkForDubleName);
			dg_PT.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(dgCellEditing_checkForDubleName);
			dg_PM.PreviewKeyDown += new KeyEventHandler(dg_PM_PreviewKeyDown);
			dg_PT.PreviewKeyDown += new KeyEventHandler(dg_PT_PreviewKeyDown);

			TimberPlatesStorage = new TimberPlatesMaterialsStorage();

			// Class choices are fixed at 1 to 3; a new TimberPlateProxy starts at 1, the first
			// choice.
			pmClassCol.ItemsSource = new List<long>() { 1L, 2L, 3L };

			RoControl.MainText = String.Format("");
			RoControl.MainTextFont = new FontFamily("");
			RoControl.BottomText = "";
			RoControl.SetStyles();

			// Single selection is relied on by dg_PM_SelectionChanged, which writes back only
			// RemovedItems[0].
			dg_PM.SelectionMode = DataGridSelectionMode.Single;
			dg_PT.SelectionMode = DataGridSelectionMode.Single;
		}

		/// <summary>
		/// Runs in the preview phase, so the selected rows are recorded before the DataGrid removes
		/// them. Rows are queued only when no cell is being edited, because Delete inside an
		/// editing cell removes text, not rows, and only for a user-defined database.
		/// </summary>
		private void dg_PT_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			DataBase Db = DbCombo.SelectedItem as DataBase;

			if (e.Key == Key.Delete && !isCellEditing(e.OriginalSource) &&
				Db != null && Db.USER_DEFINED)
				foreach (object item in dg_PT.SelectedItems)
 				{
					ThicknessProxy itemProxy = item as ThicknessProxy;
					if (itemProxy != null)
						deletedThicknesses.Add(itemProxy);
 				}
		}
		
		private void dg_PM_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			DataBase Db = DbCombo.SelectedItem as DataBase;

			if (e.Key == Key.Delete && !isCellEditing(e.OriginalSource) &&
				Db != null && Db.USER_DEFINED)
				foreach (object item in dg_PM.SelectedItems)
				{
					TimberPlateProxy itemProxy = item as TimberPlateProxy;
					if (itemProxy != null)
						deletedPlates.Add(itemProxy);
				}
		}

		/// <summary>
		/// Walks up the visual tree from the key's source to the enclosing DataGridCell; returns
		/// false if no cell is found or a non-Visual ancestor stops the walk.
		/// </summary>
		private static bool isCellEditing(object source)
		{
			DependencyObject d = source as DependencyObject;
			while (d != null && !(d is DataGridCell))
				d = (d is Visual) ? VisualTreeHelper.GetParent(d) : null;
			DataGridCell cell = d as DataGridCell;
			return cell != null && cell.IsEditing;
		}

		#region Validation

		/// <summary>
		/// The editing element is passed on so its validation colour can drive the button state.
		/// </summary>
		private void dgCellEditing_checkForDubleName(object sender, DataGridCellEditEndingEventArgs e)
		{
			updateButtonsState(e.EditingElement);
		}

		private void DataGrid_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			//Eliminates the context menu with options of "copy", "paste", "cut" (ctrl + c, ctrl + v
			//ctrl + x)
		}

		/// <summary>
		/// Marking the event handled stops it bubbling to handlers on ancestor elements.
		/// </summary>
		private void dg_PT_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			e.Handled = true;
		}

		private void dg_PM_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			//Update TimberPlateProxy of the previously selected row with the content of DataGridPT
			if (e.RemovedItems.Count != 0)
			{
				TimberPlateProxy previousPM = e.RemovedItems[0] as TimberPlateProxy;

				if (previousPM != null)
				{
					// dg_PT holds clones, so edits, new rows and deleted rows reach the proxy only
					// through this rebuild; without it, switching rows would discard the thickness
					// edits. The `as` filter skips the grid's new-item placeholder row.
					previousPM.Thickness.Clear();

					foreach (object row in dg_PT.Items)
					{
						ThicknessProxy thicknessRow = row as ThicknessProxy;
						if (thicknessRow != null)
							previousPM.Thickness.Add(thicknessRow);
					}
				}
			}

			e.Handled = true;

			DataBase Db = DbCombo.SelectedItem as DataBase;

			TimberPlateProxy selectedPM = dg_PM.SelectedItem as TimberPlateProxy;

			if (selectedPM == null)
				return;

			if (Db == null)
				return;

			dg_PT.AutoGenerateColumns = false;

			//Update DataGridPT of plates in database
			List<ThicknessProxy> result = new List<ThicknessProxy>();

			// Clones decouple the grid from the proxy until the selection moves away again. For
			// example, editing a thickness from 18 to 21 changes only the clone until another
			// material row is selected.
			foreach (ThicknessProxy rrow in selectedPM.Thickness)
			{
				result.Add(rrow.Clone());
			}
			dg_PT.ItemsSource = result;

            #region activate/deactivate validation for plates

			// A second running instance always gets a read-only thickness grid, whatever the
			// database type.
			if (ProcessHelper.IsTheFirstInstance())
			{
				dg_PT.IsReadOnly = !Db.USER_DEFINED;
				ptThicknessCol.IsReadOnly = !Db.USER_DEFINED;
				ptNoPliesCol.IsReadOnly = !Db.USER_DEFINED;
				ptDensityCol.IsReadOnly = !Db.USER_DEFINED;
				ptFc90kCol.IsReadOnly = !Db.USER_DEFINED;
				ptFt0kCol.IsReadOnly = !Db.USER_DEFINED;
				ptFvkCol.IsReadOnly = !Db.USER_DEFINED;
				ptDescriptionCol.IsReadOnly = !Db.USER_DEFINED;
				ptSCol.IsReadOnly = !Db.USER_DEFINED;

				dg_PT.CanUserDeleteRows = Db.USER_DEFINED;
				dg_PT.CanUserAddRows = Db.USER_DEFINED;
			}
			else
			{
				dg_PT.IsReadOnly = true;
				ptThicknessCol.IsReadOnly = true;
				ptNoPliesCol.IsReadOnly = true;
				ptDensityCol.IsReadOnly = true;
				ptFc90kCol.IsReadOnly = true;
				ptFt0kCol.IsReadOnly = true;
				ptFvkCol.IsReadOnly = true;
				ptDescriptionCol.IsReadOnly = true;
				ptSCol.IsReadOnly = true;

				dg_PT.IsReadOnly = true;
				dg_PT.CanUserDeleteRows = false;
				dg_PT.CanUserAddRows = false;
			}
            #endregion

        }

		#endregion

		/// <summary>
		/// Also called with null arguments after saving or importing to reload the current
		/// database, which is why e is checked.
		/// </summary>
		private void DbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e != null)
				e.Handled = true;

			DataBase Db = DbCombo.SelectedItem as DataBase;

			if (Db == null)
				return;

			// Opens the transaction that later Commit calls close.
			TimberPlatesStorage.StartTransaction();

			dg_PM.AutoGenerateColumns = false;

			IQueryable<TimberPlateMaterial> availableMaterials = 
				TimberPlatesStorage.GetWoodMaterials(Db.DB_ID, true, false);

			// Sorting by the bool puts false before true, so built-in materials come first, then
			// user-defined ones, each alphabetically ignoring case.
			IOrderedQueryable<TimberPlateMaterial> orderedMaterials =
				availableMaterials.OrderBy(x => x.USER_DEFINED).ThenBy(x => x.PM_NAME.ToLower());

			// Any deletions still queued from the previous database are dropped here.
			plateProxies = new List<TimberPlateProxy>();
			deletedPlates = new List<TimberPlateProxy>();
			deletedThicknesses = new List<ThicknessProxy>();

			foreach (TimberPlateMaterial material in orderedMaterials)
			{
				TimberPlateProxy plateProxy = new TimberPlateProxy();
				plateProxy.PM_CATEGORY = material.PM_CATEGORY;
				plateProxy.PM_CLASS = material.PM_CLASS;
				plateProxy.PM_NAME = material.PM_NAME;
				plateProxy.PM_UID = material.PM_UID;

				// Thicknesses are listed in ascending thickness order.
				foreach (TimberPlateThickness thickness in material.TimberPlateThicknesses.OrderBy(x => x.PT_THICKNESS))
				{
					ThicknessProxy thicknessProxy = new ThicknessProxy();
					thicknessProxy.PT_DENSITY = thickness.PT_DENSITY;
					thicknessProxy.PT_DESCRIPTION = thickness.PT_DESCRIPTION;
					thicknessProxy.PT_FC90K = thickness.PT_FC90K;
					thicknessProxy.PT_FT0K = thickness.PT_FT0K;
					thicknessProxy.PT_FVK = thickness.PT_FVK;
					thicknessProxy.PT_NO_PLIES = thickness.PT_NO_PLIES;
					thicknessProxy.PT_S = thickness.PT_S;
					thicknessProxy.PT_THICKNESS = thickness.PT_THICKNESS;
					thicknessProxy.PT_UID = thickness.PT_UID;
					plateProxy.Thickness.Add(thicknessProxy);
				}

				plateProxies.Add(plateProxy);
			}

			//ClearPTChanges
			dg_PT.ItemsSource = null;

			dg_PM.ItemsSource = plateProxies;

			// Setting the index raises dg_PM_SelectionChanged, which fills dg_PT for the first
			// material.
			if (dg_PM.Items.Count > 0)
				dg_PM.SelectedIndex = 0;

			if (ProcessHelper.IsTheFirstInstance())
			{
				pmNameCol.IsReadOnly = !Db.USER_DEFINED;
				pmCategoryCol.IsReadOnly = !Db.USER_DEFINED;
				pmClassCol.IsReadOnly = !Db.USER_DEFINED;
				dg_PM.CanUserDeleteRows = Db.USER_DEFINED;
				dg_PM.CanUserAddRows = Db.USER_DEFINED;

				if (!(dg_PM.SelectedItem is TimberPlateProxy))
					dg_PT.ItemsSource = null;

				// Save, Export and Import, and their icons, follow whether the database is
				// user-defined.
				SaveChanges.IsEnabled = Db.USER_DEFINED;
				SaveImage.Source = Db.USER_DEFINED ? ImageSources.Save() : ImageSources.SaveAlternate();
				Export.IsEnabled = Db.USER_DEFINED;
				ExportImage.Source = Db.USER_DEFINED ? ImageSources.Export() : ImageSources.ExportAlternate();
				Import.IsEnabled = Db.USER_DEFINED;
				ImportImage.Source = Db.USER_DEFINED ? ImageSources.Import() : ImageSources.ImportAlternate();
			}
			else
			{
				dg_PM.IsReadOnly = true;
				pmNameCol.IsReadOnly = true;
				pmCategoryCol.IsReadOnly = true;
				pmClassCol.IsReadOnly = true;
				dg_PM.CanUserDeleteRows = false;
				dg_PM.CanUserAddRows = false;

				SaveChanges.IsEnabled = false;
				SaveImage.Source = ImageSources.SaveAlternate();
			}
		}

		/// <summary>
		/// Gives every database whose DB_LANGUAGE is the empty string the localized user-database
		/// name for display.
		/// </summary>
		private void renameUserDataBase()
		{
			foreach (DataBase Db in DbCombo.Items)
			{
				if (Db.DB_LANGUAGE == "")
					Db.DB_NAME = WoodConnections.Resources.Strings.userDB;
			}
		}

		/// <summary>
		/// Does nothing; loading happens in Selected when refresh is true.
		/// </summary>
		public void Refresh()
		{
		}

		/// <summary>
		/// With refresh false, the current contents stay as they are.
		/// </summary>
		public void Selected(bool refresh)
		{
			if (!refresh)
				return;

			IQueryable<DataBase> availableDataBases =
				TimberPlatesStorage.GetMaterialDatabases(true).OrderBy(x => x.USER_DEFINED).ThenBy(x => x.DB_NAME.ToLower());

			DbCombo.ItemsSource = availableDataBases;

			// Clearing the selection first guarantees that setting index 0 raises
			// DbCombo_SelectionChanged, even if index 0 was already selected, so the first
			// database is always loaded.
			DbCombo.SelectedItem = null;
			DbCombo.SelectedIndex = 0;

			renameUserDataBase();
		}

		/// <summary>
		/// Unbinds both grids and commits the storage transaction; it always returns true.
		/// </summary>
		public bool UnSelected()
		{
			foreach (object selItem in dg_PM.Items)
			{
				TimberPlateMaterial tf = selItem as TimberPlateMaterial;
				if (tf != null)
					TimberPlatesStorage.UndoChanges(tf);
			}

			dg_PM.ItemsSource = null;
			dg_PT.ItemsSource = null;

			TimberPlatesStorage.Commit();

			return true;
		}

		/// <summary>
		/// Next free IDs are read once and then incremented locally, so new records in one save get
		/// consecutive IDs. For example, if GetNextThicknessId returns 50, two new thickness rows
		/// receive 50 and 51.
		/// </summary>
		private void SaveChanges_Click(object sender, RoutedEventArgs e)
		{
			long thicknessIdCnt = TimberPlatesStorage.GetNextThicknessId();

			long plateIdCnt = TimberPlatesStorage.GetNextPlateMaterialId();

			DataBase Db = DbCombo.SelectedItem as DataBase;

			// Nothing is written unless every material and thickness passes validation.
			if (!isDataValid()) return;

			foreach (object item in dg_PM.Items)
			{
				TimberPlateProxy pM_Proxy = item as TimberPlateProxy;

				if (pM_Proxy == null)
					continue;

				TimberPlateMaterial platePM = null;

				// A null PM_UID marks a row added in the grid; proxies loaded from storage always
				// carry their UID.
				if (pM_Proxy.PM_UID == null)
				{
					//Insert
					platePM = new TimberPlateMaterial();
					platePM.PM_UID = System.Guid.NewGuid().ToString();
					platePM.PM_ID = plateIdCnt++;
					platePM.PM_NAME = pM_Proxy.PM_NAME;
					platePM.PM_CLASS = pM_Proxy.PM_CLASS;
					platePM.PM_CATEGORY = pM_Proxy.PM_CATEGORY;
					platePM.USER_DEFINED = true;
					platePM.PM_TYPE = "SW";
					Db.TimberPlateMaterials.Add(platePM);
				}
				else
				{
					//Update
					platePM = TimberPlatesStorage.GetMaterial(pM_Proxy.PM_UID);
					platePM.PM_NAME = pM_Proxy.PM_NAME;
					platePM.PM_CLASS = pM_Proxy.PM_CLASS;
					platePM.PM_CATEGORY = pM_Proxy.PM_CATEGORY;
				}

				// For the selected material, dg_PT is read instead of the proxy, because its edits
				// are copied back only when the selection changes.
				if ((object)pM_Proxy != dg_PM.SelectedItem)
				{
					foreach (ThicknessProxy ptRecord in pM_Proxy.Thickness)
						DataBaseSetting(platePM, ptRecord, ref thicknessIdCnt);
				}
				else
				{
					foreach (object ptRecord in dg_PT.Items)
						DataBaseSetting(platePM, ptRecord, ref thicknessIdCnt);
				}
			}

			// Deletions are applied after all inserts and updates.
			foreach (var element in deletedPlates)
			{
				TimberPlatesStorage.DeleteTimberMaterial(TimberPlatesStorage.GetMaterial(element.PM_UID));
			}

			foreach (var element in deletedThicknesses)
			{
				TimberPlatesStorage.DeleteTimberThickness(TimberPlatesStorage.GetThickness(element.PT_UID));
			}

			TimberPlatesStorage.Commit();

			// Reloading rebuilds the proxies so new rows show their generated UIDs, clears the
			// deletion queues and starts a new transaction.
			DbCombo_SelectionChanged(null, null);
		}

		/// <summary>
		/// Takes object because dg_PT.Items can contain the placeholder row, which is skipped. A
		/// null PT_UID creates a new user-defined thickness with a fresh GUID and the next ID and
		/// attaches it to platePM; otherwise the stored thickness is fetched and its values are
		/// overwritten.
		/// </summary>
		private void DataBaseSetting(TimberPlateMaterial platePM, object ptRecordx, ref long thicknessIdCnt)
		{
			TimberPlateThickness timberPLateThickness = null;
			ThicknessProxy ptRecord = ptRecordx as ThicknessProxy;

			if (ptRecord == null)
				return;

			if (ptRecord.PT_UID == null)
			{
				timberPLateThickness = new TimberPlateThickness();

				timberPLateThickness.PT_UID = System.Guid.NewGuid().ToString();
				timberPLateThickness.PT_ID = thicknessIdCnt++;
				timberPLateThickness.PT_DENSITY = ptRecord.PT_DENSITY;
				timberPLateThickness.PT_DESCRIPTION = ptRecord.PT_DESCRIPTION;
				timberPLateThickness.PT_FC90K = ptRecord.PT_FC90K;
				timberPLateThickness.PT_FT0K = ptRecord.PT_FT0K;
				timberPLateThickness.PT_FVK = ptRecord.PT_FVK;
				timberPLateThickness.PT_NO_PLIES = ptRecord.PT_NO_PLIES;
				timberPLateThickness.PT_S = ptRecord.PT_S;
				timberPLateThickness.PT_THICKNESS = ptRecord.PT_THICKNESS;
				timberPLateThickness.USER_DEFINED = true;
				platePM.TimberPlateThicknesses.Add(timberPLateThickness);
			}
			else
			{
				timberPLateThickness = TimberPlatesStorage
					.GetThickness(ptRecord.PT_UID);
				timberPLateThickness.PT_S = ptRecord.PT_S;
				timberPLateThickness.PT_DESCRIPTION = ptRecord.PT_DESCRIPTION;
				timberPLateThickness.PT_THICKNESS = ptRecord.PT_THICKNESS;
				timberPLateThickness.PT_NO_PLIES = ptRecord.PT_NO_PLIES;
				timberPLateThickness.PT_DENSITY = ptRecord.PT_DENSITY;
				timberPLateThickness.PT_FT0K = ptRecord.PT_FT0K;
				timberPLateThickness.PT_FVK = ptRecord.PT_FVK;
				timberPLateThickness.PT_FC90K = ptRecord.PT_FC90K;
			}
		}

		/// <summary>
		/// Compares the editor's Background by reference with the shared Brushes.Red instance, so
		/// only that exact brush disables Save, Export and Import; any other background enables all
		/// three.
		/// </summary>
		private void updateButtonsState(object sender)
		{
			TextBox tbSender = sender as TextBox;

			if (tbSender == null)
				return;

			if (tbSender.Background == Brushes.Red)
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

		/// <summary>
		/// Stops at the first invalid material, so at most that material's error boxes are shown.
		/// </summary>
		private bool isDataValid()
		{
			bool flag = true;

			foreach (object item in dg_PM.Items)
			{
				TimberPlateProxy eltInCol = item as TimberPlateProxy;

				if (eltInCol == null)
					continue;

				flag &= isPMRecordValid(eltInCol);

				if (flag)
					continue;
				else
					break;
			}

			return flag;
		}

		/// <summary>
		/// Name and category must be non-empty, and a separate error box is shown for header
		/// problems and for thickness problems. Thicknesses come from the proxy list for
		/// non-selected materials, stopping at the first failure, and from dg_PT for the selected
		/// material, where every row is checked.
		/// </summary>
		private bool isPMRecordValid(TimberPlateProxy element)
		{
			bool flag = true;

			if (String.IsNullOrEmpty(element.PM_NAME))
			{
				flag = false;
			}

			if (String.IsNullOrEmpty(element.PM_CATEGORY))
			{
				flag = false;
			}

			if (!flag)
				Utils.ShowErrorMessageBox(String.Format(WoodConnections.Resources.DataBaseLayouts.ErrorPlate, element.PM_NAME));

			bool thicknessFlag = true;

			// A reference comparison, to tell whether this proxy is the row currently shown in
			// dg_PT.
			if (element != dg_PM.SelectedItem)
			{
				foreach (ThicknessProxy eltInTh in element.Thickness)
				{
					thicknessFlag &= isThickRecordValid(eltInTh);

					if (thicknessFlag != true)
						break;
				}
			}
			else
			{
				foreach (object elmInPt in dg_PT.Items)
				{
					ThicknessProxy thicknessInPt = elmInPt as ThicknessProxy;

					if (thicknessInPt != null)
						thicknessFlag &= isThickRecordValid(thicknessInPt);
				}
			}

			if (!thicknessFlag)
				Utils.ShowErrorMessageBox(String.Format(WoodConnections.Resources.DataBaseLayouts.ErrorPlateThick, element.PM_NAME));

			flag &= thicknessFlag;

			return flag;
		}

		/// <summary>
		/// Requires a non-empty description and every numeric field within its inclusive
		/// DbValuesRanges bounds. A density exactly equal to RokMax passes, while one just above it
		/// fails.
		/// </summary>
		private bool isThickRecordValid(ThicknessProxy element)
		{
			bool flag = true;

			if (String.IsNullOrEmpty(element.PT_DESCRIPTION))
			{
				flag = false;
			}

			if (element.PT_DENSITY < DbValuesRanges.RokMin ||
				element.PT_DENSITY > DbValuesRanges.RokMax)
			{
				flag = false;
			}

			if (element.PT_FC90K < DbValuesRanges.Fc90kMin ||
				element.PT_FC90K > DbValuesRanges.Fc90kMax)
			{
				flag = false;
			}

			if (element.PT_FT0K < DbValuesRanges.FtkMin ||
				element.PT_FT0K > DbValuesRanges.FtkMax)
			{
				flag = false;
			}

			if (element.PT_FVK < DbValuesRanges.FvkMin ||
				element.PT_FVK > DbValuesRanges.FvkMax)
			{
				flag = false;
			}

			if (element.PT_NO_PLIES < DbValuesRanges.PliesCountMin ||
				element.PT_NO_PLIES > DbValuesRanges.PliesCountMax)
			{
				flag = false;
			}

			if (element.PT_S < DbValuesRanges.MinLvls ||
				element.PT_S > DbValuesRanges.MaxLvls)
			{
				flag = false;
			}

			if (element.PT_THICKNESS < DbValuesRanges.BWoodMin ||
				element.PT_THICKNESS > DbValuesRanges.BWoodMax)
			{
				flag = false;
			}

			return flag;
		}

		private void Export_Click(object sender, RoutedEventArgs e)
		{
			BaseConnectionModule.BusinessObjects.FileUtil.Export();
		}

		/// <summary>
		/// Reloads after import so the grids show the imported data.
		/// </summary>
		private void Import_Click(object sender, RoutedEventArgs e)
		{
			BaseConnectionModule.BusinessObjects.FileUtil.Import();
			DbCombo_SelectionChanged(null, null);
		}

		/// <summary>
		/// An editable in-memory copy of a material row; PM_UID stays null until the material is
		/// saved.
		/// </summary>
		public class TimberPlateProxy
		{
			public List<ThicknessProxy> Thickness = new List<ThicknessProxy>();

			public string PM_NAME { get; set; }

			public string PM_CATEGORY { get; set; }

			public long PM_CLASS { get; set; }

			public string PM_UID { get; set; }

			public TimberPlateProxy()
			{
				// New rows default to the text of TimberMaterialEnum's default value and to class
				// 1.
				PM_CATEGORY = default(TimberMaterialEnum).ToString();
				PM_CLASS = 1L;
			}
		}

		/// <summary>
		/// An editable copy of one thickness record; a row added in the grid starts with the
		/// DbValuesRanges defaults.
		/// </summary>
		public class ThicknessProxy
		{
			public string PT_DESCRIPTION { get; set; }

			public long PT_NO_PLIES { get; set; }

			public double PT_DENSITY { get; set; }

			public double PT_FC90K { get; set; }

			public double PT_FT0K { get; set; }

			public double PT_FVK { get; set; }

			public double PT_THICKNESS { get; set; }

			public double PT_S { get; set; }

			public string PT_UID { get; set; }

			public ThicknessProxy()
			{
				PT_NO_PLIES = DbValuesRanges.PliesCountDef;
				PT_DENSITY = DbValuesRanges.RokDef;
				PT_FC90K = DbValuesRanges.Fc90kDef;
				PT_FT0K = DbValuesRanges.FtkDef;
				PT_FVK = DbValuesRanges.FvkDef;
				PT_THICKNESS = DbValuesRanges.BDef;
				PT_S = DbValuesRanges.LvlsDef;
			}

			/// <summary>
			/// PT_UID is copied as well, so saving an edited clone updates the same stored
			/// thickness rather than inserting a new one.
			/// </summary>
			public ThicknessProxy Clone()
			{
				ThicknessProxy copy = new ThicknessProxy();
				copy.PT_DESCRIPTION = PT_DESCRIPTION;
				copy.PT_NO_PLIES = PT_NO_PLIES;
				copy.PT_DENSITY = PT_DENSITY;
				copy.PT_FC90K = PT_FC90K;
				copy.PT_FT0K = PT_FT0K;
				copy.PT_FVK = PT_FVK;
				copy.PT_THICKNESS = PT_THICKNESS;
				copy.PT_S = PT_S;
				copy.PT_UID = PT_UID;
				return copy;
			}
		}
	}
}
