/*
 * Sets up and queries licensing for the partial ProcessControl class through two mechanisms.
 * Licensing creates the LMX license client once, registers host-id and heartbeat callbacks, points
 * the client at a license file or path, and logs the outcome. FEarlyReturn later hands a file to
 * that same client, and LMWHeartbeatConnectionLost reacts to a lost server connection. The static
 * token methods drive a hardware token through the GardaRix.TeleToken API and share all their
 * state in ExCommon.MainDef: ReadLicense finds the token and opens a session, ReadToken exchanges
 * a first message and derives SessionKey, CheckToken sends a message encrypted under that key, and
 * FreeToken ends the session and releases the token.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using XFormation;
using System.Windows;
using System.Windows.Threading;
using PLogTools;

namespace FeatureTools
{
    /// <summary>
    /// This class uses the LMXnet provided by Xformation
    /// </summary>
    public partial class ProcessControl : IStorage
    {
        /// <summary>
        /// Passes the early return file to the license manager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReturnObject FEarlyReturn(string Filename)
        {
            // Starts with -1 and 9999u, so a caller gets these initial values back if anything
            // below throws before StoreError runs.
            ReturnObject x = new ReturnObject(FT_LogEntry.FTL_Default, Filename, -1, 9999u);

            // Any exception is swallowed, so a failure shows only through the unchanged initial
            // values of x.
            try
            {
                // Relies on the client created by Licensing.
                object lmx = KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG;
                object[] args = new object[] { ToLicenseArgument(Filename) };
                // Calls the sixth entry of GetLicenseMethods (index 5) on the client with the
                // converted filename, and treats the result as an unsigned status code.
                uint rtnCode = (uint)InvokeLicenseMethod(BindLicenseMethod(GetLicenseMethods()[5], args), lmx, args);
                // The status is both stored in the returned object and kept in a field.
                x.StoreError(rtnCode);
                CKMLDIFNJMNEAGPOEOIGIFICHNNFFJHBONKO = rtnCode;
            }
            catch (Exception)
            {

            }
            return x;
        }

        /// <summary>
        /// Setup the licensing system.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Licensing()
        {
            // Skips all setup when the check on 632 reports true.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(632)) return;
            try
            {
                // Setup runs only while the LMX client field is null, so once it is assigned,
                // later calls do nothing and this acts as one-time initialisation.
                if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG == null)
                {
                    if (JFFPEHKMIMNMBDALMMCBFJEMODALKNBCCLKL == null)
                    {
                        // The pf callback is created once and kept, because the field is checked
                        // before it is assigned.
                        JFFPEHKMIMNMBDALMMCBFJEMODALKNBCCLKL = new pf(PFEngineCallback);
                    }
                    if (StateInfo == null)
                    {
                        // Session state and the per-session pf array are both sized from
                        // GetNumSessions; for example, four sessions give four entries in each.
                        StateInfo = new int[GetNumSessions()];
                        lock (StateInfo)
                        {
                            LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD = new pf[GetNumSessions()];
                        }
                    }
                    // Allocated on every initialisation, unlike the arrays above, with one
                    // nullable slot per pf entry and every slot starting null.
                    EALBEEHKOPCEAHKLLPPKBBFFPKKDHICFFBDP = new int?[LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD.Length];
                    KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG = new LMX();
                    // PrepareLicensing runs after the client exists and before any option is set.
                    PrepareLicensing();
                    // Every further option depends on floating-license initialisation succeeding;
                    // if it fails, the flag is cleared and no callbacks or license source are
                    // configured.
                    if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG != null && KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_INIT_FLOATING_LICENSE, 1) == LMXDATA.LMX_SUCCESS)
                    {
                        // Each option failure clears the same flag but does not stop the remaining
                        // options from being set, so the flag stays true only if all of them
                        // succeeded.
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_HOSTID_COMPARE_FUNCTION, new LMX.HostidCompareCallBack(CompareHostIds)) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_HOSTID_CUSTOM, new LMX.CustomHostidCallBack(GetIDInfo)) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_HEARTBEAT_CONNECTION_LOST_FUNCTION, new LMX.HeartbeatConnectionLostCallBack(LMWHeartbeatConnectionLost)) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_HEARTBEAT_CHECKOUT_FAILURE_FUNCTION, new LMX.HeartbeatCheckoutFailureCallBack(RecheckoutFailureHandler)) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_HEARTBEAT_CHECKOUT_SUCCESS_FUNCTION, new LMX.HeartbeatCheckoutSuccessCallBack(RecheckoutSucceededHandler)) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_HEARTBEAT_EXIT_FUNCTION, new LMX.HeartbeatExitCallBack(StaticExitFunction)) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        // Heartbeat attempts are set to 3, exact version matching is turned off,
                        // and borrowing and grace are turned on.
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_AUTOMATIC_HEARTBEAT_ATTEMPTS, 3) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_EXACT_VERSION, 0) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_ALLOW_BORROW, 1) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                        if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_ALLOW_GRACE, 1) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }

                        FileStream stream = null;
                        StreamReader reader = null;

                        try
                        {
                            // An open failure is swallowed and leaves stream null, which selects
                            // the license-path branch below.
                            try { stream = System.IO.File.Open(String.Concat(MIOBCOKMGEGLFPAJEBJBANHGCLBAMCFBFDJP, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41910)), System.IO.FileMode.Open, System.IO.FileAccess.Read); } catch (Exception) { }
                            if (stream == null)
                            {
                                // Turns a null path into an empty string before passing it to the
                                // client.
                                if (String.IsNullOrEmpty(MIOBCOKMGEGLFPAJEBJBANHGCLBAMCFBFDJP)) { MIOBCOKMGEGLFPAJEBJBANHGCLBAMCFBFDJP = ""; }
                                if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_LICENSE_PATH, MIOBCOKMGEGLFPAJEBJBANHGCLBAMCFBFDJP) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }
                            }
                            else
                            {
                                reader = new System.IO.StreamReader(stream);
                                // Only the first line of the file is used as the license string,
                                // and only when the path field is non-empty.
                                if (!String.IsNullOrEmpty(MIOBCOKMGEGLFPAJEBJBANHGCLBAMCFBFDJP)) { if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.SetOption(LMXDATA.LMX_OPT_LICENSE_STRING, reader.ReadLine()) != LMXDATA.LMX_SUCCESS) { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; } }
                            }
                        }
                        catch (Exception) { }
                        finally { if (stream != null) { reader.Dispose(); if (reader != null) { stream.Close(); } } }
                    }
                    else { PHMAENOJBHGOLFFNEOHNBPFIFOBDKJHFHELD = false; }

                    // Runs whether or not the options succeeded, and is followed by four log
                    // entries that record the settings, the path, a status text and a name.
                    HeartbeatDisplay();

                    PLoggerAppActivity OutputLMWSettingsLog = new PLoggerAppActivity();
                    OutputLMWSettingsLog.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41956);
                    PostLog(OutputLMWSettingsLog);

                    PLoggerAppActivity OutputLMWSettingsLogPath = new PLoggerAppActivity();
                    OutputLMWSettingsLogPath.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41996);
                    OutputLMWSettingsLogPath.StatusDescription = MIOBCOKMGEGLFPAJEBJBANHGCLBAMCFBFDJP;
                    PostLog(OutputLMWSettingsLogPath);

                    PLoggerAppActivity OutputLMWSettingsLogStatus = new PLoggerAppActivity();
                    OutputLMWSettingsLogStatus.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(42028);
                    OutputLMWSettingsLogStatus.StatusDescription = EHAAFEDLBPCHKJADBFFJDNJHLLGNFMAHCBEI;
                    PostLog(OutputLMWSettingsLogStatus);

                    PLoggerAppActivity OutputLMWSettingsLogName = new PLoggerAppActivity();
                    OutputLMWSettingsLogName.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(42062);
                    OutputLMWSettingsLogName.StatusDescription = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(42098);
                    PostLog(OutputLMWSettingsLogName);
                }
            }
            catch (Exception)
            {
                // Any exception during setup becomes a single error log entry with no details.
                PLoggerAppActivity OutputLMWSettingsERROR = new PLoggerAppActivity();
                OutputLMWSettingsERROR.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(42124);
                PostLog(OutputLMWSettingsERROR);
            }
        }

        /// <summary>
        /// Called when the connection to the license server is lost.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LMWHeartbeatConnectionLost(string Port, int MessagePort, int LicenseIndex)
        {
            // Static handler that clears a static flag before any logging, so the flag is already
            // cleared if a later step throws.
            IFLKECGOKMCONFPEODIJKNGJDOBADNFCGPOC = false;

            ReturnObject ExpireLog = new ReturnObject();
            ExpireLog.StoreError(FT_LogEntry.FTL_ConnectionLostHandler);

            PLoggerNetwork x = new PLoggerNetwork();
            x.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(42164);
            PostLog(x);

            // The connection-lost code is reported twice, as a network log entry and through
            // NetNotifyLog.
            NetNotifyLog(ExpireLog);
        }/*LMWHeartbeatConnectionLost*/

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ReadLicense(byte sLL)
        {
            // Fills the version fields; the status from this call is overwritten by the next one.
            ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_GetVersion(ref ExCommon.MainDef.Ver, ref ExCommon.MainDef.SubVer, ref ExCommon.MainDef.APIVer);
            ExCommon.MainDef.TokenInfoTblSize = 9u;
            // TokenInfoTblSize is set to 9 just before the call and passed by reference together
            // with the first table entry; sLL is passed through unchanged.
            ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_FindToken(ref ExCommon.MainDef.TokenH, 10u, ENOCENCBLDOHFCDKHAFKIAPCJCKEKEPEIAAH, 0x00FF, sLL, ref ExCommon.MainDef.TokenInfoTblSize, ref ExCommon.MainDef.TokenInfoTbl[0]);
            // Only this status is tested: 0x0600 returns false, and any other status goes on to
            // read the serial number and start a session.
            if (ExCommon.MainDef.Status == (uint)0x0600)
            {
                return false;
            }
            ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_GetSerialNr(ExCommon.MainDef.TokenH, 10u, ref ExCommon.MainDef.SerialNr[0]);
            ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_StartSession(ExCommon.MainDef.TokenH, 1u);
            // Clears the four 16-byte exchange buffers so the next exchange starts from zeroed
            // data.
            ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.OutDataA, 16);
            ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.OutDataB, 16);
            ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.InDataA, 16);
            ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.InDataB, 16);
            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ReadToken()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(636))
            {
                // Unless the check on 636 is true, a fresh exchange is built: OutKey is reset to
                // 0, OutDataA is filled with random data, and OutDataB gets 0x01 and 0x00 in its
                // first two bytes before TVTT_Calc; otherwise the earlier buffers and Status are
                // reused.
                ExCommon.MainDef.OutKey = 0;
                GardaRix.TeleToken.TVTT_Rand(ref ExCommon.MainDef.OutDataA);
                ExCommon.MainDef.OutDataB[0] = 0x01;
                ExCommon.MainDef.OutDataB[1] = 0x00;
                GardaRix.TeleToken.TVTT_Calc(ExCommon.MainDef.OutDataA, ref ExCommon.MainDef.OutDataB);
                ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_Talk(ExCommon.MainDef.TokenH, 1, ExCommon.MainDef.OutKey, ref ExCommon.MainDef.OutDataA[0], ref ExCommon.MainDef.OutDataB[0], ref ExCommon.MainDef.InKey, ref ExCommon.MainDef.InDataA[0], ref ExCommon.MainDef.InDataB[0]);
            }
            // The session key is derived before any status is checked, from table entries chosen
            // by OutDataB[1] and InDataB[1]; after the fresh exchange above, OutDataB[1] is 0, so
            // the outgoing side uses the table's first entry.
            GardaRix.TeleToken.TVTT_CalcSessionKey(ref ExCommon.MainDef.SessionKey, KNMHPIAODKOHNGJPKBELDCHKLBPALMEJEIGO[ExCommon.MainDef.OutDataB[1]], ExCommon.MainDef.OutDataA, KNMHPIAODKOHNGJPKBELDCHKLBPALMEJEIGO[ExCommon.MainDef.InDataB[1]], ExCommon.MainDef.InDataA);
            // True needs all three checks to pass: a zero Talk status, a zero result from
            // TVTT_Check on the reply, and a zero first reply byte.
            if (ExCommon.MainDef.Status != 0)
            {
                return false;
            }
            if (GardaRix.TeleToken.TVTT_Check(ExCommon.MainDef.InDataA, ref ExCommon.MainDef.InDataB) != 0)
            {
                return false;
            }
            if (ExCommon.MainDef.InDataB[0] != 0)
            {
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool CheckToken()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(640))
            {
                // Unless the check on 640 is true, the buffers are cleared, OutKey is incremented
                // and the first outgoing byte is set to 0x02; after ReadToken reset OutKey to 0,
                // the first call here therefore sends with key 1.
                ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.OutDataA, 16);
                ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.OutDataB, 16);
                ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.InDataA, 16);
                ExCommon.ZeroMem.ZeroMemory(ref ExCommon.MainDef.InDataB, 16);
                ExCommon.MainDef.OutKey++;
                ExCommon.MainDef.OutDataB[0] = 0x02;
            }
            GardaRix.TeleToken.TVTT_Calc(ExCommon.MainDef.OutDataA, ref ExCommon.MainDef.OutDataB);
            // Both halves are encrypted with the SessionKey from ReadToken under the current
            // OutKey, and differ only in the fourth argument (0 for A, 1 for B).
            GardaRix.TeleToken.TVTT_CryptBlock(ref ExCommon.MainDef.OutDataA, ExCommon.MainDef.OutKey, ExCommon.MainDef.SessionKey, 0, 0);
            GardaRix.TeleToken.TVTT_CryptBlock(ref ExCommon.MainDef.OutDataB, ExCommon.MainDef.OutKey, ExCommon.MainDef.SessionKey, 1, 0);
            ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_Talk(ExCommon.MainDef.TokenH, 1, ExCommon.MainDef.OutKey, ref ExCommon.MainDef.OutDataA[0], ref ExCommon.MainDef.OutDataB[0], ref ExCommon.MainDef.InKey, ref ExCommon.MainDef.InDataA[0], ref ExCommon.MainDef.InDataB[0]);
            // Only the Talk status decides the result; the reply buffers are not inspected here.
            if (ExCommon.MainDef.Status == 0)
            {
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool FreeToken()
        {
            // TVTT_FreeToken is called only if ending the session returned zero; otherwise false
            // is returned at once.
            ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_EndSession(ExCommon.MainDef.TokenH);
            if (ExCommon.MainDef.Status != 0)
            {
                return false;
            }
            ExCommon.MainDef.Status = GardaRix.TeleToken.TVTT_FreeToken(ExCommon.MainDef.TokenH);
            if (ExCommon.MainDef.Status == 0) { return true; } else { return false; }
        }
    }
}
