/*
 * Wraps a ProtTools instance built over a shared ProtStruct and exposes a small public API to show
 * the management dialog, initialize, finish, test for a dongle and ask whether a named module is
 * enabled. The constructor sets the calling thread's UI culture and creates both objects, so it
 * must run before any other member. CProtGInit sets up the tools with mode 1 and no reload. Each
 * public method reaches ProtTools through static helpers that take plain object arguments and cast
 * them back. CProtGCheck returns false for every module while protStruct.GLOBAL_INIT_OK is false.
 */
namespace NorvaRo.Licensing.Interface
{
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using NorvaRo.Licensing.ProdValues;

    public partial class CProtG
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CProtG(string cultureName, ProtStructVProd vP)
        {
            RegisterInstance((object) this);
            // Only CurrentUICulture of the calling thread changes. An unknown culture name makes
            // the CultureInfo constructor throw before protStruct and protTools are assigned.
            SetThreadCulture(GetCurrentThread(), new CultureInfo(cultureName));
            protStruct = new ProtStruct();
            // protTools gets the same ProtStruct reference that the dialog and CProtGCheck read
            // later.
            protTools = new ProtTools(protStruct, vP);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CProtGManage()
        {
            ProtF form = new ProtF(protStruct, protTools);
            // ShowDialog blocks until the form closes, so the checks below run only after the user
            // is done.
            form.ShowDialog();
            // File protection runs only when global init succeeded and the dongle check passes,
            // and its result is discarded.
            if (protStruct.GLOBAL_INIT_OK && CheckHardDongle(protTools, true))
            {
                CheckFileProtection(protTools, 1);
            }
            // The dialog's mustReInit flag is returned whatever the checks above found.
            return form.mustReInit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CProtGInit()
        {
            return InitializeTools(protTools, 1, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CProtGFinish()
        {
            return protTools.Finalize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CProtGDongle()
        {
            return IsDongleAvailable((object)protTools, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtStruct.PROT_TYP CProtGType()
        {
            // This value is static on ProtStruct and is not held by this instance.
            return ProtStruct.PROD_PROTTYP_VAL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CProtGCheck(string mod)
        {
            // The gates run in order: init flag, then the dongle check without a message, then
            // network. The first failure returns false before any module code is looked at.
            if (protStruct.GLOBAL_INIT_OK == false)
            {
                return false;
            }
            if (protTools.IsHardDongle(false) == false)
            {
                return false;
            }
            if (IsNetworkAvailable((object)protTools) == false)
            {
                return false;
            }
            // MOD_CODES and MOD_CODE_VAL are parallel arrays scanned over the first MOD_NUM
            // entries, and the first matching code decides. With codes {"A","B"} and values
            // {true,false}, "B" gives false and "C" falls through to false.
            for (int index = 0; index < protTools.prodVal.MOD_NUM; index++)
            {
                // The comparison is ordinal and case-sensitive, and a null mod matches only a null
                // code.
                if (AreStringsEqual((object)protTools.prodVal.MOD_CODES[index], (object)mod))
                {
                    return protTools.prodVal.MOD_CODE_VAL[index];
                }
            }
            return false;
        }

        private ProtStruct protStruct;
        private ProtTools protTools;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread()
        {
            return Thread.CurrentThread;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreadCulture(object l, object @as)
        {
            ((Thread)l).CurrentUICulture = (CultureInfo)@as;
        }

        /// <summary>
        /// These helpers cast their object argument to ProtTools, so passing any other type throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckHardDongle(object l, bool showMsg)
        {
            return ((ProtTools) l).IsHardDongle(showMsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckFileProtection(object l, int mode)
        {
            return ((ProtTools) l).FileProt(mode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InitializeTools(object l, int mode, bool reload)
        {
            return ((ProtTools) l).Initialize(mode, reload);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDongleAvailable(object l, bool showMsg)
        {
            return ((ProtTools) l).IsDongle(showMsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNetworkAvailable(object l)
        {
            return ((ProtTools) l).IsNetworkOK();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object l, object @as)
        {
            // Casting null to string succeeds, so two null arguments compare equal.
            return (string) l == (string) @as;
        }
    }
}
