/*
 * Builds the main window's layout in code and supplies a set of static helpers that each take and
 * return plain objects, cast them to the concrete type they expect, and make a single call on
 * settings, threads, cultures, WPF elements, connection objects or the dashboard. Because every
 * parameter is typed as object, a wrong argument type surfaces only at run time as an
 * InvalidCastException thrown inside the helper. The settings helpers all act on the same shared
 * settings instance, so values set through SetLanguage, SetNoteLanguage or SetAppLanguageChanged
 * stay in memory until SaveSettings is called.
 */
namespace WoodConnections
{
    using BaseConnectionModule;
    using BaseConnectionModule.CommonControls;
    using BaseConnectionModule.Enums;
    using BaseConnectionModule.Resources;
    using BIMCommonUtils.Logger;
    using BIMCommonUtils.Resources;
    using BIMCommonUtils.SideMenu;
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.Reflection;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using WoodConnections.BusinessObjects;
    using WoodConnections.Controls;
    using WoodConnections.Splash;
    using AppSettings = WoodConnections.Properties.Settings;
    using ConnectionData = BaseConnectionModule.BusinessObjects.ConnectionData;
    using ConnectionSettings = BaseConnectionModule.BusinessObjects.Settings;
    using FileUtil = BaseConnectionModule.BusinessObjects.FileUtil;
    using Norm = BaseConnectionModule.BusinessObjects.Norm;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Children are added in docking order: the top menu docked to the top first, then the side
        /// menu docked left, and the main panel last with no dock. A DockPanel fills its remaining
        /// space with its last child by default, so adding anything after MainControler would take
        /// that space away from it. The three application-language items share one click handler,
        /// and the three note-language items share another, so those handlers must tell the items
        /// apart by their sender. Assigning Content at the end replaces whatever the window showed
        /// before.
        /// </summary>
        private void InitializeComponent()
        {
            DockPanel layoutRoot = new DockPanel();

            this.TopMenu = new Menu();
            DockPanel.SetDock(this.TopMenu, Dock.Top);
            layoutRoot.Children.Add(this.TopMenu);

            MenuItem firstItem = new MenuItem();
            firstItem.Click += new RoutedEventHandler(NDCOEKHPJCCGIJAJHCANOOKECGIHNCGBLAMD);
            this.TopMenu.Items.Add(firstItem);

            MenuItem secondItem = new MenuItem();
            cb(secondItem, new RoutedEventHandler(EMBGHHJBLJIJALPDMJNCBDLLCMLFKEKKNHGM));
            this.TopMenu.Items.Add(secondItem);

            MenuItem thirdItem = new MenuItem();
            cb(thirdItem, new RoutedEventHandler(LAAINGJHLKENPJDLOBDNFKPDKHIOEMJKBHOJ));
            this.TopMenu.Items.Add(thirdItem);

            MenuItem fourthItem = new MenuItem();
            cb(fourthItem, new RoutedEventHandler(EAHNDGKOEFKKGJOFLMHJNFAGOJHOEHBODPCN));
            this.TopMenu.Items.Add(fourthItem);

            this.LanguagesGroup = new MenuItem();
            this.TopMenu.Items.Add(this.LanguagesGroup);

            this.AppLanguagesGroup = new MenuItem();
            this.LanguagesGroup.Items.Add(this.AppLanguagesGroup);

            this.imgEn = new Image();
            this.cbEglish = new MenuItem();
            this.cbEglish.Icon = this.imgEn;
            cb(this.cbEglish, new RoutedEventHandler(EOBIFFDJLHLIBBALLGJBNMKHKLADPALLDNOA));
            this.AppLanguagesGroup.Items.Add(this.cbEglish);

            this.imgFr = new Image();
            this.cbFrench = new MenuItem();
            this.cbFrench.Icon = this.imgFr;
            cb(this.cbFrench, new RoutedEventHandler(EOBIFFDJLHLIBBALLGJBNMKHKLADPALLDNOA));
            this.AppLanguagesGroup.Items.Add(this.cbFrench);

            this.imgPl = new Image();
            this.cbPolish = new MenuItem();
            this.cbPolish.Icon = this.imgPl;
            cb(this.cbPolish, new RoutedEventHandler(EOBIFFDJLHLIBBALLGJBNMKHKLADPALLDNOA));
            this.AppLanguagesGroup.Items.Add(this.cbPolish);

            this.NoteLanguagesGroup = new MenuItem();
            this.LanguagesGroup.Items.Add(this.NoteLanguagesGroup);

            this.imgNoteEn = new Image();
            this.cbNoteEglish = new MenuItem();
            this.cbNoteEglish.Icon = this.imgNoteEn;
            cb(this.cbNoteEglish, new RoutedEventHandler(HILBGCGPPBCJGAMOOHLNCFALMIOALGJFCIOE));
            this.NoteLanguagesGroup.Items.Add(this.cbNoteEglish);

            this.imgNoteFr = new Image();
            this.cbNoteFrench = new MenuItem();
            this.cbNoteFrench.Icon = this.imgNoteFr;
            cb(this.cbNoteFrench, new RoutedEventHandler(HILBGCGPPBCJGAMOOHLNCFALMIOALGJFCIOE));
            this.NoteLanguagesGroup.Items.Add(this.cbNoteFrench);

            this.imgNotePl = new Image();
            this.cbNotePolish = new MenuItem();
            this.cbNotePolish.Icon = this.imgNotePl;
            cb(this.cbNotePolish, new RoutedEventHandler(HILBGCGPPBCJGAMOOHLNCFALMIOALGJFCIOE));
            this.NoteLanguagesGroup.Items.Add(this.cbNotePolish);

            this.HelpMenuItem = new MenuItem();
            this.TopMenu.Items.Add(this.HelpMenuItem);

            MenuItem firstHelpItem = new MenuItem();
            cb(firstHelpItem, new RoutedEventHandler(HALKOCFJOEPPAKKMDGPJNNNEGBHCAMODGCFG));
            this.HelpMenuItem.Items.Add(firstHelpItem);

            MenuItem secondHelpItem = new MenuItem();
            cb(secondHelpItem, new RoutedEventHandler(HBDLIAAJAPKFEFLBLFBCMODNHBMAOKMBGJPL));
            this.HelpMenuItem.Items.Add(secondHelpItem);

            MenuItem thirdHelpItem = new MenuItem();
            cb(thirdHelpItem, new RoutedEventHandler(BEHFELHJGCBBKKPFOOAJGJPEBHBEIDNCGNDE));
            this.HelpMenuItem.Items.Add(thirdHelpItem);

            this.loggerControl = new MenuLoggerComponent();
            this.TopMenu.Items.Add(this.loggerControl);

            this.sideMenu1 = new SideMenu();
            DockPanel.SetDock(this.sideMenu1, Dock.Left);
            layoutRoot.Children.Add(this.sideMenu1);

            this.MainControler = new DockPanel();
            layoutRoot.Children.Add(this.MainControler);

            this.Content = layoutRoot;
        }

