/*
 * Routes the main window's navigation. A side-menu or dashboard selection clears MainControler and
 * puts at most one page into it, taken either from the window's shared layouts or from the
 * containers of the current connection. Choosing a connection on the dashboard makes it current,
 * rebuilds the side menu from its groups and runs its calculation. That connection's later menu
 * events come back through ProcessSideMenuOnMenuItemSelected. Start-up helpers fill
 * KIPAFBPHMNOKFIKOLIFPCIDGGDFENNKFDKBN with one NormGroup per norm under a UI culture picked by
 * index, create the layouts, and copy the saved norm, units and database names into a Settings
 * object.
 */
namespace WoodConnections
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Xml.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using BIMCommonUtils.Converters.Units;
    using Controls;
    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.CommonControls;
    using BaseConnectionModule.Enums;
    using BusinessObjects;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Method defining the event handler for MenuItem selecting in sideMenu.
        /// </summary>
        /// <param name="e">Information related to the event.</param>
        private void ProcessSideMenuOnMenuItemSelected(SelectedMenuItemEventArgs e)
        {
            // Clearing first leaves MainControler empty when the selection type matches none of
            // the cases below.
            this.MainControler.Children.Clear();
            Cursor previousCursor = this.Cursor;
            // Stays null for the shared layouts, so only the connection's own containers get
            // Select called after they are shown.
            ISelectable selectedConnection = null;

            switch (e.SelectionType)
            {
                case SelectionTypes.Settings:
                    {
                        this.MainControler.Children.Add(this.settingsLayout);
                        this.settingsLayout.RefreshSettings();
                        break;
                    }

                case SelectionTypes.Database:
                    {
                        this.MainControler.Children.Add(this.databaseLayout);
                        this.databaseLayout.RefreshDatabases();
                        break;
                    }

                // Shows the same database layout as the Database case but without
                // RefreshDatabases, so it keeps whatever list was loaded last.
                case SelectionTypes.Libraries:
                    {
                        this.MainControler.Children.Add(this.databaseLayout);
                        break;
                    }

                case SelectionTypes.Home:
                    this.MainControler.Children.Add(this.dashboard);
                    break;

                // This case and the following connection cases dereference
                // CurrentSelectedConnection, so they need a current connection; with none the
                // property returns null and the member access throws.
                case SelectionTypes.LoadParameters:
                    {
                        this.MainControler.Children.Add(this.CurrentSelectedConnection.LoadParametersContainer);
                        // The as cast yields null when the container does not implement
                        // ISelectable, which skips the Select call below.
                        selectedConnection = this.CurrentSelectedConnection.LoadParametersContainer as ISelectable;
                        break;
                    }

                case SelectionTypes.ConnectionParameters:
                    {
                        this.MainControler.Children.Add(this.CurrentSelectedConnection.ConnectionParametersContainer);
                        selectedConnection = this.CurrentSelectedConnection.ConnectionParametersContainer as ISelectable;
                        break;
                    }

                case SelectionTypes.FastenerParameters:
                    {
                        this.MainControler.Children.Add(this.CurrentSelectedConnection.FastenerParametersContainer);
                        selectedConnection = this.CurrentSelectedConnection.FastenerParametersContainer as ISelectable;
                        break;
                    }

                case SelectionTypes.ReturnToCurrentConnection:
                    {
                        // Calculation runs before the view is added, so the view shows results for
                        // the parameters as they stand now.
                        this.CurrentSelectedConnection.ConnectionCalculation.Calculate();
                        selectedConnection = this.CurrentSelectedConnection.ConnectionViewContainer as ISelectable;
                        this.MainControler.Children.Add(this.CurrentSelectedConnection.ConnectionViewContainer);
                        break;
                    }

                case SelectionTypes.PrintCalculationNote:
                    {
                        // The note is built from fresh results, so calculation runs before the
                        // report is loaded.
                        this.CurrentSelectedConnection.ConnectionCalculation.Calculate();
                        string noteLanguage = WoodConnections.Properties.Settings.Default.NoteLanguage;
                        // Either the value "CurrentLanguage" or an empty setting falls back to the
                        // resource string. For example, a saved "CurrentLanguage" is replaced by
                        // Resources.CurrentLanguage, while any other saved value passes through
                        // unchanged.
                        if (WoodConnections.Properties.Settings.Default.NoteLanguage == "CurrentLanguage" ||
                            WoodConnections.Properties.Settings.Default.NoteLanguage == string.Empty)
                        {
                            noteLanguage = WoodConnections.Properties.Resources.CurrentLanguage;
                        }

                        // Loads the report for the current connection in the chosen language, then
                        // turns to its first page before the layout is put on screen.
                        this.reportLayout.LoadBookmarkWithCurrentConnection(
                            this.CurrentSelectedConnection, noteLanguage, false);
                        this.reportLayout.ShowPage(0);

                        this.MainControler.Children.Add(this.reportLayout);
                        break;
                    }
            }

            // Runs after the page has been added to MainControler, so selection acts on a control
            // that is already in the window.
            if (selectedConnection != null)
            {
                selectedConnection.Select();
            }

            // Puts back the cursor read on entry; no other cursor is set in this method.
            this.Cursor = previousCursor;
        }

        /// <summary>
        /// Event handler for MenuItemSelected in current selected connection.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Information related to the event.</param>
        private void OnCurrentConnectionMenuItemSelected(object sender, SelectedMenuItemEventArgs e)
        {
            // Forwards the connection's own menu events to the same page switch the side menu
            // uses.
            this.ProcessSideMenuOnMenuItemSelected(e);
        }

        /// <summary>
        /// Load cnnection Menu.
        /// </summary>
        /// <param name="e">The connection whose menu groups are loaded.</param>
        private void ProcessCurrentSelectedConnectionAdded(BaseConnection e)
        {
            // Clearing first drops the groups of any previously current connection; the four
            // groups of the new one are then loaded in this order.
            this.sideMenu1.ClearGroups();
            this.sideMenu1.LoadGroup(e.ConnectionMenuGroup);
            this.sideMenu1.LoadGroup(e.ConnectionParametersGroup);
            this.sideMenu1.LoadGroup(e.LoadParametersGroup);
            this.sideMenu1.LoadGroup(e.CalculationNoteGroup);
        }

        /// <summary>
        /// Saves the user settings and closes the window.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Information related to the event.</param>
        private void OnExitClicked(object sender, RoutedEventArgs e)
        {
            this.SaveSettings(this.ApplicationSettings);
            this.Close();
        }

        /// <summary>
        /// Adds the norm groups for the given language.
        /// </summary>
        /// <param name="languageIndex">The language index.</param>
        /// <returns>The language index after the groups were added.</returns>
        private int AddNormGroups(int languageIndex)
        {
            // languageIndex is passed by ref, so each NormGroup constructor can move it. The UI
            // culture is set from the index before each group, so each group is built under its
            // own culture. For example, starting at 0, the Swedish group is built under
            // SupportedCultures[0] and the Eurocode group under whatever index the first
            // constructor leaves. The index must stay valid for SupportedCultures.
            Thread.CurrentThread.CurrentUICulture = LanguagesHelper.SupportedCultures[languageIndex];
            this.KIPAFBPHMNOKFIKOLIFPCIDGGDFENNKFDKBN.Add(new NormGroup(Norm.Swedish, ref languageIndex));
            Thread.CurrentThread.CurrentUICulture = LanguagesHelper.SupportedCultures[languageIndex];
            this.KIPAFBPHMNOKFIKOLIFPCIDGGDFENNKFDKBN.Add(new NormGroup(Norm.Eurocode, ref languageIndex));
            // Returns the index as left by the second constructor, so the caller can continue from
            // it.
            return languageIndex;
        }

        /// <summary>
        /// Update logo in menu bar.
        /// </summary>
        private void ShowLogo()
        {
            // Looks the logo up by name on the application's main window, which need not be this
            // instance; the as cast yields null when no element has that name or it is not a Menu.
            Menu logoMenu = Application.Current.MainWindow.FindName("img_Logo") as Menu;
            logoMenu.ToolTip = "Logo";
        }

        /// <summary>
        /// Creates the layouts shown in the main window.
        /// </summary>
        private void InitializeLayouts()
        {
            this.settingsLayout = new SettingsLayout();

            this.dashboard = new NewMainDashboard();
            // The handlers are attached and the dashboard assigned before the norm call below,
            // because OnDashboardNormChanged works on this.dashboard.
            this.dashboard.DashboardItemSelected += this.OnDashboardItemSelected;
            this.dashboard.NormChanged += this.OnDashboardNormChanged;

            // A fresh Settings supplies the default norm, so the dashboard starts on that norm
            // rather than on the one in ApplicationSettings. The norm list must already hold a
            // group for it.
            Settings newSettings = new Settings();
            this.OnDashboardNormChanged(null, newSettings.Norm);

            this.databaseLayout = new DatabaseLayout();
            // The database layout reads ApplicationSettings, so those settings must be filled
            // before this call.
            this.databaseLayout.LoadSettings(this.ApplicationSettings);

            this.reportLayout = new ReportLayout();
            this.ShowLogo();
        }

        /// <summary>
        /// Event handler for NormChanged in dashboard.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="norm">The selected norm.</param>
        private void OnDashboardNormChanged(object sender, Norm norm)
        {
            // Picks the first NormGroup whose Norm equals the chosen one. First throws
            // InvalidOperationException when KIPAFBPHMNOKFIKOLIFPCIDGGDFENNKFDKBN holds no such
            // group, so AddNormGroups must have added a group for every norm that can be chosen.
            this.dashboard.UpdateCodeCheckUserControlWithNormGroup(
                this.KIPAFBPHMNOKFIKOLIFPCIDGGDFENNKFDKBN.Where(normGroup => normGroup.Norm == norm).First());
            this.dashboard.Refresh();
        }

        /// <summary>
        /// Event handler for DashboardItemSelected in dashboard.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Information related to the event.</param>
        private void OnDashboardItemSelected(object sender, SelectedDashboardItemEventArgs e)
        {
            try
            {
                try
                {
                    this.Cursor = Cursors.Wait;
                    // A null selection leaves the open list, the current index and the side menu
                    // unchanged.
                    if (e.SelectedConnection != null)
                    {
                        // An already open connection is reused at its position; a new one is
                        // appended and gets index Count - 1. For example, with two open
                        // connections a new one gets index 2.
                        if (this.openConnections.Contains(e.SelectedConnection))
                        {
                            this.currentConnectionIndex =
                                this.openConnections.IndexOf(e.SelectedConnection);
                        }
                        else
                        {
                            this.openConnections.Add(e.SelectedConnection);
                            this.currentConnectionIndex = this.openConnections.Count - 1;
                        }

                        // Removing the handler first keeps a single subscription when the same
                        // connection is chosen again; removing a handler that is not attached does
                        // nothing.
                        this.CurrentSelectedConnection.MenuItemSelected -= this.OnCurrentConnectionMenuItemSelected;
                        this.CurrentSelectedConnection.MenuItemSelected += this.OnCurrentConnectionMenuItemSelected;
                        // Refresh, menu rebuild and calculation run in this order on the
                        // connection that CurrentSelectedConnection now returns.
                        this.CurrentSelectedConnection.RefreshConnection();
                        this.ProcessCurrentSelectedConnectionAdded(this.CurrentSelectedConnection);
                        this.CurrentSelectedConnection.ConnectionCalculation.Calculate();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            finally
            {
                // Resets to Arrow rather than to the cursor from before the call, whether or not
                // an exception was raised.
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Load Settings.
        /// </summary>
        /// <param name="settings">The settings to fill.</param>
        private void LoadSettings(Settings settings)
        {
            try
            {
                // An unknown or empty saved norm makes Enum.Parse throw; the exception is
                // swallowed and settings.Norm keeps its previous value.
                settings.Norm = (Norm)Enum.Parse(typeof(Norm), WoodConnections.Properties.Settings.Default.Norm);
            }
            catch (Exception)
            {
            }

            // Each saved unit is looked up by its setting name. A null result keeps the unit
            // already in settings, so an unknown or unsaved unit leaves the default in place.
            XElement unit = UnitsHelper.GetUnit(this.GetUnitSetting("ForceUnit"));
            settings.ForceUnit = unit ?? settings.ForceUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("LengthUnit"));
            settings.LengthUnit = unit ?? settings.LengthUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("StressUnit"));
            settings.StressUnit = unit ?? settings.StressUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("StrengthUnit"));
            settings.StrengthUnit = unit ?? settings.StrengthUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("MomentUnit"));
            settings.MomentUnit = unit ?? settings.MomentUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("BookmarkForceUnit"));
            settings.BookmarkForceUnit = unit ?? settings.BookmarkForceUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("AngleUnit"));
            settings.AngleUnit = unit ?? settings.AngleUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("BookmarkLengthUnit"));
            settings.BookmarkLengthUnit = unit ?? settings.BookmarkLengthUnit;
            unit = UnitsHelper.GetUnit(this.GetUnitSetting("WoodDensityUnit"));
            settings.WoodDensityUnit = unit ?? settings.WoodDensityUnit;
            // Runs once, after all nine units have been assigned.
            settings.UpdateUnits();

            settings.WoodProfileDb = WoodConnections.Properties.Settings.Default.WoodProfileDB;
            settings.WoodMaterialDb = WoodConnections.Properties.Settings.Default.WoodMaterialDB;
            settings.BoltsDb = WoodConnections.Properties.Settings.Default.BoltsDB;
            settings.TimberPlateMaterialDb = WoodConnections.Properties.Settings.Default.TimberPlateMaterialDB;
            settings.SteelMaterialDb = WoodConnections.Properties.Settings.Default.SteelMaterialDB;

            // Each provider is identified by its enum member name and pointed at the database name
            // derived from the stored catalogue value.
            this.SetProviderDatabase(Providers.WoodProfiles.ToString(), this.GetDatabaseName(settings.WoodProfileDb));
            this.SetProviderDatabase(Providers.WoodMaterialsProvider.ToString(), this.GetDatabaseName(settings.WoodMaterialDb));
            this.SetProviderDatabase(Providers.BoltsProvider.ToString(), this.GetDatabaseName(settings.BoltsDb));
            this.SetProviderDatabase(Providers.TimberPlateMaterialsProvider.ToString(), this.GetDatabaseName(settings.TimberPlateMaterialDb));
            this.SetProviderDatabase(Providers.SteelMaterialsProvider.ToString(), this.GetDatabaseName(settings.SteelMaterialDb));

            // Marks the saved application language and the saved note language in their menu
            // groups.
            this.CheckLanguageMenuItem(WoodConnections.Properties.Settings.Default.AppLanguage, this.AppLanguagesGroup.Items);
            this.CheckLanguageMenuItem(WoodConnections.Properties.Settings.Default.NoteLanguage, this.NoteLanguagesGroup.Items);
        }
    }
}
