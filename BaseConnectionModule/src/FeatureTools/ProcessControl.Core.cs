using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using XFormation;
using PLogTools;

namespace FeatureTools
{
    /// <summary>
    /// The members of ProcessControl that the other pieces and ProtectionMockup call and that no piece holds:
    /// checkout and feature info through the LM-X client, the setup steps, and the names under which the
    /// pieces reach the fields of ProcessControl.cs and the helpers of ProcessControl.6.cs (the pieces' names
    /// are kept; each is joined here to the member it stands for).
    /// </summary>
    public partial class ProcessControl : IStorage
    {
        #region Table names (their text is not in the repository)
        private const string _mod_Filter1_ = "";
        private const string _mod_Filter2_ = "";
        private const string _mode_name_ = "";
        private const string _mode_NAME_ = "";
        private const string _TM_1_ = "", _TM_2_ = "", _TM_3_ = "", _TM_4_ = "", _TM_8_ = "", _TM_9_ = "",
                             _TM_a_ = "", _TM_b_ = "", _TM_c_ = "", _TM_c2_ = "";
        #endregion

        #region Fields reached under other names
        private static LMX KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG { get { return LMXObj; } set { LMXObj = value; } }
        private static pf[] LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD { get { return mSchema; } set { mSchema = value; } }
        private static pf JFFPEHKMIMNMBDALMMCBFJEMODALKNBCCLKL { get { return CurrentSchema; } set { CurrentSchema = value; } }
        private bool PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD { get { return mLicenseResult; } set { mLicenseResult = value; } }
        private string MIOBCOKMGEGLFPAJEBJBANHGCLBAMCFBFDJP { get { return mLicenseFolder; } set { mLicenseFolder = value; } }
        private string EHAAFEDLBPCHKJADBFFJDNJHLLGNFMAHCBEI { get { return mServicePath; } }
        private int?[] EALBEEHKOPCEAHKLLPPKBBFFPKKDHICFFBDP { get { return mPluginsCriticalError; } set { mPluginsCriticalError = value; } }
        private byte[] NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP { get { return mLicenseInfo; } set { mLicenseInfo = value; } }
        private string[] AMJLIABGBKLPKGPEDEOPPLCCKGEMKKCLNKKA { get { return LogicalNames2; } }
        private string[] IJILILOEBGANIMMBAKIGOFGNMECPCIOIKEPF { get { return LogicalNames; } }
        private static int? LODPJAIBGLAOFPPHBJKHLACDGPNPIICPDEKG { get { return _cid_; } }
        private static byte[][] KNMHPIAODKOHNGJPKBELDCHKLBPALMEJEIGO { get { return PRegProtocols; } }
        private static List<ulong> IBCBFDPKMEELNMAMDMAKGJPIPCNCPFJNPGHJ { get { return xsContexts; } }
        private static uint[] GFONFCKPBOIPICJPHIJELNILPDBNDGJECIHJ { get { return ErrorMarks; } }
        private static int[] MAALOPJBGKFFDKKFADIEIIHIABDKKPNGPOPJ { get { return XScheduleLocks; } }
        private static bool IFLKECGOKMCONFPEODIJKNGJDOBADNFCGPOC { get { return WriteAccess; } set { WriteAccess = value; } }
        private static uint CKMLDIFNJMNEAGPOEOIGIFICHNNFFJHBONKO { get { return ConnectionState; } set { ConnectionState = value; } }
        /// <summary>
        /// Owner id of the token search; its value is not in the repository.
        /// </summary>
        private static uint ENOCENCBLDOHFCDKHAFKIAPCJCKEKEPEIAAH;
        #endregion

        #region Licence client
        /// <summary>
        /// Checks out a feature. The result keeps -1 features and code 9999 when there is no client or the
        /// call throws, as in FEarlyReturn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReturnObject FGet(string Feature)
        {
            ReturnObject x = new ReturnObject(FT_LogEntry.FTL_Default, Feature, -1, 9999u);
            try
            {
                if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG != null)
                {
                    uint rtnCode = KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.Checkout(Feature);
                    x.StoreError(rtnCode);
                    CKMLDIFNJMNEAGPOEOIGIFICHNNFFJHBONKO = rtnCode;
                }
            }
            catch (Exception)
            {
            }
            return x;
        }

        /// <summary>
        /// The licence record of a feature, or null when the client has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LMX_FEATURE_INFO FInfo(string Feature)
        {
            LMX_FEATURE_INFO info = new LMX_FEATURE_INFO();
            if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG != null && KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.GetFeatureInfo(Feature, info) == LMXDATA.LMX_SUCCESS)
                return info;
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitXService()
        {
            Licensing();
        }

        /// <summary>
        /// Starts the new client before its options are set; a client that does not start clears the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareLicensing()
        {
            if (bcx(KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG) != LMXDATA.LMX_SUCCESS)
                PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false;
        }