        /// <summary>
        /// FindResource searches the element's resources and then its ancestors and the
        /// application; it throws when the key is found nowhere.
        /// </summary>
        internal static object FindElementResource(object element, object key)
        {
            return ((FrameworkElement)element).FindResource(key);
        }

        /// <summary>
        /// Returns the shared settings instance, so every getter and setter below that receives it
        /// reads and changes the same values.
        /// </summary>
        internal static object GetAppSettings()
        {
            return AppSettings.Default;
        }

        internal static object GetLanguage(object settings)
        {
            return ((AppSettings)settings).Language;
        }

        /// <summary>
        /// Compares the string values, not the references; two nulls count as equal, and a
        /// non-string argument throws when it is cast.
        /// </summary>
        internal static bool AreDifferent(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Hands the string on unchanged and returns whatever that method produces.
        /// </summary>
        internal static object ConvertText(object text)
        {
            return OEMGMKFPGFJINLNBNIFMAPEKCLJJNHCGLDPP((string)text);
        }

        internal static object GetCurrentThread()
        {
            return Thread.CurrentThread;
        }

        /// <summary>
        /// The UI culture decides which localized resources the thread loads from now on; strings
        /// that have already been assigned keep their old language.
        /// </summary>
        internal static void SetCurrentUICulture(object thread, object culture)
        {
            ((Thread)thread).CurrentUICulture = (CultureInfo)culture;
        }

        /// <summary>
        /// This is the formatting culture for numbers and dates, which is separate from the UI
        /// culture set above.
        /// </summary>
        internal static object GetCurrentCulture()
        {
            return CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Changes the value in memory only; SaveSettings must run afterwards for it to persist.
        /// </summary>
        internal static void SetLanguage(object settings, object language)
        {
            ((AppSettings)settings).Language = (string)language;
        }

        internal static object GetCultureName(object culture)
        {
            return ((CultureInfo)culture).Name;
        }

        /// <summary>
        /// Stored apart from the application language, so notes and the interface can use different
        /// languages.
        /// </summary>
        internal static void SetNoteLanguage(object settings, object language)
        {
            ((AppSettings)settings).NoteLanguage = (string)language;
        }

        internal static void ShowSplashScreen(object splashScreen, bool autoClose, bool topMost)
        {
            ((SplashScreen)splashScreen).Show(autoClose, topMost);
        }

        internal static object GetEntryAssembly()
        {
            return Assembly.GetEntryAssembly();
        }

        internal static object GetAssemblyName(object assembly)
        {
            return ((Assembly)assembly).GetName();
        }

        internal static object GetAssemblyVersion(object assemblyName)
        {
            return ((AssemblyName)assemblyName).Version;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when startIndex plus length runs past the end; for
        /// example, "en-US" with 0 and 2 gives "en".
        /// </summary>
        internal static object GetSubstring(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        internal static object GetThreadCulture(object thread)
        {
            return ((Thread)thread).CurrentCulture;
        }

        /// <summary>
        /// For a culture named "fr-FR" this returns "fr"; the invariant culture returns "iv".
        /// </summary>
        internal static object GetTwoLetterLanguageName(object culture)
        {
            return ((CultureInfo)culture).TwoLetterISOLanguageName;
        }

        internal static void ShutdownApplication(object application)
        {
            ((Application)application).Shutdown();
        }

        internal static object GetApplicationIcon()
        {
            return CommonImagesSources.ApplicationIcon;
        }

        internal static void SetWindowIcon(object window, object icon)
        {
            ((Window)window).Icon = (ImageSource)icon;
        }

        internal static void SetAppLanguageChanged(object settings, bool value)
        {
            ((AppSettings)settings).AppLanguageChanged = value;
        }

        /// <summary>
        /// Persists the current in-memory values; the cast to SettingsBase works because the
        /// settings class derives from it.
        /// </summary>
        internal static void SaveSettings(object settings)
        {
            ((SettingsBase)settings).Save();
        }

        internal static void ClearTemporaryReportsFolder()
        {
            FileUtil.ClearTemporaryReportsFolder();
        }

        internal static object GetMessageListener()
        {
            return MessageListener.Instance;
        }

        internal static object GetProgressText()
        {
            return WoodConnections.Resources.Strings.Progress;
        }

        /// <summary>
        /// Replaces {0} in the format with the argument; for example, "{0}%" with 40 gives "40%". A
        /// null format throws ArgumentNullException.
        /// </summary>
        internal static object FormatText(object format, object argument)
        {
            return string.Format((string)format, argument);
        }

        internal static void ReceiveMessage(object listener, object message)
        {
            ((MessageListener)listener).ReceiveMessage((string)message);
        }

        internal static object GetChildren(object panel)
        {
            return ((Panel)panel).Children;
        }

        /// <summary>
        /// Each call adds one more subscription, so registering the same handler twice makes it run
        /// twice per change; nothing here removes it.
        /// </summary>
        internal static void AddUnitsSettingsChangedHandler(object settings, object handler)
        {
            ((ConnectionSettings)settings).OnUnitsSettingsChanged += (ConnectionSettings.UnitsSettingsChangedEventHandler)handler;
        }

        internal static void AddLoadedHandler(object element, object handler)
        {
            ((FrameworkElement)element).Loaded += (RoutedEventHandler)handler;
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        internal static MessageBoxResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// One tick is 100 nanoseconds, so 10,000 ticks make one millisecond; for example,
        /// 5,000,000 ticks give half a second.
        /// </summary>
        internal static TimeSpan GetTimeSpanFromTicks(long ticks)
        {
            return TimeSpan.FromTicks(ticks);
        }

        /// <summary>
        /// The splash screen fades out over the given duration before it closes.
        /// </summary>
        internal static void CloseSplashScreen(object splashScreen, TimeSpan fadeOutDuration)
        {
            ((SplashScreen)splashScreen).Close(fadeOutDuration);
        }

        /// <summary>
        /// The value-equality counterpart of AreDifferent, with the same null and cast behaviour.
        /// </summary>
        internal static bool AreEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        internal static void SetImageStretch(object image, Stretch stretch)
        {
            ((Image)image).Stretch = stretch;
        }

        internal static void SetSnapsToDevicePixels(object element, bool value)
        {
            ((UIElement)element).SnapsToDevicePixels = value;
        }

        /// <summary>
        /// Sets the image's source; SetImageStretch and SetSnapsToDevicePixels act on how it is
        /// drawn.
        /// </summary>
        internal static void SetImageSource(object image, object source)
        {
            ((Image)image).Source = (ImageSource)source;
        }

        internal static object GetFrenchIcon()
        {
            return BIMImagesSources.FrIco;
        }

        internal static object GetEnglishIcon()
        {
            return BIMImagesSources.EnIco;
        }

        internal static object GetPolishIcon()
        {
            return BIMImagesSources.PlIco;
        }

        /// <summary>
        /// Subscribes to a static event, so the handler stays referenced for as long as the process
        /// runs unless it is removed elsewhere.
        /// </summary>
        internal static void AddLogChangedHandler(object handler)
        {
            BIMCommonUtils.Logger.Logger.OnLogChanged += (BIMCommonUtils.Logger.Logger.LogChanged)handler;
        }

        internal static void AddKeyDownHandler(object element, object handler)
        {
            ((UIElement)element).KeyDown += (KeyEventHandler)handler;
        }

        internal static Key GetKey(object args)
        {
            return ((KeyEventArgs)args).Key;
        }

        internal static void BindBusinessObjectsWithLayout(object connection)
        {
            ((BaseConnection)connection).BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// Removes every child of the collection; call it before AddChild so that the main panel
        /// shows only one layout at a time.
        /// </summary>
        internal static void ClearChildren(object children)
        {
            ((UIElementCollection)children).Clear();
        }

        internal static object GetCursor(object element)
        {
            return ((FrameworkElement)element).Cursor;
        }

        internal static SelectionTypes GetCurrentSelection(object args)
        {
            return ((SelectedMenuItemEventArgs)args).CurrentSelection;
        }

        /// <summary>
        /// Returns the index at which the child was placed, which is the collection's count before
        /// the call.
        /// </summary>
        internal static int AddChild(object children, object element)
        {
            return ((UIElementCollection)children).Add((UIElement)element);
        }

        internal static void FillSettingsCombos(object settingsLayout)
        {
            ((SettingsLayout)settingsLayout).FillCombos();
        }

        internal static void RefreshDatabase(object databaseLayout)
        {
            ((DatabaseLayout)databaseLayout).Refresh();
        }

        internal static object GetElementsControl(object connection)
        {
            return ((BaseConnection)connection).ElementsControl;
        }

        internal static object GetForcesControl(object connection)
        {
            return ((BaseConnection)connection).ForcesControl;
        }

        internal static object GetConnectorsControl(object connection)
        {
            return ((BaseConnection)connection).ConnectorsControl;
        }

        internal static object GetData(object connection)
        {
            return ((BaseConnection)connection).Data;
        }

        /// <summary>
        /// Recalculates the connection data in place and returns nothing; callers read the results
        /// back through the connection's controls.
        /// </summary>
        internal static void Recalculate(object data)
        {
            ((ConnectionData)data).Recalculate();
        }

        internal static object GetVerificationControl(object connection)
        {
            return ((BaseConnection)connection).VerificationControl;
        }

        internal static object GetNoteLanguage(object settings)
        {
            return ((AppSettings)settings).NoteLanguage;
        }

        internal static object GetDefaultLanguage()
        {
            return WoodConnections.Resources.Strings.DefaultLanguage;
        }

        /// <summary>
        /// The isShort flag chooses between the short and the full report for the given connection
        /// and language.
        /// </summary>
        internal static void SetReport(object reportLayout, object connection, object language, bool isShort)
        {
            ((ReportLayout)reportLayout).SetReport((BaseConnection)connection, (string)language, isShort);
        }

        /// <summary>
        /// The index selects a tab by its position in the report layout.
        /// </summary>
        internal static void SelectReportLayoutTab(object reportLayout, int index)
        {
            ((ReportLayout)reportLayout).SelectReportLayoutTab(index);
        }

        /// <summary>
        /// Calls Selected on any ISelectable, so this one helper serves every selectable type.
        /// </summary>
        internal static void SelectItem(object selectable)
        {
            ((ISelectable)selectable).Selected();
        }

        /// <summary>
        /// Assigning a cursor here overrides the element's cursor until it is set again; GetCursor
        /// can save the previous one so it can be restored.
        /// </summary>
        internal static void SetCursor(object element, object cursor)
        {
            ((FrameworkElement)element).Cursor = (Cursor)cursor;
        }

        internal static void ClearMenu(object sideMenu)
        {
            ((SideMenu)sideMenu).ClearMenu();
        }

        internal static object GetStartGroup(object connection)
        {
            return ((BaseConnection)connection).StartGroup;
        }

        /// <summary>
        /// Inserts a group into the side menu; ClearMenu empties it beforehand when the menu is
        /// rebuilt for another connection.
        /// </summary>
        internal static void InsertMenuGroup(object sideMenu, object group)
        {
            ((SideMenu)sideMenu).InsertMenuGroup((SideMenuGroup)group);
        }

        internal static object GetResultsGroup(object connection)
        {
            return ((BaseConnection)connection).ResultsGroup;
        }

        internal static object GetSettingsGroup(object connection)
        {
            return ((BaseConnection)connection).SettingsGroup;
        }

        internal static void CloseWindow(object window)
        {
            ((Window)window).Close();
        }

        /// <summary>
        /// Application.Current is the running application object, from which GetMainWindow reads
        /// the main window.
        /// </summary>
        internal static object GetCurrentApplication()
        {
            return Application.Current;
        }

        internal static object GetMainWindow(object application)
        {
            return ((Application)application).MainWindow;
        }

        /// <summary>
        /// Looks the name up in the element's namescope and returns null when no element carries
        /// that name.
        /// </summary>
        internal static object FindNamedElement(object element, object name)
        {
            return ((FrameworkElement)element).FindName((string)name);
        }

        /// <summary>
        /// Passes the menu and the help key on to the shared help helper.
        /// </summary>
        internal static void InitializeHelpOnlineMenu(object menu, object helpKey)
        {
            BIMCommonUtils.HelpOnlineHelper.InitializeHelpOnlineMenu((Menu)menu, (string)helpKey);
        }

        internal static void AddDashboardSelectionChangedHandler(object dashboard, object handler)
        {
            ((NewMainDashboard)dashboard).OnSelectionChanged += (NewMainDashboard.DashboardItemSelectedEventHandler)handler;
        }

        /// <summary>
        /// The handler is cast to the dashboard's own delegate type, so a handler with any other
        /// signature throws at the cast.
        /// </summary>
        internal static void AddDashboardNormChangedHandler(object dashboard, object handler)
        {
            ((NewMainDashboard)dashboard).OnNormChanged += (NewMainDashboard.NormChangedventHandler)handler;
        }

        /// <summary>
        /// Unlike most helpers here, this returns the typed Norm rather than object.
        /// </summary>
        internal static Norm GetSelectedNorm(object settings)
        {
            return ((ConnectionSettings)settings).SelectedNorm;
        }

        internal static void SetDatabaseConfigurationContext(object databaseLayout, object settings)
        {
            ((DatabaseLayout)databaseLayout).SetConfigurationContext((ConnectionSettings)settings);
        }

        /// <summary>
        /// Casts the value to the dashboard's nested type before passing it on, so a value of any
        /// other type throws here.
        /// </summary>
        internal static void ApplyDashboardValue(object dashboard, object value)
        {
            ((NewMainDashboard)dashboard).JLIKKHNGPAMOPPPIMGEDHAGEGCPCBHLLLCJD((JNBGKFAPJMCGJCGIAIPMNJBABOLJOBNHJEAK.PMCAFNPBMFFNHGBNPKLMFBFKHCHFBNOKNNKM)value);
        }

        internal static void SelectDefaultDashboardItem(object dashboard)
        {
            ((NewMainDashboard)dashboard).SelectDefaultItem();
        }

        /// <summary>
        /// Reads the connection that the dashboard's selection event reported.
        /// </summary>
        internal static object GetSelectedConnection(object args)
        {
            return ((SelectedDashboardItemEventArgs)args).SelectedConnection;
        }
    }
}
