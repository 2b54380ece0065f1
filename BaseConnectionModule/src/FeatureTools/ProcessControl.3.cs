/*
 * Keeps a static table of delegates, LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD, and reads host
 * identifiers through XFormation.LMX. The table is filled, read and counted only while holding a
 * monitor on the StateInfo int array. InitHandlers fills the table slots with one of two delegates
 * bound to this instance. GetHandler maps an index through StateInfo into the table, and
 * ComputeCode uses GetHandler to produce a ulong while also writing a three-byte buffer.
 * BuildHostIdText walks a list of host ID types, splits each comma-separated result and joins the
 * parts into one string. GetIDInfo and GetHostId ask for the LMX_HOSTID_CUSTOM type, through
 * either the shared LMX field or a new instance.
 */
using System;
using System.ServiceModel.Channels;
using PLogTools;
using System.ServiceModel;
using S3 = XFormation.LMX;
using static OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;

namespace FeatureTools
{
    public partial class ProcessControl : IStorage
    {
        /// <summary>
        /// Loops until a read made under the StateInfo lock leaves state non-negative, then returns
        /// the table entry whose position is stored at StateInfo[index]. index is therefore a
        /// position in StateInfo, not in the table, and the value found there must be a valid table
        /// index. Example: StateInfo[0] = 3, index = 2 and StateInfo[2] = 5 return the entry at
        /// table position 5. A negative StateInfo[0] leaves state negative, so the loop calls
        /// AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL with 20 and tries again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ProcessControl.pf GetHandler(int index)
        {
            // state holds the last StateInfo[0] read under the lock; while it is negative the loop
            // keeps going.
            int state = 0;
            pf handler = null;
            bool lockTaken = false;
            bool resetLockTaken = false;
            int[] resetLock = null;
            int[] stateLock = null;
            DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM();
            if (!HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL())
            {
                resetLockTaken = false;
                try
                {
                    // Uses the same StateInfo monitor as the loop below, so this write of -1 into
                    // slot 0 cannot interleave with the loop's reads; the ref flag ensures
                    // resetLock reaches bcw only if Enter acquired it.
                    System.Threading.Monitor.Enter((object) (resetLock = ProcessControl.StateInfo), ref resetLockTaken);
                    if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM() && DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                        ProcessControl.StateInfo[0] = -1;
                }
                finally
                {
                    if (resetLockTaken)
                        bcw((object) resetLock);
                }
                // From here state is -1, so the loop can return only after it reads a non-negative
                // StateInfo[0].
                state = -1;
                handler = null;
                if (!HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL())
                    AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(20);
            }
            while (true)
            {
                // lockTaken is reset on each pass, so a pass whose Enter fails does not hand a
                // lock object to bcw.
                lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter((object) (stateLock = ProcessControl.StateInfo), ref lockTaken);
                    bool readState;
                    // A non-negative slot 0 is read directly; otherwise slot 0 is first forced to
                    // -1, and the checks decide whether that -1 is read into state or state keeps
                    // its earlier value.
                    if (!HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL() && ProcessControl.StateInfo[0] >= 0)
                    {
                        readState = true;
                    }
                    else
                    {
                        ProcessControl.StateInfo[0] = -1;
                        readState = !HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL() && DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM();
                    }
                    if (readState)
                        state = ProcessControl.StateInfo[0];
                    // The entry is looked up when the value read is non-negative, or when nothing
                    // was read, in which case the earlier state decides whether it is returned.
                    if (!readState || state >= 0)
                        handler = ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD[ProcessControl.StateInfo[index]];
                }
                finally
                {
                    if (lockTaken)
                        bcw((object) stateLock);
                }
                // Only a non-negative state ends the loop, and by then the finally has already
                // passed the lock object to bcw.
                if (state >= 0)
                    return handler;
                AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(20);
            }
        }
        /// <summary>
        /// Maps a host ID type code to a name: codes 1, 2, 5 and 6 each get a string that
        /// FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI returns for a fixed number. Codes 3, 4 and any
        /// other code return the empty string set at the start.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetHostIdTypeName(uint type)
        {
            string str = "";
            switch (type)
            {
                case 1:
                    str = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41502);
                    break;
                case 2:
                    str = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41462);
                    break;
                case 3:
                case 4:
                    break;
                case 5:
                    str = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41482);
                    break;
                case 6:
                    str = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41522);
                    break;
                default:
                    // The results of these calls are discarded, so an unlisted code still returns
                    // the empty string.
                    HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL();
                    DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM();
                    break;
            }
            return str;
        }
        /// <summary>
        /// Joins every host ID that lmx reports for each type in the
        /// GFONFCKPBOIPICJPHIJELNILPDBNDGJECIHJ array into one string. The work runs as a
        /// step-driven loop, and each switch case names the next step. HostidSimple is asked for
        /// each type's IDs: a failing call skips that type, otherwise the result is split on commas
        /// and each non-empty part is appended. forUser chooses between two output formats.
        /// Example: types {1, 2}, where HostidSimple(1) yields "A,,B", appends A and then B for
        /// type 1 before moving on to type 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string BuildHostIdText(XFormation.LMX lmx, bool forUser)
        {
            // The while loop keeps dispatching on step until CheckType finds typeIndex past the
            // end of types and returns text.
            const int NextItem = 0, NextType = 1, CheckType = 2, ReadType = 3, Split = 4, LoadTypes = 5, TakeItem = 6, RestartTypes = 7;
            string text = null;
            string hostId = null;
            bool first = false;
            uint type = 0;
            char[] separators = null;
            string item = null;
            uint[] types = null;
            int typeIndex = 0;
            char[] comma = null;
            string[] items = null;
            int itemIndex = 0;
            int step;
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(608))
            {
                step = NextItem;
            }
            else
            {
                text = "";
                hostId = "";
                if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                {
                    // first is set only on this path and is cleared after the first appended part;
                    // it controls which separators TakeItem adds.
                    first = true;
                    step = LoadTypes;
                }
                else
                {
                    step = RestartTypes;
                }
            }
            while (true)
            {
                switch (step)
                {
                    case LoadTypes:
                        types = GFONFCKPBOIPICJPHIJELNILPDBNDGJECIHJ;
                        step = RestartTypes;
                        break;
                    case RestartTypes:
                        typeIndex = 0;
                        step = CheckType;
                        break;
                    case CheckType:
                        if (typeIndex >= types.Length)
                            return text;
                        step = ReadType;
                        break;
                    case ReadType:
                        type = types[typeIndex];
                        hostId = "";
                        // A non-success result jumps to NextType, so a type the library cannot
                        // report adds nothing to text.
                        if (XFormation.LMXDATA.LMX_SUCCESS != lmx.HostidSimple(type, out hostId))
                        {
                            step = NextType;
                            break;
                        }
                        DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM();
                        if (HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL())
                        {
                            // Depending on the checks, this continues either at NextItem with the
                            // current parts or at LoadTypes, which reloads types and restarts from
                            // typeIndex 0.
                            step = DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM() ? NextItem : LoadTypes;
                            break;
                        }
                        comma = new char[1];
                        comma[0] = ',';
                        step = Split;
                        break;
                    case Split:
                        separators = comma;
                        // RemoveEmptyEntries is passed with the comma, so "A,,B" gives two parts
                        // rather than three; itemIndex is reset because items now belongs to the
                        // current type.
                        items = (string[]) AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object) hostId, (object) separators, System.StringSplitOptions.RemoveEmptyEntries);
                        itemIndex = 0;
                        step = NextItem;
                        break;
                    case NextItem:
                        // After the last part of a type, control goes to NextType and then
                        // CheckType.
                        step = itemIndex < items.Length ? TakeItem : NextType;
                        break;
                    case NextType:
                        typeIndex++;
                        step = CheckType;
                        break;
                    case TakeItem:
                        item = items[itemIndex];
                        // Every part except the first gets the string decoded from 41544 appended
                        // before it. If the check passes instead, control returns to Split, which
                        // re-splits the same hostId and restarts at part 0.
                        if (!first)
                        {
                            if (HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL())
                            {
                                step = Split;
                                break;
                            }
                            text = (string) bey((object) text, (object) OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41544));
                        }
                        // Non-user output formats the running text, the converted type code and
                        // the part with a decoded format string. User output passes the raw type
                        // code instead and prefixes only the very first part with a further
                        // decoded string.
                        if (!forUser)
                        {
                            text = string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41584), (object) text, AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(type), (object) item);
                        }
                        else
                        {
                            if (first)
                                text = (string) bey((object) text, (object) OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41550));
                            text = (string) AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object) OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41558), (object) text, (object) type, (object) item);
                        }
                        // Clearing first here means every later part, across all types, receives
                        // the separator.
                        first = false;
                        itemIndex++;
                        step = NextItem;
                        break;
                }
            }
        }
        /// <summary>
        /// Fills HostIDList and HostIDCount from the shared LMX field for the LMX_HOSTID_CUSTOM
        /// type. Both outputs are set to null and 0 first. If the check fails, or Hostid throws
        /// (including when the field is null), the caller gets that empty result, because the catch
        /// swallows every Exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetIDInfo(out XFormation.LMX_HOSTID[] HostIDList, out int HostIDCount)
        {
            XFormation.LMX_HOSTID[] hostIds;
            int count;
            HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL();
            HostIDList = null;
            HostIDCount = 0;
            try
            {
                hostIds = (XFormation.LMX_HOSTID[]) null;
                count = 0;
                if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                    KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.Hostid(XFormation.LMXDATA.LMX_HOSTID_CUSTOM, out hostIds, out count);
                // The outputs are copied only after Hostid returns, so a throw inside Hostid
                // leaves them at null and 0.
                HostIDList = hostIds;
                HostIDCount = count;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the LMX_HOSTID_CUSTOM host ID string, or null when a new instance cannot be set
        /// up or an exception is raised. If the shared LMX field is set, it is queried directly.
        /// Otherwise a temporary LMX is created, its setup result from bcx is compared with
        /// LMX_SUCCESS, and it is queried and then passed to bcr.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetHostId(bool ForUser)
        {
            S3 lmx = null;
            string hostId = null;
            string id;
            PLogTools.PLoggerAppActivity loggerAppActivity;
            try
            {
                id = "";
                bool opened;
                if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG != null)
                {
                    // When the check passes, the shared instance's result is returned as is, and
                    // no second LMX is created.
                    KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.HostidSimple(XFormation.LMXDATA.LMX_HOSTID_CUSTOM, out id);
                    if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                    {
                        hostId = id;
                        return hostId;
                    }
                    opened = true;
                }
                else
                {
                    HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL();
                    if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                    {
                        lmx = new XFormation.LMX();
                        // A setup result other than LMX_SUCCESS returns null before any host ID is
                        // read.
                        if (bcx((object) lmx) != XFormation.LMXDATA.LMX_SUCCESS)
                            return (string) null;
                        opened = true;
                    }
                    else
                    {
                        opened = false;
                    }
                }
                if (opened)
                {
                    lmx.HostidSimple(XFormation.LMXDATA.LMX_HOSTID_CUSTOM, out id);
                    // After its single query, the temporary instance goes to bcr and the local
                    // reference is cleared.
                    bcr((object) lmx);
                    lmx = (XFormation.LMX) null;
                }
                while (true)
                {
                    hostId = id;
                    if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                        return hostId;
                    bcr((object) lmx);
                    lmx = (XFormation.LMX) null;
                }
            }
            catch (System.Exception)
            {
                // Any exception produces one activity log entry, whose title is a decoded string
                // and which is handed to bct; the method then falls through to return null.
                loggerAppActivity = new PLogTools.PLoggerAppActivity();
                loggerAppActivity.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41608);
                bct((object) loggerAppActivity);
            }
            return (string) null;
        }
        /// <summary>
        /// Returns the current value of the static field CKMLDIFNJMNEAGPOEOIGIFICHNNFFJHBONKO
        /// without taking the StateInfo lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static uint GetResult()
        {
            return ProcessControl.CKMLDIFNJMNEAGPOEOIGIFICHNNFFJHBONKO;
        }
        /// <summary>
        /// Returns a value under the StateInfo lock. A return inside the try fixes its value before
        /// the inner finally runs, so that finally's increment of count does not change the result.
        /// With a non-empty table, the first pass sets count to 0, index drops to -1, and the
        /// method returns 0. With an empty table the loop body never runs, count stays null, and
        /// the method returns 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CountHandlers()
        {
            int? count = new int?();
            bool lockTaken = false;
            int[] lockObject = null;
            HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL();
            DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM();
            while (true)
            {
                int index;
                int? current;
                try
                {
                    System.Threading.Monitor.Enter((object) (lockObject = ProcessControl.StateInfo), ref lockTaken);
                    index = 0;
                    while (index < ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD.Length)
                    {
                        try
                        {
                            count = new int?(index);
                            if ((index = index - 1) < 0)
                            {
                                return count.Value;
                            }
                            else
                            {
                                if (ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD[index = index - 1] != null)
                                    count = new int?(ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD.Length - index);
                                return count.Value;
                            }
                        }
                        catch (Exception)
                        {
                            return count.Value;
                        }
                        finally
                        {
                            current = count;
                            if (!current.HasValue)
                            {
                                count = default(int?);
                            }
                            else { count = new int?(current.GetValueOrDefault() + 1); }
                        }
                    }
                }
                finally
                {
                    // The lock object reaches bcw only when Enter succeeded, and this finally also
                    // runs when the method leaves through a return inside the try.
                    if (lockTaken)
                        bcw((object) lockObject);
                }
                if (!count.HasValue)
                    return 1;
                if (!HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL())
                    return count.Value;
            }
        }
        /// <summary>
        /// Fills the static table under the StateInfo lock, putting one of two delegates in each
        /// slot. A slot gets the DJHJNOLIDHJBOFNOLIBJDDAELGFDNPDCIBLC delegate when bcs accepts the
        /// value built from bfk(33554724) and the slot number, and the
        /// OFLKPOCNGGOGFLBNICBDCIFLMAFGMKDGLAIB delegate otherwise. Each delegate is created at
        /// most once per call and shared by every slot that receives it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitHandlers()
        {
            int num = 0;
            bool lockTaken = false;
            pf defaultHandler = null;
            pf definedHandler = null;
            int[] lockObject = null;
            // This early return happens before the lock is taken and leaves the table unchanged.
            if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM() && !OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(612))
                return;
            defaultHandler = null;
            definedHandler = null;
            lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object) (lockObject = ProcessControl.StateInfo), ref lockTaken);
                if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                {
                    // A table whose slot 0 is already set is left as it is; the finally still
                    // hands the lock to bcw.
                    if (ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD[0] != null)
                        return;
                    // num is the first slot to fill: 0 here, or 1 on the other paths, in which
                    // case this call does not write slot 0.
                    if (DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                        num = 0;
                    else
                        ++num;
                }
                else
                {
                    ++num;
                }
                while (num < ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD.Length)
                {
                    if (bcs(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(bfk(33554724)), (object) num)))
                    {
                        ProcessControl.pf[] pfArray1 = ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD;
                        int index1 = num;
                        if (definedHandler == null)
                            definedHandler = new pf(this.DJHJNOLIDHJBOFNOLIBJDDAELGFDNPDCIBLC);
                        pfArray1[index1] = definedHandler;
                    }
                    else
                    {
                        ProcessControl.pf[] pfArray2 = ProcessControl.LBDNPNALJDCOMGBNNFCFNHKALPLBDFJDIMHD;
                        int index2 = num;
                        if (defaultHandler == null)
                            defaultHandler = new pf(this.OFLKPOCNGGOGFLBNICBDCIFLMAFGMKDGLAIB);
                        pfArray2[index2] = defaultHandler;
                    }
                    ++num;
                }
            }
            finally
            {
                if (lockTaken)
                    bcw((object) lockObject);
            }
        }
        /// <summary>
        /// Writes up to three bytes into the static NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP buffer and
        /// returns the ulong that bfp builds from a handler result and twice
        /// LODPJAIBGLAOFPPHBJKHLACDGPNPIICPDEKG.Value. firstSlot sets where writing starts: 0
        /// writes slots 0 to 2, 1 writes slots 1 and 2, 2 writes slot 2, and 3 writes none. Only
        /// the firstSlot 0 path allocates a fresh byte[3] and searches for name; the other paths
        /// write into whatever buffer the field already holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ulong ComputeCode(string name)
        {
            int index = 0;
            int handlerIndex = 0;
            int firstSlot;
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(616))
            {
                firstSlot = HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL() ? 3 : 1;
            }
            else
            {
                index = 0;
                HMDPOEFDIBJKGAIIKODAJBEOOKPIKBLDDPLL();
                if (!DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                {
                    firstSlot = 2;
                }
                else if (!DHDDMPMBFOFEOFJJDLELKJNIFNHJPJLKDAFM())
                {
                    firstSlot = 1;
                }
                else
                {
                    // Linear search: index stops at the first AMJLIABGBKLPKGPEDEOPPLCCKGEMKKCLNKKA
                    // element that bew matches against name. That index then offsets both the
                    // stored bytes and the handler lookups below.
                    while (index <= AMJLIABGBKLPKGPEDEOPPLCCKGEMKKCLNKKA.Length && !bew((object)AMJLIABGBKLPKGPEDEOPPLCCKGEMKKCLNKKA[index], (object)name))
                        index++;
                    NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP = new byte[3];
                    firstSlot = 0;
                }
            }
            // Each slot holds the same derived value plus its slot number, so a base of 10 gives
            // bytes 10, 11 and 12. In the default unchecked context the byte cast keeps only the
            // low 8 bits, so a base of 255 wraps slot 1 to 0.
            if (firstSlot <= 0)
                NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP[0] = (byte) (int) AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(bfk(33554724))), index);
            if (firstSlot <= 1)
                NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP[1] = (byte) ((int) AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(bfk(33554724))), index) + 1);
            if (firstSlot <= 2)
            {
                NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP[2] = (byte) ((int) AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(bfk(33554724))), index) + 2);
                // handlerIndex is the first element of the array from bfo plus index. GetHandler
                // uses it as a StateInfo position, so it must lie inside StateInfo. The result
                // passed to bcy here is discarded.
                handlerIndex = (int) ((Array) bfo(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(bfk(33554724)))).GetValue(0) + index;
                bcy((object)GetHandler(handlerIndex));
            }
            // The final handler position is the value AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL returns
            // for System.Enum.GetValues of that type with 0, plus index. That handler goes through
            // bcy, and bfp combines the result with 2 *
            // LODPJAIBGLAOFPPHBJKHLACDGPNPIICPDEKG.Value.
            return bfp(bcy((object) GetHandler((int) AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object) System.Enum.GetValues(AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(bfk(33554724))), 0) + index)), 2 * ProcessControl.LODPJAIBGLAOFPPHBJKHLACDGPNPIICPDEKG.Value);
        }
    }

}
