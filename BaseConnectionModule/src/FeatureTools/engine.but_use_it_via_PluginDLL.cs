using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading;

using XFormation;
using PLogTools;

namespace FeatureTools
{
    public partial class ProcessControl: IStorage
    {
        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CompareByteArrays(byte[] First, byte[] Second)
        {
            // Null or empty input never compares as equal.
            if (First == null || Second == null)
                return false;

            if (First.Length == 0 || Second.Length == 0)
                return false;

            // Stops at the first differing byte.
            for (int Index = 0; Index < First.Length; Index++)
                if (Index >= Second.Length || First[Index] != Second[Index])
                    return false;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static uint CompareHostIds(LMX_KEY_HOSTID_TYPE HostIdType, LMX_HOSTID[] RequiredIds, LMX_HOSTID[] PresentIds)
        {
            // Only the default host ID type is accepted. Any other type, or a null required list,
            // counts as a bad host ID.
            if (HostIdType != default(LMX_KEY_HOSTID_TYPE) || RequiredIds == null)
                return LMXDATA.LMX_BAD_HOSTID;

            // Every required ID needs a present ID with the same type and value. An empty required
            // list therefore succeeds.
            foreach (LMX_HOSTID RequiredId in RequiredIds)
            {
                bool Found = false;

                foreach (LMX_HOSTID PresentId in PresentIds)
                    if (RequiredId.nHostidType == PresentId.nHostidType
                        && RequiredId.sValue == PresentId.sValue)
                    {
                        Found = true;
                        break;
                    }

                if (!Found)
                    return LMXDATA.LMX_BAD_HOSTID;
            }

            return LMXDATA.LMX_SUCCESS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RecheckoutFailureHandler(ulong ChSumFeature, int Param, uint ErrorCode)
        {
            // The ulong checksum is cast to uint, keeping only the low 32 bits, so 0x100000002 is
            // stored as 2. The succeeded handler uses the same cast, so both refer to the same
            // entry.
            IBCBFDPKMEELNMAMDMAKGJPIPCNCPFJNPGHJ.Remove((uint)ChSumFeature);

            ReturnObject RetObj = new ReturnObject();
            RetObj.StoreError(FT_LogEntry.FTL_RecheckoutFailureHandler);

            PLoggerNetwork Log = new PLoggerNetwork();
            Log.Title = "";
            Log.ChSumFeature = ChSumFeature;
            PostLog(Log);

            PostError(RetObj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RecheckoutSucceededHandler(ulong ChSumFeature, int Param)
        {
            // The flag is set before the list update and logging. KillProcess clears it again.
            IFLKECGOKMCONFPEODIJKNGJDOBADNFCGPOC = true;

            // Removing before adding keeps this checksum from being listed twice across repeated
            // successful rechecks.
            IBCBFDPKMEELNMAMDMAKGJPIPCNCPFJNPGHJ.Remove((uint)ChSumFeature);
            IBCBFDPKMEELNMAMDMAKGJPIPCNCPFJNPGHJ.Add((uint)ChSumFeature);

            ReturnObject RetObj = new ReturnObject();
            RetObj.StoreError(FT_LogEntry.FTL_RecheckoutSucceecedHandler);

            PLoggerNetwork Log = new PLoggerNetwork();
            Log.Title = "";
            Log.ChSumFeature = ChSumFeature;
            PostLog(Log);

            PostError(RetObj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void __()
        {
            ReturnObject RetObj = new ReturnObject();

            RetObj.StoreError(FT_LogEntry.FTL_ExternalOrder);

            PLoggerAppActivity Log = new PLoggerAppActivity();
            Log.Title = "";
            PostLog(Log);

            LicenseManagement.DCBEKBMEMBJMBKA();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetStaticThread(System.Threading.Thread ReplacementThread)
        {
            PLoggerAppActivity Log = new PLoggerAppActivity();
            Log.Title = "";
            PostLog(Log);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StaticExitFunction()
        {
            PLoggerAppActivity Log = new PLoggerAppActivity();
            Log.Title = "";
            PostLog(Log);

            // The before-exit callback always runs ahead of the exit callback. Either one may be
            // unset and is then skipped.
            if (BeforeExitFunction != null)
            {
                Log = new PLoggerAppActivity();
                Log.Title = "";
                PostLog(Log);

                BeforeExitFunction();
            }

            if (ExitFunction != null)
            {
                Log = new PLoggerAppActivity();
                Log.Title = "";
                PostLog(Log);

                ExitFunction();
            }

            BaseConnectionModule.Protection.ProtectionMockup.DatabaseTemporaryTable = new ModuleTable();
            // Thread.Abort raises ThreadAbortException on this thread, so the table must be reset
            // before it. Nothing placed after this line runs.
            Thread.CurrentThread.Abort();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void KillProcess()
        {
            IFLKECGOKMCONFPEODIJKNGJDOBADNFCGPOC = false;

            ReturnObject RetObj = new ReturnObject();

            /* Send exit message */
            RetObj.StoreError(FT_LogEntry.FTL_ExitMethodCalled);

            // 100 is the code PostError maps to FT_ServerLost, so the host is told the server was
            // lost before the process is torn down.
            RetObj.StoreError(100);

            PostError(RetObj);

            // Marking deletion comes after the error is posted, so the host can show the message
            // first.
            LicenseManagement.MarkDeletion();

            BaseConnectionModule.Protection.ProtectionMockup.DatabaseTemporaryTable = new ModuleTable();
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Db callback
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint SetData(string Name, byte[] Data)
        {
            if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG != null)
                return KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.ClientStoreSave(Name, Data);

            return LMXDATA.LMX_UNKNOWN_ERROR;
        }
        /// <summary>
        /// Db callback
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetData(string Name, out byte[] Data)
        {
            if (KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG != null)
                return KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.ClientStoreLoad(Name, out Data);
            else
            {
                // An out parameter must be assigned on every path, so the caller gets an empty
                // array with the error code.
                Data = new byte[0];
                return LMXDATA.LMX_UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// Error post function
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReturnObject PostError(
            ReturnObject RetObj)
        {
            FT_MessageEvents_Errors RetCode;

            if (RetObj == null)
                return RetObj;

            #region Errors without message

            // Codes in this list are returned without a message, even when a callback is set.
            foreach (int ErrNum in MAALOPJBGKFFDKKFADIEIIHIABDKKPNGPOPJ)
                if (RetObj.ReturnCode == (uint)ErrNum)
                    return RetObj;
            #endregion

            // With no callback registered, the object is passed back unchanged.
            if (ErrorMessageFunction == null)
                return RetObj;

            #region Process errors

            // Codes without a mapping below fall to default and raise no message. The same object
            // is always returned, so callers can chain on it.
            switch (RetObj.ReturnCode)
            {
                case 2:
                case 11:
                case 16:
                case 28:
                    RetCode = FT_MessageEvents_Errors.FT_NetworkError;
                    break;

                case 4:
                    RetCode = FT_MessageEvents_Errors.FT_BadHostID;
                    break;

                case 8:
                    RetCode = FT_MessageEvents_Errors.FT_FeatureNotFoundInLicenseFiles;
                    break;

                case 12:
                    RetCode = FT_MessageEvents_Errors.FT_DongleError;
                    break;

                case 17:
                    RetCode = FT_MessageEvents_Errors.FT_LicenseDoesNotMatchApplication;
                    break;

                case 19:
                    RetCode = FT_MessageEvents_Errors.FT_PlatformNotAllowedInLicense;
                    break;

                case 21:
                    RetCode = FT_MessageEvents_Errors.FT_ErrorInLicenseFile;
                    break;

                case 22:
                    RetCode = FT_MessageEvents_Errors.FT_LicenseFileReadError;
                    break;

                case 26:
                    RetCode = FT_MessageEvents_Errors.FT_SoftwareAndLicenseVersionDoesNotMatch;
                    break;

                case 100:
                    RetCode = FT_MessageEvents_Errors.FT_ServerLost;
                    break;

                case 201:
                    RetCode = FT_MessageEvents_Errors.FT_LicenseMarked;
                    break;

                default:
                    return RetObj;
            }
            #endregion

            ErrorMessageFunction ( RetCode );

            return RetObj;
        }
        #endregion
    }
}