        /// <summary>
        /// One session per entry of the GUID table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetNumSessions()
        {
            return AMJLIABGBKLPKGPEDEOPPLCCKGEMKKCLNKKA.Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HeartbeatDisplay()
        {
            PLoggerNetwork Log = new PLoggerNetwork();
            Log.Title = "";
            Log.Count = IBCBFDPKMEELNMAMDMAKGJPIPCNCPFJNPGHJ.Count;
            PostLog(Log);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void NetNotifyLog(ReturnObject RetObj)
        {
            if (InfoMessageFunction != null && RetObj.LogEntryType == FT_LogEntry.FTL_ConnectionLostHandler)
                InfoMessageFunction(FT_MessageEvents_Info.FT_ConnectionLost);
        }

        /// <summary>
        /// The list of client methods that FEarlyReturn calls by position is not in the repository.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MethodInfo[] GetLicenseMethods()
        {
            return new MethodInfo[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object ToLicenseArgument(string Value)
        {
            return Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MethodInfo BindLicenseMethod(MethodInfo Method, object[] Args)
        {
            return Method;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object InvokeLicenseMethod(MethodInfo Method, object Target, object[] Args)
        {
            return Method.Invoke(Target, Args);
        }
        #endregion

        #region Handlers of the handler table (the only members of the form pf)
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string PFEngineCallback() { return GetProtectedText(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string DJHJNOLIDHJBOFNOLIBJDDAELGFDNPDCIBLC() { return GetPrimaryTableText(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string OFLKPOCNGGOGFLBNICBDCIFLMAFGMKDGLAIB() { return GetSecondaryTableText(); }
        #endregion

        #region Opaque predicates: the first always holds, the second never
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM() { return true; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL() { return false; }
        #endregion

        #region Helpers of ProcessControl.6.cs under the names the pieces call
        private bool bcs(object a) { return IsNullOrEmpty(a); }
        private object beu(object a, object b) { return FormatValue(a, b); }
        private int bcu(object a) { return GetLength(a); }
        private object bcv(object a) { return ToCharArray(a); }
        private object bef() { return CreateMd5(); }
        private object bev(object a, object b) { return GetResourceString(a, b); }
        private object beg() { return GetProtectionTexts(); }
        private bool bew(object a, object b) { return StringEquals(a, b); }
        private object bex(object a, object b) { return FormatArgs(a, b); }
        private string[] OAGBGCDGPOLCHCLLHLNBPLFPEBJNFELFEMAE(byte[] a) { return LogicalName2TableName(a); }
        private byte AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(char a) { return ToByte(a); }
        private object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(bool a) { return GetHostIdentifier(a); }
        private object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object a, object b, object c) { return Format(a, b, c); }
        private static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object a, object b, object c, object d) { return Format(a, b, c, d); }
        private static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object a, object b, StringSplitOptions c) { return Split(a, b, c); }
        private static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(uint a) { return GetStatusText(a); }
        private static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(int a) { Sleep(a); }
        private static Type AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(RuntimeTypeHandle a) { return GetTypeFromHandle(a); }
        private static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(Type a) { return GetEnumValues(a); }
        private static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(Type a, object b) { return GetEnumName(a, b); }
        private static object AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object a, int b) { return GetArrayValue(a, b); }
        private static bool bct(object a) { return PostLogElement(a); }
        private static uint bcx(object a) { return InitLicenseHandle(a); }
        private static void bcr(object a) { FreeLicenseHandle(a); }
        private static void bcw(object a) { ExitMonitor(a); }
        private static object bcy(object a) { return InvokeCallback(a); }
        private static object bey(object a, object b) { return ConcatStrings(a, b); }
        private static RuntimeTypeHandle bfk(int a) { return ResolveTypeHandle(a); }
        private static object bfo(Type a) { return ListEnumValues(a); }
        private static ulong bfp(object a, int b) { return ToUInt64(a, b); }
        private static object LAKPHAOOOMGGOEEAIANIJCHPDNLPKDBPBGDC(uint a) { return GetHostIdTypeName(a); }
        #endregion

        #region Helpers that ProcessControl.6.cs calls and holds under no other name
        private static void bff(object name, object text) { ((AssemblyName)name).Name = (string)text; }
        private static Type bdb(object name) { return Type.GetType((string)name); }
        /// <summary>
        /// The table entry, as it is.
        /// </summary>
        private static object bed(object entry) { return entry; }
        /// <summary>
        /// Which position these two pick is not in the repository: the first.
        /// </summary>
        private static int bee(object values) { return 0; }
        private static int BKCPHMMDOGAPCPOOOEDGMACKOCBCNIOIBFDI() { return 0; }
        #endregion
    }

    /// <summary>
    /// Status texts of the seat protection; the text is not in the repository.
    /// </summary>
    internal static class SeatProtectionOperationStatus
    {
        internal const string TransferedMessage = "";
    }

    /// <summary>
    /// Licence bookkeeping that the exit paths call; what it recorded is not in the repository.
    /// </summary>
    internal static class LicenseManagement
    {
        internal static void DCBEKBMEMBJMBKA()
        {
        }

        internal static void MarkDeletion()
        {
        }
    }
}
