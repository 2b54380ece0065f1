/*
 * Keeps the window's options and files in step with the application settings. LoadOptions reads an
 * XML option block from a named setting. ApplyOptions writes a Settings object back, turning each
 * nullable database id into an int with -1 for none, and then saves. DataBaseStart copies the
 * bundled database into the user data folder when the user copy is absent or its version differs,
 * then stores the default database ids for the current language. The menu handlers open a
 * connection from a binary file, add it to the open list, select it and show its path in the
 * title, and save the selected connection back to the current path.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using static BaseConnectionModule.BusinessObjects.FileUtil;
using BaseConnectionModule.DB;
using DBUpdater;
using BaseConnectionModule.Enums;
using WoodConnections.BusinessObjects;
using WoodConnections.Resources;
using CommonStrings = BaseConnectionModule.Resources.CommonStrings;
using Controls = WoodConnections.Controls;

namespace WoodConnections
{
	public partial class MainWindow
	{
		#region Data-bound methods

		/// <summary>
		/// Writes the id into the first method parameter of the ObjectDataProvider found under the
		/// resource key. A provider with no parameters is left unchanged.
		/// </summary>
		private void SelectComboBox(string resourceKey, int id)
		{
			var provider = TryFindResource(resourceKey) as ObjectDataProvider;
			if (provider.MethodParameters.Count > 0)
				provider.MethodParameters[0] = id;
		}

		/// <summary>
		/// Checks the menu item whose header equals the element. When none matches, the item headed
		/// with the default language is checked instead; if neither exists, nothing changes. Items
		/// that are already checked are not cleared here.
		/// </summary>
		private void SelectMenuItem(string element, ItemCollection collection)
		{
			var found = false;
			foreach (MenuItem childItem in collection)
			{
				if (Equals(childItem.Header, element))
				{
					childItem.IsChecked = true;
					found = true;
					break;
				}
			}
			if (found)
				return;
			foreach (MenuItem childItem in collection)
			{
				if (Equals(childItem.Header, Strings.DefaultLanguage))
				{
					childItem.IsChecked = true;
					break;
				}
			}
		}

		#endregion

		/// <summary>
		/// A missing database id becomes -1, so null gives -1 and 7 gives 7.
		/// </summary>
		private int GetId(long? dbId)
		{
			return dbId.HasValue ? (int)dbId.Value : -1;
		}

		/// <summary>
		/// Returns null when the named setting holds an empty string or is not defined.
		/// </summary>
		XElement LoadOptions(string which)
		{
			XElement document = null;
			try
			{
				var xml = Properties.Settings.Default[which].ToString();
				if (!xml.Equals(string.Empty))
					document = XElement.Parse(xml);
			}
			catch (System.Configuration.SettingsPropertyNotFoundException)
			{
			}
			catch (System.Windows.Markup.XamlParseException)
			{
			}
			return document;
		}

		private void ApplyOptions(Settings settings)
		{
			// Each dictionary entry is stored as text. Keys with no matching setting are skipped,
			// so one unknown key does not stop the rest.
			foreach (var elem in settings.Dictionary.Keys)
			{
				try
				{
					Properties.Settings.Default[elem] = settings.Dictionary[elem].ToString();
				}
				catch (System.Configuration.SettingsPropertyNotFoundException)
				{
				}
			}
			// These assignments run after the loop, so they win over dictionary entries with the
			// same names. Save then persists everything at once.
			Properties.Settings.Default.CurrentNorm = settings.SelectedNorm.ToString();
			Properties.Settings.Default.BoltsDB = GetId(settings.BoltsDb);
			Properties.Settings.Default.WoodMaterialDB = GetId(settings.WoodMaterialDb);
			Properties.Settings.Default.WoodProfileDB = GetId(settings.WoodProfileDb);
			Properties.Settings.Default.TimberPlateMaterialDB = GetId(settings.TimberPlateMaterialDb);
			Properties.Settings.Default.SteelMaterialDB = GetId(settings.SteelMaterialDb);
			Properties.Settings.Default.Save();
		}

	}

	/// <summary>
	///     The database set-up of the start (it uses no WPF type).
	/// </summary>
	internal static class DataBaseStart
	{
		/// <summary>
		///     Copies the bundled database into the user data folder when it is missing or outdated
		///     and initializes the default database entries.
		/// </summary>
		internal static void InitBusinessModule()
		{
			var userDatabase = System.IO.Path.Combine(Constants.UserDataFolder, Constants.UserDatabaseFileName);
			var copyDatabase = !System.IO.File.Exists(userDatabase);
			var sourceName = Constants.DefaultDatabaseFileName;
			// The bundled database is looked up in the folder of this assembly's first loaded
			// module.
			var sourceDatabase = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetLoadedModules()[0].FullyQualifiedName), sourceName);
			// A missing user database is always replaced. An existing one is replaced only when
			// Storage reports that the bundled and user files have different versions.
			if (!copyDatabase)
			{
				var di = new Storage();
				if (!di.EqualVersions(sourceDatabase, userDatabase))
					copyDatabase = true;
			}
			if (!copyDatabase)
				return;
			if (!System.IO.Directory.Exists(Constants.UserDataFolder))
				System.IO.Directory.CreateDirectory(Constants.UserDataFolder);
			// Overwrites any older user copy. The default ids are reset only after a copy, so the
			// user's selections survive when the versions match.
			System.IO.File.Copy(sourceDatabase, userDatabase, true);
			InitializeDataBase(Constants.SelectedDatabaseFile);
			Properties.Settings.Default.Save();
		}

		/// <summary>
		///      Initializes the data base.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		private static void InitializeDataBase(string connectionString)
		{
			// Looks up one id per database kind for the saved language, also passing the default
			// language. The results overwrite the current selections.
			var mdbF = new DataBaseStorage();
			var language = Properties.Settings.Default.Language;
			Properties.Settings.Default.WoodProfileDB = mdbF.GetDataBaseId(language, DBTypesEnum.WOOD_PROFILES.ToString(), Strings.DefaultLanguage);
			Properties.Settings.Default.BoltsDB = mdbF.GetDataBaseId(language, DBTypesEnum.BOLTS.ToString(), Strings.DefaultLanguage);
			Properties.Settings.Default.WoodMaterialDB = mdbF.GetDataBaseId(language, DBTypesEnum.WOOD_MATERIALS.ToString(), Strings.DefaultLanguage);
			Properties.Settings.Default.SteelMaterialDB = mdbF.GetDataBaseId(language, DBTypesEnum.STEEL_MATERIALS.ToString(), Strings.DefaultLanguage);
			Properties.Settings.Default.TimberPlateMaterialDB = mdbF.GetDataBaseId(language, DBTypesEnum.TIMBER_PLATES.ToString(), Strings.DefaultLanguage);
		}
	}

	public partial class MainWindow
	{

		/// <summary>
		///     Resolves an assembly from the DLL file named after it.
		/// </summary>
		private System.Reflection.Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
		{
			try
			{
				// The DLL name is the text before the first comma, so "Foo, Version=..." gives
				// Foo.dll, looked up relative to the current directory. A name without a comma, or
				// a load failure, yields null.
				string fileName = args.Name.Substring(0, args.Name.IndexOf(',')) + ".dll";
				if (System.IO.File.Exists(fileName))
					return System.Reflection.Assembly.LoadFrom(fileName);
			}
			catch (System.Exception)
			{
			}
			return null;
		}

		/// <summary>
		///     Shows the path of the given file in the window title.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		private void ShowFileInTitle(string filePath)
		{
			// The title is the application name, followed by a blank line and the full path when a
			// path is given.
			var info = new System.Text.StringBuilder(CommonStrings.ApplicationName);
			if (!string.IsNullOrEmpty(filePath))
			{
				var tempFileInfo = new System.IO.FileInfo(filePath);

				/** tempFileInfo.FullName adding to see file path  **/
				info.Append(" \r\n\r\n").Append(tempFileInfo.FullName);
			}
			Title = info.ToString();
		}

        private void MenuItemOnClick(object sender, RoutedEventArgs e)
		{
			System.IO.FileStream fs = null;
			try
			{
				var fileName = FileUtil.GetImportDestinationFilePath(ContentEnum.ConnectionFile);
				if (!string.IsNullOrEmpty(fileName))
				{
					fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
					var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					// An open connection that compares equal is replaced in place; otherwise the
					// loaded one is appended.
					var newBC = formatter.Deserialize(fs) as BaseConnection;
	                if (openConnections.Contains(newBC))
		                openConnections[openConnections.IndexOf(newBC)] = (newBC);
		            else	                
                        openConnections.Add(newBC);
	                new SelectedDashboardItemEventArgs(newBC);
					// The connection is selected and initialised before the path is recorded. The
					// side menu then moves to the first element of the parameter group, and the
					// element view is raised.
					dashboard.SelectItem(newBC);
					newBC.InitializeData();
					currentFilePath = (fileName);
					ShowFileInTitle(fileName);
					BIMCommonUtils.SideMenu.SideMenu.SelectItem(newBC.ConnectionParametersGroup.GetFirstElement());
					var newSelectedMenuItem = new SelectedMenuItemEventArgs(SelectionTypes.Elements);
					sideMenu1_SelectedMenuItem(sideMenu1, newSelectedMenuItem);
				}
			}
			catch (Exception)
			{
				// Any exception during the load ends in this single message. The stream is still
				// closed in finally.
				MessageBox.Show(Strings.loadError, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			finally
			{
                if (fs != null)
					fs.Close();
			}
		}

		private void SaveMenuItem(object sender, RoutedEventArgs e)
		{
			System.IO.FileStream fs = null;
			var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			// Without a current path, the save-as handler runs instead. Otherwise the file at that
			// path is recreated holding the selected connection.
			if (string.IsNullOrEmpty(currentFilePath))
			{
				SaveFile_Click(null, null);
				return;
			}
			fs = new System.IO.FileStream(currentFilePath, System.IO.FileMode.Create);
			formatter.Serialize(fs, CurrentSelectedConnection);
			fs.Close();
		}
    }
}
