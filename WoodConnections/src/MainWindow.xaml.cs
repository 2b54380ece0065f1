/*
 * Starts the application and drives its main window. The constructor applies the saved UI
 * language, shows a splash screen and leaves the rest to the Loaded event. OnStartUp then checks
 * the licence, initializes the database module, reads the saved norm, units and catalogues into
 * the shared settings resource and creates the pages, reporting progress as it goes. Open
 * connections live in a list, with an index naming the current one. A dashboard choice finds or
 * appends the connection, makes it current and loads its menu groups; its later menu events return
 * through sideMenu1_SelectedMenuItem, which swaps the page shown in MainControler. The settings,
 * database and dashboard pages work on the same settings instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.Enums;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Logger;
using CommunicationComponents;
using NorvaRo.Licensing;
using NorvaRo.Licensing.Interface;
using NorvaRo.Licensing.ProdValues;
using WoodConnections.BusinessObjects;
using WoodConnections.Controls;
using WoodConnections.Resources;
using WoodConnections.Splash;
using WoodConnectionsUtils;
using AppSettings = WoodConnections.Properties.Settings;
using CommonImagesSources = BaseConnectionModule.Resources.CommonImagesSources;
using CommonStrings = BaseConnectionModule.Resources.CommonStrings;
using ConnectionSettings = BaseConnectionModule.BusinessObjects.Settings;
using UnitNames = BaseConnectionModule.Resources.UnitNames;

namespace WoodConnections
{
    /// <summary>
    /// The main window: the start of the program, the side menu of the current connection and the
    /// page it shows.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Version parts and scales of the licence compare code; the start accepts the code of the
        /// first scale only.
        /// </summary>
        private const int LicenceDots = 2;
        /// <summary>
        /// Copied into a new list on each licence check; the same values feed both the protection
        /// call and the compare code.
        /// </summary>
        private static readonly int[] LicenceScales = { 3, 5, 7, 11, 13 };

        /// <summary>
        /// The connections opened in this session.
        /// </summary>
        private readonly List<BaseConnection> openConnections = new List<BaseConnection>();

        /// <summary>
        /// Index of the current connection in that list (-1: none).
        /// </summary>
        private int currentConnectionIndex = -1;

        /// <summary>
        /// The file the current connection was opened from or saved to.
        /// </summary>
        private string currentFilePath;

        /// <summary>
        /// Pages created once by InitializeLayouts and swapped in and out of MainControler; they
        /// stay null until start-up reaches that step.
        /// </summary>
        private NewMainDashboard dashboard;
        private DatabaseLayout databaseLayout;
        private Controls.SettingsLayout settingsLayout;
        private ReportLayout reportLayout;
        private readonly Logger sessionLog = new Logger();

        /// <summary>
        /// The settings of the connections (resource "Configurations").
        /// </summary>
        private ConnectionSettings settings;

        /// <summary>
        /// Shown from the constructor and closed in OnStartUp: at once when the licence check
        /// fails, after a short delay otherwise.
        /// </summary>
        private Splash.SplashScreen splash;

        public MainWindow()
        {
            // Hooked before InitializeComponent, so any assembly loaded while the XAML is set up
            // can be resolved through the handler.
            AppDomain.CurrentDomain.AssemblyResolve += OnResolveAssembly;
            ProcessHelper.SetInstance();
            InitializeComponent();
            // Read only after InitializeComponent has loaded the window's resources; FindResource
            // throws if the key is not found.
            settings = (ConnectionSettings)FindResource("Configurations");

            AppSettings appSettings = AppSettings.Default;
            // A saved language sets the UI culture. With none, the system culture's two-letter
            // code is stored (for example "de" for de-DE) and is used for notes as well. These
            // values are persisted by the Save call in OnStartUp.
            if (appSettings.Language != string.Empty)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(appSettings.Language);
            }
            else
            {
                appSettings.Language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                appSettings.NoteLanguage = appSettings.Language;
            }

            splash = new Splash.SplashScreen();
            splash.Show(false, true);
            // The remaining start-up waits until the window has loaded, so the splash appears
            // first.
            Loaded += OnStartUp;
        }

        /// <summary>
        /// The connection whose pages the side menu shows, or null.
        /// </summary>
        public BaseConnection CurrentSelectedConnection
        {
            get
            {
                // The index is checked against the list, so -1 or an out-of-range index gives
                // null; with an empty list, index 0 also returns null.
                int index = currentConnectionIndex;
                return index >= 0 && index < openConnections.Count ? openConnections[index] : null;
            }
        }

        /// <summary>
        /// The start: licence, database, settings, layouts, then the default connection.
        /// </summary>
        private void OnStartUp(object sender, RoutedEventArgs e)
        {
            // Unsubscribing makes the start-up run only once, even if Loaded is raised again.
            Loaded -= OnStartUp;
            // On a failed check the splash closes at once and the application shuts down before
            // anything else is initialized.
            if (!CheckLicence())
            {
                splash.Close(TimeSpan.Zero);
                Application.Current.Shutdown();
                return;
            }

            Icon = CommonImagesSources.ApplicationIcon;
            AppSettings.Default.AppLanguageChanged = false;
            // Saving here also persists any language chosen in the constructor.
            AppSettings.Default.Save();
            FileUtil.ClearTemporaryReportsFolder();

            int progress = 0;
            ShowProgress(progress);
            // A database start error is shown to the user, but start-up goes on with the remaining
            // steps.
            try
            {
                DataBaseStart.InitBusinessModule();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            progress = 30;
            ShowProgress(progress);
            LoadSettings();
            // Every later change of unit settings passes the whole settings object to
            // ApplyOptions.
            settings.OnUnitsSettingsChanged += (source, args) => ApplyOptions(settings);
            // progress enters at 30 and CommandStart may advance it while the dashboard loads; 100
            // is reported afterwards, whatever value it reached.
            InitializeLayouts(ref progress);
            Logger.OnLogChanged += (source, args) => UpdateLogger();
            ShowProgress(100);

            // 5,000,000 ticks of 100 ns each make half a second.
            splash.Close(TimeSpan.FromTicks(5000000));
            // Opens on the dashboard by sending the side-menu handler a ConnectionTypes selection,
            // the same path a menu click takes.
            if (dashboard != null)
            {
                dashboard.SelectDefaultItem();
                sideMenu1_SelectedMenuItem(this, new SelectedMenuItemEventArgs(SelectionTypes.ConnectionTypes));
            }
        }

        /// <summary>
        /// The licence check of the program (14: NorvaRo); its objects stay in the application
        /// properties for the clock code window.
        /// </summary>
        private static bool CheckLicence()
        {
            AssemblyName program = Assembly.GetEntryAssembly().GetName();
            string version = program.Version.ToString();
            List<int> scales = new List<int>(LicenceScales);
            CProtG protection = null;
            ProtStructVProd product = new ProtStructVProd();

            // The protection and product objects are passed by ref and filled by the call. The
            // returned code must equal the one computed from the same scales, version and part
            // count.
            int code = ProtectionExecute.ProtectionFailed(ref protection, ref product, CommonStrings.ApplicationName, program.Name, program.Name,
                version, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName, LicenceDots, scales);
            // Both keys receive the same protection object, so other windows can read it from the
            // application properties.
            Application.Current.Properties["protectionKeyA"] = protection;
            Application.Current.Properties["protectionKeyB"] = protection;
            return code == ProtectionExecute.CalcCompareCode(scales, version, 0, LicenceDots);
        }

        private static void ShowProgress(int progress)
        {
            // Progress is sent as text formatted from the Strings.Progress resource, not as a
            // number.
            MessageListener.Instance.ReceiveMessage(string.Format(Strings.Progress, progress));
        }

        /// <summary>
        /// Reads the saved norm, units and catalogues into the settings of the connections.
        /// </summary>
        private void LoadSettings()
        {
            // Enum.Parse throws on an empty or unknown saved norm; nothing here or in OnStartUp
            // catches it.
            settings.SelectedNorm = (Norm)Enum.Parse(typeof(Norm), AppSettings.Default.CurrentNorm);
            // SavedUnit yields null for a unit with no usable saved value, and ?? keeps the unit
            // the resource already holds.
            settings.ElementSectionUnit = SavedUnit(UnitNames.ElementSectionUnit) ?? settings.ElementSectionUnit;
            settings.ElementSectionAreaUnit = SavedUnit(UnitNames.ElementSectionAreaUnit) ?? settings.ElementSectionAreaUnit;
            settings.ConnectorDimensionUnit = SavedUnit(UnitNames.ConnectorDimensionUnit) ?? settings.ConnectorDimensionUnit;
            settings.ForceUnit = SavedUnit(UnitNames.ForceUnit) ?? settings.ForceUnit;
            settings.TorqueUnit = SavedUnit(UnitNames.TorqueUnit) ?? settings.TorqueUnit;
            settings.StressUnit = SavedUnit(UnitNames.StressUnit) ?? settings.StressUnit;
            settings.AngleUnit = SavedUnit(UnitNames.AngleUnit) ?? settings.AngleUnit;
            settings.BookmarkLengthUnit = SavedUnit(UnitNames.BookmarkLengthUnit) ?? settings.BookmarkLengthUnit;
            settings.WoodDensityUnit = SavedUnit(UnitNames.WoodDensityUnit) ?? settings.WoodDensityUnit;
            // Rebuilt once, after all nine units have been assigned.
            settings.RegenerateDictionary();

            settings.WoodProfileDb = AppSettings.Default.WoodProfileDB;
            settings.WoodMaterialDb = AppSettings.Default.WoodMaterialDB;
            settings.BoltsDb = AppSettings.Default.BoltsDB;
            settings.TimberPlateMaterialDb = AppSettings.Default.TimberPlateMaterialDB;
            settings.SteelMaterialDb = AppSettings.Default.SteelMaterialDB;
            // Each provider's combo box, found by its enum member name, is set to the id derived
            // from the stored catalogue.
            SelectComboBox(Providers.WoodProfiles.ToString(), GetId(settings.WoodProfileDb));
            SelectComboBox(Providers.WoodMaterialsProvider.ToString(), GetId(settings.WoodMaterialDb));
            SelectComboBox(Providers.BoltsProvider.ToString(), GetId(settings.BoltsDb));
            SelectComboBox(Providers.TimberPlateMaterialsProvider.ToString(), GetId(settings.TimberPlateMaterialDb));
            SelectComboBox(Providers.SteelMaterialsProvider.ToString(), GetId(settings.SteelMaterialDb));

            // Marks the saved application language and the saved note language in their menu
            // groups.
            UpdateMenuItemChecks(AppSettings.Default.Language, AppLanguagesGroup.Items);
            UpdateMenuItemChecks(AppSettings.Default.NoteLanguage, NoteLanguagesGroup.Items);
        }

        private XElement SavedUnit(string name)
        {
            // LoadOptions reads the stored text for the unit name, and UnitsHelper turns it into
            // the unit element, or null.
            return UnitsHelper.GetUnit(LoadOptions(name));
        }

        /// <summary>
        /// Creates the pages: settings, dashboard (the catalogue of the norm), database, report.
        /// </summary>
        private void InitializeLayouts(ref int progress)
        {
            settingsLayout = new Controls.SettingsLayout();
            // The DataContext is the shared settings, so edits on this page change the same object
            // the other pages use.
            settingsLayout.DataContext = settings;

            dashboard = new NewMainDashboard();
            // The norm list holds every Norm value, with the saved norm preselected.
            dashboard.CMBNormName.ItemsSource = Enum.GetValues(typeof(Norm));
            dashboard.CMBNormName.SelectedItem = settings.SelectedNorm;
            // The handlers are attached before Initialize, so any event raised during
            // initialization reaches them.
            dashboard.OnSelectionChanged += OnDashboardItemSelected;
            dashboard.OnNormChanged += OnDashboardNormChanged;
            // progress is passed by ref, so loading the catalogue can advance the start-up
            // progress.
            dashboard.Initialize(new CommandStart(settings.SelectedNorm, ref progress));

            databaseLayout = new DatabaseLayout();
            databaseLayout.SetConfigurationContext(settings);

            reportLayout = new ReportLayout();
        }

        private void OnDashboardNormChanged(object sender, Norm norm)
        {
            // Stored first so the shared settings carry the new norm; the dashboard is then
            // reloaded with a local progress counter that is discarded.
            settings.SelectedNorm = norm;
            int progress = 0;
            dashboard.Initialize(new CommandStart(norm, ref progress));
        }

        /// <summary>
        /// Makes the connection chosen on the dashboard the current one and loads its side menu.
        /// </summary>
        private void OnDashboardItemSelected(object sender, SelectedDashboardItemEventArgs e)
        {
            BaseConnection connection = e.SelectedConnection;
            // A null choice returns before the wait cursor is set, leaving the state and the
            // cursor unchanged.
            if (connection == null)
            {
                return;
            }

            try
            {
                Cursor = Cursors.Wait;
                // Finds an open connection or appends it; for example, with three open connections
                // a new one gets index 3.
                int index = openConnections.IndexOf(connection);
                if (index < 0)
                {
                    openConnections.Add(connection);
                    index = openConnections.Count - 1;
                }
                currentConnectionIndex = index;

                // Unsubscribing first keeps one handler when a connection is chosen again.
                connection.OnMenuItemSelected -= sideMenu1_SelectedMenuItem;
                connection.OnMenuItemSelected += sideMenu1_SelectedMenuItem;
                // The menu items are built before their groups are inserted, in this order, into
                // the cleared side menu.
                connection.InitializeMenuItems();
                sideMenu1.ClearMenu();
                sideMenu1.InsertMenuGroup(connection.StartGroup);
                sideMenu1.InsertMenuGroup(connection.ConnectionParametersGroup);
                sideMenu1.InsertMenuGroup(connection.ResultsGroup);
                sideMenu1.InsertMenuGroup(connection.SettingsGroup);
            }
            finally
            {
                // Resets to Arrow rather than to the previous cursor.
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Shows the page chosen in the side menu.
        /// </summary>
        private void sideMenu1_SelectedMenuItem(object sender, SelectedMenuItemEventArgs e)
        {
            Cursor previousCursor = Cursor;
            // Read once. The connection cases below need it to be non-null, since
            // CurrentSelectedConnection returns null when no connection is current.
            BaseConnection connection = CurrentSelectedConnection;
            ISelectable selected = null;
            MainControler.Children.Clear();

            switch (e.CurrentSelection)
            {
                case SelectionTypes.Settings:
                    MainControler.Children.Add(settingsLayout);
                    settingsLayout.FillCombos();
                    break;
                case SelectionTypes.DataBase:
                    MainControler.Children.Add(databaseLayout);
                    databaseLayout.Refresh();
                    break;
                case SelectionTypes.ConnectionTypes:
                    MainControler.Children.Add(dashboard);
                    break;
                case SelectionTypes.Elements:
                    MainControler.Children.Add(connection.ElementsControl);
                    selected = connection.ElementsControl as ISelectable;
                    break;
                case SelectionTypes.Forces:
                    MainControler.Children.Add(connection.ForcesControl);
                    selected = connection.ForcesControl as ISelectable;
                    break;
                case SelectionTypes.Connectors:
                    MainControler.Children.Add(connection.ConnectorsControl);
                    selected = connection.ConnectorsControl as ISelectable;
                    break;
                case SelectionTypes.Verification:
                    // Recalculated before the verification or the note is shown, so both use the
                    // current data.
                    connection.Data.Recalculate();
                    MainControler.Children.Add(connection.VerificationControl);
                    selected = connection.VerificationControl as ISelectable;
                    break;
                case SelectionTypes.Memo:
                    connection.Data.Recalculate();
                    string language = AppSettings.Default.NoteLanguage;
                    // An empty note language falls back to Strings.DefaultLanguage; any other
                    // value is used as it is.
                    if (language == string.Empty)
                    {
                        language = Strings.DefaultLanguage;
                    }
                    // The report is set and its first tab selected before the layout is added.
                    reportLayout.SetReport(connection, language, false);
                    reportLayout.SelectReportLayoutTab(0);
                    MainControler.Children.Add(reportLayout);
                    break;
            }

            if (selected != null)
            {
                // Only the connection pages reach this call; the shared layouts leave selected
                // null.
                selected.Selected();
            }
            // Restores the cursor read on entry.
            Cursor = previousCursor;
        }

        private void OnExitClicked(object sender, RoutedEventArgs e)
        {
            // Options are applied from the shared settings before the window closes.
            ApplyOptions(settings);
            Close();
        }

        private void BrowsePlatform_Click(object sender, RoutedEventArgs e)
        {
            Platform.PlatformEntry.BrowsePlatform();
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            HelpHelper.ShowHelp();
        }

        private void Contact_Click(object sender, RoutedEventArgs e)
        {
            ContactHelper.ShowContactControl(GetParentWindow(), CommonComponents.Configuration.Settings.Instance());
        }

        private void License_Click(object sender, RoutedEventArgs e)
        {
            CommonComponents.License.LicenseHelper.ShowLicenseModeDialog(Strings.MenuLicense, GetParentWindow());
        }
    }
}
