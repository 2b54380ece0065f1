/*
 * Static helpers for the licensing code. Most take their arguments typed as object, cast them to
 * the concrete framework or service type, and make one forwarded call. Callers reach the file
 * system, registry, WMI, WinForms cursors and message boxes, culture and date formatting, and the
 * IService1 license service through the same signature shape. A wrong argument type shows up as
 * InvalidCastException at the cast, not at compile time. ReadLicenseFields and ReadHardwareId
 * chain several steps, and the service wrappers return the service's ErrorsCodes unchanged for
 * callers to interpret.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.ServiceModel;
using System.Net.NetworkInformation;

using System.Globalization;
using System.Net;
using NorvaRo.Licensing.Interface;
using System.Security.AccessControl;
using System.Threading;
using System.Runtime.CompilerServices;

namespace NorvaRo.Licensing
{
    public partial class ProtTools
    {
        /// <summary>
        /// Formats the current local time with a decrypted culture and pattern, then passes the
        /// text through ToKeyBytes. The first result, decoded as UTF-8, becomes returnString. That
        /// same text is fed to ToKeyBytes again, and its decoded output becomes buffIn. So buffIn
        /// derives from returnString, not directly from the clock, and both change whenever the
        /// formatted time changes.
        /// </summary>
        private static void ReadLicenseFields(out string returnString, out string buffIn)
        {
            DateTime now = GetCurrentTime();
            // Passing false for useUserOverride makes the culture ignore the user's Control Panel
            // settings, so the formatted time does not vary with per-machine regional overrides.
            CultureInfo cultures = new CultureInfo(Checks.MemoryPatcher.DecryptText(5884), false);
            byte[] prefix;
            ToKeyBytes(now.ToString(Checks.MemoryPatcher.DecryptText(5898), (IFormatProvider)cultures), out prefix);
            byte[] secondBytes;
            ToKeyBytes(Encoding.UTF8.GetString(prefix, 0, prefix.Length), out secondBytes);
            // This decodes the same prefix bytes as UTF-8 again, through the wrapper pair, so
            // returnString equals the text that was passed to ToKeyBytes to produce secondBytes.
            returnString = (string)DecodeUtf8Bytes(GetUtf8Encoding(), (object)prefix, 0, prefix.Length);
            buffIn = Encoding.UTF8.GetString(secondBytes, 0, secondBytes.Length);
        }

        private static string ReadHardwareId()
        {
            // The WMI object is built from a decrypted path and is loaded through
            // LoadManagementObject before any property is read.
            ManagementObject managementObject = new ManagementObject(Checks.MemoryPatcher.DecryptText(5940));
            LoadManagementObject((object)managementObject);
            // If the property value comes back null, the ToString call throws
            // NullReferenceException instead of returning an empty id.
            return GetManagementProperty((object)managementObject, (object)Checks.MemoryPatcher.DecryptText(6006)).ToString();
        }

        internal static void InitializeProtection()
        {
            Bootstrap.StartupHost.Warmup();
        }

        /// <summary>
        /// The string argument is passed unchanged to LogService.Start, and a non-LogService first
        /// argument fails at the cast.
        /// </summary>
        internal static void StartLogService(object l, object @as)
        {
            ((LogService)l).Start((string)@as);
        }

        /// <summary>
        /// Returns a constant that callers can use as a condition value, paired with
        /// AlwaysDisabled.
        /// </summary>
        internal static bool AlwaysEnabled()
        {
            return true;
        }

        internal static bool AlwaysDisabled()
        {
            return false;
        }

        /// <summary>
        /// Checks the network license.
        /// </summary>
        /// <param name="showError">if set to <c>true</c> [show error].</param>
        /// <returns>
        /// True - operation successfull
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifyNetworkLicense(bool showError)
        {
            // NoInlining keeps this method from being inlined by the JIT, so it stays a separate
            // call in stack traces before it delegates to CheckNetworkLicense.
            return CheckNetworkLicense(showError);
        }

        internal static object GetWaitCursor()
        {
            return (object)Cursors.WaitCursor;
        }

        internal static void SetCurrentCursor(object l)
        {
            // Pair this with GetDefaultCursor to restore the normal cursor after a wait.
            Cursor.Current = (Cursor)l;
        }

        internal static object BoxBoolean(bool l)
        {
            // Returns the boxed result of GetNetworkInterfaceId for the flag, not the flag itself.
            return (object)GetNetworkInterfaceId(l);
        }

        internal static WCFServiceWebRole1.ErrorsCodes UpdateNetworkLicense(object l, object @as, object by, object @do, object id, object @if, object @in)
        {
            // The six strings are forwarded to UpdNetworkLicense in the order they are received,
            // so argument order must match the service contract.
            return ((IService1)l).UpdNetworkLicense((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        /// <summary>
        /// On a WCF object in the Faulted state, Close throws instead of closing quietly.
        /// </summary>
        internal static void CloseCommunication(object l)
        {
            ((ICommunicationObject)l).Close();
        }

        internal static void EndLogError(object l, object @as)
        {
            ((LogService)l).EndError((string)@as);
        }

        internal static void EndLogOk(object l)
        {
            ((LogService)l).EndOK();
        }

        internal static object GetDefaultCursor()
        {
            return (object)Cursors.Default;
        }

        /// <summary>
        /// Returns only the message text; the exception type and stack trace are dropped.
        /// </summary>
        internal static object GetExceptionMessage(object l)
        {
            return (object)((Exception) l).Message;
        }

        internal static void ShowErrorMessage(ProtTools.ErrId nr, object l,object @as)
        {
            ErrorMessage(nr, (string)l, (string)@as);
        }

        internal static void ShowErrorCode(WCFServiceWebRole1.ErrorsCodes l, object @as)
        {
            HandleLicenseError(l, (string)@as);
        }

        internal static object GetPlatformInfo()
        {
            return (object)ReadDongleData();
        }

        internal static bool AreStringsEqual(object l, object @as)
        {
            // String equality here is ordinal and tolerates null, so two nulls compare equal and
            // null never equals "".
            return (string)l == (string)@as;
        }

        internal static object ConcatStrings(object l, object @as)
        {
            // String concatenation treats a null operand as empty, so ConcatStrings(null, "a")
            // yields "a".
            return (object)((string)l + (string)@as);
        }

        internal static object GetIpGlobalProperties()
        {
            return (object)IPGlobalProperties.GetIPGlobalProperties();
        }

        internal static object GetNetworkInterfaces()
        {
            // The array covers every adapter the system reports, including loopback and adapters
            // that are down.
            return (object)NetworkInterface.GetAllNetworkInterfaces();
        }

        internal static object GetInterfaceIpProperties(object l)
        {
            return (object)((NetworkInterface)l).GetIPProperties();
        }

        internal static object GetInterfacePhysicalAddress(object l)
        {
            // PhysicalAddress.ToString renders the bytes as hex digits with no separators, and an
            // adapter with no address gives an empty result.
            return (object)((NetworkInterface)l).GetPhysicalAddress();
        }

        internal static bool AreStringsDifferent(object l, object @as)
        {
            return (string)l != (string)@as;
        }

        internal static WCFServiceWebRole1.ErrorsCodes RetrieveNetworkLicense(object l, object @as, object by, object @do, object id, object @if, object @in)
        {
            return ((IService1)l).RetNetworkLicense((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        internal static object GetFolderPath(
      Environment.SpecialFolder l)
        {
            // Environment.GetFolderPath returns an empty string when the special folder does not
            // exist on the machine, so callers building paths from it should check for that.
            return (object)Environment.GetFolderPath(l);
        }

        internal static object ConcatFourStrings(
      object l,
      object @as,
      object by,
      object @do)
        {
            return (object)((string)l + (string)@as + (string)by + (string)@do);
        }

        internal static bool FileExists(object l)
        {
            // File.Exists never throws; it returns false for null, empty, malformed paths and
            // paths the caller cannot access.
            return File.Exists((string)l);
        }

        internal static object OpenFile(object l,FileMode @as)
        {
            // The returned FileStream belongs to the caller, who must dispose it; FileMode.Open on
            // a missing file throws FileNotFoundException.
            return (object) File.Open((string)l, @as);
        }

        internal static int ReadInt32FromReader(object l)
        {
            // Reads four bytes as a little-endian Int32 and throws EndOfStreamException if fewer
            // remain.
            return ((System.IO.BinaryReader)l).ReadInt32();
        }

        internal static object ReadBytesFromReader(object l,
      int @as)
        {
            // At the end of the stream, ReadBytes returns fewer bytes than requested instead of
            // throwing, so the caller must check the returned length.
            return (object)((BinaryReader)l).ReadBytes(@as);
        }

        /// <summary>
        /// Closing a BinaryReader also closes its underlying stream unless the reader was created
        /// with leaveOpen.
        /// </summary>
        internal static void CloseReader(object l)
        {
            ((System.IO.BinaryReader)l).Close();
        }

        internal static void DeleteFile(object l)
        {
            // File.Delete does not throw when the file is already absent.
            File.Delete((string)l);
        }

        internal static object SplitString(object l, object @as)
        {
            // A null or empty separator array makes Split break on white-space characters.
            return (object)((string)l).Split((char[])@as);
        }

        internal static int GetArrayLength(object l,
      int @as)
        {
            // The second argument is the zero-based dimension, so a one-dimensional array needs 0,
            // and any out-of-range dimension throws IndexOutOfRangeException.
            return ((Array)l).GetLength(@as);
        }

        internal static int ParseInt(object l)
        {
            // int.Parse uses the current culture, throws FormatException on non-numeric text and
            // OverflowException on values such as "3000000000".
            return int.Parse((string)l);
        }

        internal static object ConcatThreeStrings(
      object l,
      object @as,
      object by)
        {
            return (object)((string)l + (string)@as + (string)by);
        }

        internal static DateTime GetCurrentTime()
        {
            // Local wall-clock time, so it follows clock and time-zone changes; ReadLicenseFields
            // derives its strings from it.
            return DateTime.Now;
        }

        internal static void DisposeObject(object l)
        {
            ((IDisposable)l).Dispose();
        }

        internal static bool DirectoryExists(object l)
        {
            return Directory.Exists((string)l);
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders and does not fail if
        /// the directory already exists.
        /// </summary>
        internal static object CreateDirectory(object l)
        {
            return (object)Directory.CreateDirectory((string)l);
        }

        /// <summary>
        /// A rule added to this security object takes effect only after SetDirectoryAccessControl
        /// writes the object back to the directory.
        /// </summary>
        internal static object GetDirectoryAccessControl(object l)
        {
            return (object)((DirectoryInfo)l).GetAccessControl();
        }

        /// <summary>
        /// AddAccessRule merges the rule with existing rules for the same identity instead of
        /// replacing them.
        /// </summary>
        internal static void AddFileSystemAccessRule(object l, object @as)
        {
            ((FileSystemSecurity)l).AddAccessRule((FileSystemAccessRule)@as);
        }

        internal static void SetDirectoryAccessControl(object l, object @as)
        {
            ((DirectoryInfo)l).SetAccessControl((DirectorySecurity)@as);
        }

        /// <summary>
        /// File.Create truncates an existing file, and the returned stream must be disposed by the
        /// caller.
        /// </summary>
        internal static object CreateFile(object l)
        {
            return (object)File.Create((string)l);
        }

        internal static object GetFileAccessControl(object l)
        {
            return (object)((FileInfo)l).GetAccessControl();
        }

        /// <summary>
        /// SetAccessRule replaces existing rules for the same identity and access type, unlike
        /// AddAccessRule, which merges with them.
        /// </summary>
        internal static void SetFileSystemAccessRule(object l, object @as)
        {
            ((FileSystemSecurity)l).SetAccessRule((FileSystemAccessRule)@as);
        }

        internal static void SetFileAccessControl(object l, object @as)
        {
            ((FileInfo) l).SetAccessControl((FileSecurity) @as);
        }

        /// <summary>
        /// Writing a byte array emits the raw bytes with no length prefix.
        /// </summary>
        internal static void WriteBytes(object l, object @as)
        {
            ((BinaryWriter)l).Write((byte[])@as);
        }

        internal static object FetchLicenseInfo(
      object l,
      object @as,
      object by,
      object @do,
      object id,
      object @if,
      object @in)
        {
            // The LicenseInfo result is returned boxed, and its error code and fields are read
            // through the accessors that follow.
            return (object)((IService1)l).GetLicenseInfo((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        internal static WCFServiceWebRole1.ErrorsCodes GetLicenseInfoErrorCode(object l)
        {
            return ((WCFServiceWebRole1.LicenseInfo)l).LicenseInfoErrorsCode;
        }

        internal static object GetLicenseTime(object l)
        {
            return (object)((WCFServiceWebRole1.LicenseInfo)l).time;
        }

        internal static object GetLicenseVersion(object l)
        {
            return (object)((WCFServiceWebRole1.LicenseInfo)l).version;
        }

        internal static object GetLicenseType2(object l)
        {
            return (object)((WCFServiceWebRole1.LicenseInfo)l).license_type;
        }

        internal static object GetLicenseUserName(object l)
        {
            return (object)((WCFServiceWebRole1.LicenseInfo)l).user_name;
        }

        internal static bool IsVirtualMachine(object l)
        {
            return ((WCFServiceWebRole1.LicenseInfo)l).virtual_machine;
        }

        internal static WCFServiceWebRole1.ErrorsCodes GetModuleErrorCode(object l)
        {
            return ((WCFServiceWebRole1.ModuleInfo)l).ModuleInfoErrorsCode;
        }

        internal static object GetModuleStatus(object l)
        {
            return (object)((WCFServiceWebRole1.ModuleInfo)l).status;
        }

        internal static object FetchLicenseType(
      object l,
      object @as,
      object by,
      object @do,
      object id,
      object @if)
        {
            // Unlike the other service wrappers, this one forwards five strings, not six.
            return (object)((IService1)l).GetLicenseType((string)@as, (string)by, (string)@do, (string)id, (string)@if);
        }

        internal static WCFServiceWebRole1.ErrorsCodes GetLicenseTypeErrorCode(object l)
        {
            // LicenseTypInfo exposes its error code under the field name LicenseInfoErrorsCode.
            return ((WCFServiceWebRole1.LicenseTypInfo)l).LicenseInfoErrorsCode;
        }

        internal static WCFServiceWebRole1.ErrorsCodes ActivateLicense(
      object l,
      object @as,
      object by,
      object @do,
      object id,
      object @if,
      object @in)
        {
            return ((IService1)l).Activate((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        internal static WCFServiceWebRole1.ErrorsCodes CleanUpLicense(
      object l,
      object @as,
      object by,
      object @do,
      object id,
      object @if,
      object @in)
        {
            return ((IService1)l).CleanLicense((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        internal static WCFServiceWebRole1.ErrorsCodes DeactivateLicense(
      object l,
      object @as,
      object by,
      object @do,
      object id,
      object @if,
      object @in)
        {
            return ((IService1)l).Deactivate((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        internal static WCFServiceWebRole1.ErrorsCodes StartTrialLicense(
      object l,
      object @as,
      object by,
      object @do,
      object id,
      object @if,
      object @in)
        {
            return ((IService1)l).StartTrial((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        internal static object CreateSpecificCulture(object l)
        {
            // A neutral name maps to a specific culture, for example "fr" becomes "fr-FR".
            return (object)CultureInfo.CreateSpecificCulture((string)l);
        }

        internal static bool IsBlankString(object l)
        {
            // Returns true for null, the empty string and strings made only of white space.
            return string.IsNullOrWhiteSpace((string)l);
        }

        internal static int CompareStrings(object l, object @as)
        {
            // CompareTo is culture-sensitive; a null receiver throws NullReferenceException, while
            // a null argument makes the result 1.
            return ((string)l).CompareTo((string)@as);
        }

        internal static object GetCultureByName(object l)
        {
            // GetCultureInfo returns a cached read-only culture, so passing its DateTimeFormat to
            // SetDateSeparator throws InvalidOperationException.
            return (object) CultureInfo.GetCultureInfo((string) l);
        }

        internal static object GetDateSeparator(object l)
        {
            return (object)((DateTimeFormatInfo)l).DateSeparator;
        }

        /// <summary>
        /// Contains compares ordinally and throws ArgumentNullException for a null search string.
        /// </summary>
        internal static bool StringContains(object l, object @as)
        {
            return ((string)l).Contains((string)@as);
        }

        internal static object GetDateTimeFormat(object l)
        {
            return (object)((CultureInfo)l).DateTimeFormat;
        }

        internal static object GetCultureName(object l)
        {
            return (object)((CultureInfo)l).Name;
        }

        /// <summary>
        /// The setter succeeds only on a writable DateTimeFormatInfo, such as one from a culture
        /// created with new or cloned.
        /// </summary>
        internal static void SetDateSeparator(object l, object @as)
        {
            ((DateTimeFormatInfo)l).DateSeparator = (string)@as;
        }

        internal static DateTime ParseDateTime(object l,
      object @as)
        {
            // DateTime.Parse throws FormatException when the text does not match the provider's
            // date conventions.
            return DateTime.Parse((string)l, (IFormatProvider)@as);
        }

        internal static TimeSpan GetOpenTimeout(object l)
        {
            return ((System.ServiceModel.Channels.Binding)l).OpenTimeout;
        }

        internal static TimeSpan GetSendTimeout(object l)
        {
            return ((System.ServiceModel.Channels.Binding)l).SendTimeout;
        }

        /// <summary>
        /// WebRequest.Create picks the request class by URI scheme and throws NotSupportedException
        /// for an unregistered scheme.
        /// </summary>
        internal static object CreateWebRequest(object l)
        {
            return (object)WebRequest.Create((string)l);
        }

        internal static int GetRequestTimeout(object l)
        {
            // Timeout is in milliseconds.
            return ((WebRequest)l).Timeout;
        }

        internal static object GetChannelEndpoint(object l)
        {
            return (object)((ChannelFactory)l).Endpoint;
        }

        internal static WCFServiceWebRole1.ErrorsCodes GetNetworkLicense2(
      object l,
      object @as,
      object by,
      object @do,
      object id,
      object @if,
      object @in)
        {
            return ((IService1)l).GetNetworkLicense((string)@as, (string)by, (string)@do, (string)id, (string)@if, (string)@in);
        }

        internal static object GetUtf8Encoding()
        {
            return (object) Encoding.UTF8;
        }

        internal static object GetUtf8Bytes(object l,object  @as)
        {
            return (object)((Encoding)l).GetBytes((string)@as);
        }

        /// <summary>
        /// The bytes decoded are the count bytes starting at index, so the index plus the count
        /// must not exceed the array length.
        /// </summary>
        internal static object DecodeUtf8Bytes(object l,
      object @as,
      int by,
      int @do)
        {
            return (object)((Encoding)l).GetString((byte[])@as, by, @do);
        }

        /// <summary>
        /// This getter and the ones that follow return localized resource strings from ProtMessages
        /// for the error dialogs.
        /// </summary>
        internal static object GetErrorHeaderMessage()
        {
            return (object)ProtMessages.TXT_ERR_Header;
        }

        internal static object GetUndefinedErrorMessage()
        {
            return (object)ProtMessages.TXT_ERR_UndefinedError;
        }

        internal static object GetActivationCodeEmptyMessage()
        {
            return (object)ProtMessages.TXT_ERR_ActivationCodeNoEmpty;
        }

        internal static object GetMultipleUserCodeMessage()
        {
            return (object)ProtMessages.TXT_ERR_MultipleUserCodeFind;
        }

        internal static object GetNoActivationCodeMessage()
        {
            return (object)ProtMessages.TXT_ERR_NoActiVationCodeFind;
        }

        internal static object GetNoProductCodeMessage()
        {
            return (object)ProtMessages.TXT_ERR_NoProductCodeFind;
        }

        internal static object GetNoUserCodeMessage()
        {
            return (object)ProtMessages.TXT_ERR_NoUserCodeFind;
        }

        internal static object GetWrongLicenseTypeMessage()
        {
            return (object)ProtMessages.TXT_ERR_WrongLicenseType;
        }

        internal static object GetNotAuthorizedMessage()
        {
            return (object)ProtMessages.TXT_ERR_NotAutorized;
        }

        internal static object GetNoNetworkLicenseMessage()
        {
            return (object)ProtMessages.TXT_ERR_NoNetworkLic;
        }

        internal static object GetUnknownErrorMessage()
        {
            return (object)ProtMessages.TXT_ERR_UnknownError;
        }

        internal static DialogResult ShowMessageBox(object l,object @as)
        {
            // The first argument is the message text and the second the caption; the call blocks
            // until the user closes the box.
            return MessageBox.Show((string)l, (string)@as);
        }

        internal static object GetNoInternetMessage()
        {
            return (object)ProtMessages.TXT_ERR_NoInternet;
        }

        internal static object GetNoDongleMessage()
        {
            return (object)ProtMessages.TXT_ERR_NoDongle;
        }

        internal static object GetBadMailMessage()
        {
            return (object)ProtMessages.TXT_ERR_BadMail;
        }

        /// <summary>
        /// The key name must begin with a root such as HKEY_CURRENT_USER; a missing key yields
        /// null, while a missing value in an existing key yields the supplied default.
        /// </summary>
        internal static object ReadRegistryValue(object l,object @as,object by)
        {
            return Microsoft.Win32.Registry.GetValue((string)l, (string)@as, by);
        }

        internal static void WriteRegistryValue(object l,
      object @as,
      object by)
        {
            // Registry.SetValue creates the key if needed and infers the registry value kind from
            // the runtime type of the value.
            Microsoft.Win32.Registry.SetValue((string)l, (string)@as, by);
        }

        internal static object ConcatObjects(object l,object @as)
        {
            // string.Concat on objects calls ToString on each and treats null as empty.
            return string.Concat(l, @as);
        }

        internal static object ConcatStringArray(object l)
        {
            // Null elements are treated as empty, but a null array throws ArgumentNullException.
            return (object)string.Concat((string[])l);
        }

        internal static object GetCurrentThread()
        {
            return (object)Thread.CurrentThread;
        }
    }
}
