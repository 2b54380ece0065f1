/*
 * Gives the main window a set of stateless static forwarding helpers. Each one takes its inputs,
 * mostly typed as object, casts them to the concrete types involved and performs a single call,
 * property read or assignment, boxing non-primitive results as object. The helpers cover several
 * areas: connection menu events, two separate settings objects (application settings and
 * connection settings), unit and database identifiers, file and assembly lookup, binary
 * serialization, platform load and save, side-menu selection and window setup. An argument of the
 * wrong runtime type raises InvalidCastException at its cast. A null instance target passes the
 * cast and then raises NullReferenceException at the member access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Resources;
using System.Xml.Linq;

using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.DB;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.SideMenu;
using Platform;

using AppSettings = WoodConnections.Properties.Settings;
using ConnectionSettings = BaseConnectionModule.BusinessObjects.Settings;

namespace WoodConnections
{
    public partial class MainWindow
    {
        internal static int GetConnectionCount(object connections)
        {
            // The argument must be a List<BaseConnection> or a subclass of it; another collection
            // of connections, even one implementing IList, fails the cast.
            return ((List<BaseConnection>)connections).Count;
        }

        /// <summary>
        /// Removal detaches only a delegate equal to one added through AddMenuItemSelectedHandler,
        /// meaning the same target and method. Removing a handler that was never subscribed does
        /// nothing.
        /// </summary>
        internal static void RemoveMenuItemSelectedHandler(object connection, object handler)
        {
            ((BaseConnection)connection).OnMenuItemSelected -= (BaseConnection.MenuItemSelectedEventHandler)handler;
        }

        /// <summary>
        /// The handler must already be a BaseConnection.MenuItemSelectedEventHandler; a delegate of
        /// another type with the same signature is not converted and fails the cast.
        /// </summary>
        internal static void AddMenuItemSelectedHandler(object connection, object handler)
        {
            ((BaseConnection)connection).OnMenuItemSelected += (BaseConnection.MenuItemSelectedEventHandler)handler;
        }

        internal static void InitializeConnectionMenuItems(object connection)
        {
            ((BaseConnection)connection).InitializeMenuItems();
        }

        internal static object GetArrowCursor()
        {
            return Cursors.Arrow;
        }

        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // The int token is handed straight to MetadataHelper.TypeResolver; GetTypeFromHandle
            // below turns the resulting handle into a Type.
            return MetadataHelper.TypeResolver.ResolveTypeHandle(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            // Type.GetTypeFromHandle returns null rather than throwing when the handle is the
            // default, empty handle.
            return Type.GetTypeFromHandle(handle);
        }

        internal static object GetCurrentNorm(object settings)
        {
            // Reads the application settings (the AppSettings alias), not the connection settings
            // used by the unit helpers, so passing the wrong settings object fails the cast.
            return ((AppSettings)settings).CurrentNorm;
        }

        internal static object ParseEnum(Type enumType, object value)
        {
            // Enum.Parse is case-sensitive here and accepts a member name, numeric text or
            // comma-separated names. Text matching none of these throws ArgumentException, and the
            // boxed result must be cast back to enumType by the caller.
            return Enum.Parse(enumType, (string)value);
        }

        internal static void SetSelectedNorm(object settings, Norm norm)
        {
            ((ConnectionSettings)settings).SelectedNorm = norm;
        }

        internal static object GetUnit(object unit)
        {
            return UnitsHelper.GetUnit((XElement)unit);
        }

        /// <summary>
        /// Unit values travel through these getters and setters as XElement. The setters cast their
        /// argument to XElement before storing it, so any other object passed as a unit fails the
        /// cast.
        /// </summary>
        internal static object GetElementSectionUnit(object settings)
        {
            return ((ConnectionSettings)settings).ElementSectionUnit;
        }

        internal static void SetElementSectionUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).ElementSectionUnit = (XElement)unit;
        }

        internal static object GetElementSectionAreaUnit(object settings)
        {
            return ((ConnectionSettings)settings).ElementSectionAreaUnit;
        }

        internal static void SetElementSectionAreaUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).ElementSectionAreaUnit = (XElement)unit;
        }

        internal static object GetConnectorDimensionUnit(object settings)
        {
            return ((ConnectionSettings)settings).ConnectorDimensionUnit;
        }

        internal static void SetConnectorDimensionUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).ConnectorDimensionUnit = (XElement)unit;
        }

        internal static object GetForceUnit(object settings)
        {
            return ((ConnectionSettings)settings).ForceUnit;
        }

        internal static void SetForceUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).ForceUnit = (XElement)unit;
        }

        internal static object GetTorqueUnit(object settings)
        {
            return ((ConnectionSettings)settings).TorqueUnit;
        }

        internal static void SetTorqueUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).TorqueUnit = (XElement)unit;
        }

        internal static object GetStressUnit(object settings)
        {
            return ((ConnectionSettings)settings).StressUnit;
        }

        internal static void SetStressUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).StressUnit = (XElement)unit;
        }

        internal static void SetAngleUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).AngleUnit = (XElement)unit;
        }

        internal static object GetBookmarkLengthUnit(object settings)
        {
            return ((ConnectionSettings)settings).BookmarkLengthUnit;
        }

        internal static void SetWoodDensityUnit(object settings, object unit)
        {
            ((ConnectionSettings)settings).WoodDensityUnit = (XElement)unit;
        }

        internal static void RegenerateSettingsDictionary(object settings)
        {
            ((ConnectionSettings)settings).RegenerateDictionary();
        }

        internal static long GetWoodProfileDb(object settings)
        {
            return ((AppSettings)settings).WoodProfileDB;
        }

        internal static long GetWoodMaterialDb(object settings)
        {
            return ((AppSettings)settings).WoodMaterialDB;
        }

        internal static long GetTimberPlateDb(object settings)
        {
            return ((AppSettings)settings).TimberPlateDB;
        }

        internal static long GetSteelMaterialDb(object settings)
        {
            return ((AppSettings)settings).SteelMaterialDb;
        }

        /// <summary>
        /// Returns the control's live ItemCollection, not a copy; writing to it through SetListItem
        /// throws InvalidOperationException while the control's ItemsSource is in use.
        /// </summary>
        internal static object GetItems(object itemsControl)
        {
            return ((ItemsControl)itemsControl).Items;
        }

        internal static int GetCollectionCount(object collection)
        {
            // Works for any non-generic ICollection, such as the ItemCollection from GetItems, an
            // array or a List<T>; a collection that implements only generic interfaces fails the
            // cast.
            return ((ICollection)collection).Count;
        }

        internal static object GetMethodParameters(object provider)
        {
            return ((ObjectDataProvider)provider).MethodParameters;
        }

        internal static void SetListItem(object list, int index, object value)
        {
            ((IList)list)[index] = value;
        }

        /// <summary>
        /// The enumeration helpers follow the IEnumerator protocol: call GetEnumerator, then
        /// MoveNext until it returns false, read GetCurrent only after a true result, and call
        /// DisposeObject at the end if the enumerator implements IDisposable.
        /// </summary>
        internal static object GetEnumerator(object enumerable)
        {
            return ((IEnumerable)enumerable).GetEnumerator();
        }

        internal static object GetUid(object element)
        {
            return ((UIElement)element).Uid;
        }

        internal static void SetIsChecked(object menuItem, bool isChecked)
        {
            ((MenuItem)menuItem).IsChecked = isChecked;
        }

        internal static bool MoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Objects that do not implement IDisposable fail the cast, and a non-generic enumerator
        /// from GetEnumerator need not be disposable, so the caller must check the type first.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static object GetCurrent(object enumerator)
        {
            // Current is undefined before the first MoveNext and after MoveNext has returned
            // false; many enumerators throw InvalidOperationException in those states.
            return ((IEnumerator)enumerator).Current;
        }

        internal static object GetSettingValue(object settings, object propertyName)
        {
            // Looks up a settings property by name, and an unknown name throws
            // SettingsPropertyNotFoundException. The value comes back boxed, so a database id
            // stored as long must be unboxed as long, not int.
            return ((SettingsBase)settings)[(string)propertyName];
        }

        internal static void SetSettingValue(object settings, object propertyName, object value)
        {
            ((SettingsBase)settings)[(string)propertyName] = value;
        }

        /// <summary>
        /// The norm is stored as a string, so the value read through GetCurrentNorm can be passed
        /// to ParseEnum together with the enum type to recover the enum value.
        /// </summary>
        internal static void SetCurrentNorm(object settings, object norm)
        {
            ((AppSettings)settings).CurrentNorm = (string)norm;
        }

        internal static void SetBoltsDb(object settings, long value)
        {
            ((AppSettings)settings).BoltsDB = value;
        }

        internal static void SetWoodMaterialDb(object settings, long value)
        {
            ((AppSettings)settings).WoodMaterialDB = value;
        }

        internal static void SetWoodProfileDb(object settings, long value)
        {
            ((AppSettings)settings).WoodProfileDB = value;
        }

        internal static void SetTimberPlateDb(object settings, long value)
        {
            ((AppSettings)settings).TimberPlateDB = value;
        }

        internal static void SetSteelMaterialDb(object settings, long value)
        {
            ((AppSettings)settings).SteelMaterialDb = value;
        }

        /// <summary>
        /// Returns the application's databases folder; CombinePath and FileExists below build and
        /// test file paths inside it.
        /// </summary>
        internal static object GetDataBasesFolder()
        {
            return FileUtil.GetApplicationDataBasesFolder();
        }

        internal static object CombinePath(object first, object second)
        {
            // If second is rooted, Path.Combine returns it unchanged and ignores first. For
            // example, "a" with "b.db" gives "a\b.db" on Windows, but "a" with "C:\b.db" gives
            // "C:\b.db". A null part throws ArgumentNullException.
            return Path.Combine((string)first, (string)second);
        }

        internal static bool FileExists(object path)
        {
            // File.Exists returns false instead of throwing for a null, empty, malformed or
            // inaccessible path, and also when the path names a directory.
            return File.Exists((string)path);
        }

        internal static object GetExecutingAssembly()
        {
            // Resolves to the assembly containing this helper, whichever assembly the caller lives
            // in.
            return Assembly.GetExecutingAssembly();
        }

        internal static object GetDirectoryName(object path)
        {
            // Strips the last path segment: for example, "a\b\c.dll" gives "a\b", while a root
            // path gives null.
            return Path.GetDirectoryName((string)path);
        }

        internal static bool EqualVersions(object storage, object dataBasePath, object version)
        {
            return ((Storage)storage).EqualVersions((string)dataBasePath, (string)version);
        }

        internal static object GetWorkingFolderPath()
        {
            return DataHelper.WorkingFolderPath;
        }

        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        internal static object CreateDirectory(object path)
        {
            // Creates every missing folder along the path. It succeeds without change if the
            // directory already exists, and the resulting DirectoryInfo is returned boxed.
            return Directory.CreateDirectory((string)path);
        }

        internal static long GetDataBaseId(object storage, object first, object second, object third)
        {
            return ((DataBaseStorage)storage).GetDataBaseId((string)first, (string)second, (string)third);
        }

        internal static object GetModules(object assembly)
        {
            return ((Assembly)assembly).GetModules();
        }

        internal static object GetResolveName(object args)
        {
            // Name is the full display name of the assembly requested in an AssemblyResolve event,
            // including version, culture and public key token, not a file name.
            return ((ResolveEventArgs)args).Name;
        }

        internal static object ConcatStrings(object first, object second)
        {
            // string.Concat treats a null part as empty, so concatenating null with ".dll" gives
            // ".dll".
            return string.Concat((string)first, (string)second);
        }

        internal static object LoadAssemblyFrom(object path)
        {
            // Assembly.LoadFrom throws FileNotFoundException when nothing exists at the path;
            // callers usually test it with FileExists first.
            return Assembly.LoadFrom((string)path);
        }

        internal static object GetApplicationName()
        {
            return BaseConnectionModule.Resources.CommonStrings.ApplicationName;
        }

        internal static object GetFileSystemName(object info)
        {
            return ((FileSystemInfo)info).Name;
        }

        internal static object AppendText(object builder, object text)
        {
            // Append returns the same builder, boxed, so the result can be passed back in to chain
            // further appends; a null text appends nothing.
            return ((StringBuilder)builder).Append((string)text);
        }

        internal static void SetTitle(object window, object title)
        {
            ((Window)window).Title = (string)title;
        }

        internal static object GetImportDestinationFilePath(FileUtil.ContentEnum content)
        {
            return FileUtil.GetImportDestinationFilePath(content);
        }

        internal static object Deserialize(object formatter, object stream)
        {
            // Deserialize reads one object graph from the stream's current position and does not
            // close the stream, so CloseStream must be called separately. Malformed data throws
            // SerializationException.
            return ((BinaryFormatter)formatter).Deserialize((Stream)stream);
        }

        internal static object GetFirstElement(object group)
        {
            return ((SideMenuGroup)group).GetFirstElement();
        }

        internal static void RaiseSideMenuItemSelected(object item)
        {
            SideMenu.OnItemSelected(item);
        }

        internal static object GetLoadErrorText()
        {
            return WoodConnections.Resources.Strings.loadError;
        }

        internal static MessageBoxResult ShowMessage(object text, object caption, MessageBoxButton button, MessageBoxImage image)
        {
            // Blocks until the user closes the box and returns the button that was clicked.
            return System.Windows.MessageBox.Show((string)text, (string)caption, button, image);
        }

        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }

        internal static void Serialize(object formatter, object stream, object graph)
        {
            ((BinaryFormatter)formatter).Serialize((Stream)stream, graph);
        }

        internal static object GetCalculationUnitId(object settings)
        {
            return ((AppSettings)settings).CalculationUnitId;
        }

        internal static object LoadFromPlatform(object id)
        {
            return PlatformEntry.LoadFromPlatform((string)id);
        }

        internal static object GetContentStream(object element)
        {
            return ((PlatformElement)element).ContentStream;
        }

        internal static long GetStreamLength(object stream)
        {
            // Length throws NotSupportedException on non-seekable streams, so it works only on
            // seekable streams such as file or memory streams.
            return ((Stream)stream).Length;
        }

        internal static void SelectSideMenuItem(object item)
        {
            SideMenu.SelectItem(item);
        }

        internal static object GetMetadata(object element)
        {
            return ((PlatformElement)element).Metadata;
        }

        internal static object GetProgram(object metadata, object first, object second)
        {
            return ((Metadata)metadata).GetProgram((string)first, (string)second);
        }

        internal static object GetDetails(object connectionData)
        {
            return ((ConnectionData)connectionData).Details;
        }

        internal static object ReadParameter(object name, object program, Platform.Parameter.ParameterType parameterType)
        {
            return ReadProgramParameter((string)name, (Program)program, parameterType);
        }

        internal static object ParameterToString(object parameter)
        {
            // The object is first cast to Platform.Parameter and then converted through the string
            // conversion that type defines. A single cast from object to string would be a plain
            // reference cast and fail.
            return (string)(Platform.Parameter)parameter;
        }

        internal static void SetProject(object details, object project)
        {
            ((ReportDetails)details).Projekt = (string)project;
        }

        internal static void SetConnectionCustomName(object details, object name)
        {
            ((ReportDetails)details).ConnectionCustomName = (string)name;
        }

        internal static object GetParameterByName(object program, object name)
        {
            return ((Program)program).GetParameter((string)name);
        }

        internal static object GetElementName(object element)
        {
            return ((PlatformElement)element).Name;
        }

        internal static bool SaveToPlatform(object element)
        {
            return PlatformEntry.SaveToPlatform((PlatformElement)element);
        }

        internal static object BrowsePlatform()
        {
            return PlatformEntry.BrowsePlatform();
        }

        internal static object GetExportDestinationFilePath(FileUtil.ContentEnum content)
        {
            return FileUtil.GetExportDestinationFilePath(content);
        }

        internal static bool IsNullOrEmpty(object text)
        {
            // Returns true for null and for "", but false for whitespace-only text such as " ";
            // trim the text first with TrimText if blanks should count as empty.
            return string.IsNullOrEmpty((string)text);
        }

        internal static object GetSaveErrorText()
        {
            return BaseConnectionModule.Resources.CommonStrings.saveError;
        }

        internal static void SetDataContext(object element, object dataContext)
        {
            ((FrameworkElement)element).DataContext = dataContext;
        }

        internal static int GetLoggerItemsCount(object logger)
        {
            return ((BIMCommonUtils.Logger.Logger)logger).ItemsCount;
        }

        internal static object GetLogTitle()
        {
            return WoodConnections.Resources.Strings.LogTitle;
        }

        internal static object ConstructPopUpForm(object userControl, object title)
        {
            return ControlsUtil.ConstructPopUp((UserControl)userControl, (string)title);
        }

        internal static MessageBoxResult ShowMessageBox(object text, object caption)
        {
            return System.Windows.MessageBox.Show((string)text, (string)caption);
        }

        internal static bool IsMenuItemChecked(object menuItem)
        {
            return ((MenuItem)menuItem).IsChecked;
        }

        internal static object StartProcess(object fileName)
        {
            // Process.Start with a file name can return null when no new process is created, for
            // example when an already running program opens the document.
            return Process.Start((string)fileName);
        }

        internal static void RunWindowHelper()
        {
            WindowHelper.Instance.Run();
        }

        internal static object GetPresentationSource(object visual)
        {
            // PresentationSource.FromVisual returns null for a visual not yet connected to a
            // window, and GetWindowHandle cannot cast or read a handle from that. Call both only
            // once the window's source exists.
            return PresentationSource.FromVisual((Visual)visual);
        }

        internal static IntPtr GetWindowHandle(object source)
        {
            return ((HwndSource)source).Handle;
        }

        internal static object GetResourceStream(object uri)
        {
            return Application.GetResourceStream((Uri)uri);
        }

        internal static object GetResourceInfoStream(object resourceInfo)
        {
            return ((StreamResourceInfo)resourceInfo).Stream;
        }

        internal static object GetCustomAttributes(object assembly, Type attributeType, bool inherit)
        {
            // Returns an object[] of matching attributes, which is empty when the assembly has
            // none. Check its length before passing an element to GetAssemblyTitle.
            return ((Assembly)assembly).GetCustomAttributes(attributeType, inherit);
        }

        internal static object GetAssemblyTitle(object attribute)
        {
            return ((AssemblyTitleAttribute)attribute).Title;
        }

        internal static object TrimText(object text)
        {
            return ((string)text).Trim();
        }

        internal static object GetAboutName()
        {
            return WindowAboutTimber.Resources.Strings.Texts.Name;
        }

        internal static int GetTextLength(object text)
        {
            return ((string)text).Length;
        }

        internal static object SubstringFrom(object text, int startIndex)
        {
            // startIndex may equal the length, which yields an empty string. For example, "abcd"
            // from 2 gives "cd", from 4 gives "", and from 5 throws ArgumentOutOfRangeException.
            return ((string)text).Substring(startIndex);
        }

        internal static object ConcatStrings(object first, object second, object third)
        {
            // As with the two-part overload, null parts count as empty, so "a", null and "c" give
            // "ac".
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetCultureInfo()
        {
            return BIMCommonUtils.Resources.CultureInfoResourceManager.CultureInfo;
        }

        internal static void SetIcon(object window, object icon)
        {
            ((Window)window).Icon = (ImageSource)icon;
        }

        internal static object GetParent(object element)
        {
            // Parent is the logical parent, which is null for a root element or for one not yet
            // added to a tree.
            return ((FrameworkElement)element).Parent;
        }

        internal static void SetOwner(object window, object owner)
        {
            ((Window)window).Owner = (Window)owner;
        }

        internal static object ToParameter(double value)
        {
            // Converts through the conversion from double that Platform.Parameter defines and
            // boxes the result; SetParameterName and SetParameterGroup below then label the
            // parameter.
            return (Platform.Parameter)value;
        }

        internal static void SetParameterName(object parameter, object name)
        {
            ((Platform.Parameter)parameter).Name = (string)name;
        }

        internal static void SetParameterGroup(object parameter, object group)
        {
            ((Platform.Parameter)parameter).Group = (string)group;
        }
    }
}
