// Stand-in for the TeleToken USB token driver and its P/Invoke declarations (GardaRix.LibWrap)
// that GardaRix.TeleToken calls in 014 and 005. The driver library is absent, so this is a
// managed class with the called members only: the driver answers, but no token is ever found,
// and every call on a token handle fails with an invalid handle.
namespace GardaRix
{
    public class LibWrap
    {
        // Status codes as GardaRix.TeleToken defines them.
        private const uint TVTTS_OK = 0;
        private const uint TVTTS_INVALID_HANDLE = 0x0100;
        private const uint TVTTS_TOKEN_NOT_FOUND = 0x0600;

        private static uint lastError;

        public static uint GetLastError()
        {
            return lastError;
        }

        public static void SetLastError(uint dwErrCode)
        {
            lastError = dwErrCode;
        }

        public static uint TVTT_GetVersion(ref uint Ver, ref uint SubVer, ref uint ApiVer)
        {
            Ver = 0;
            SubVer = 0;
            ApiVer = 0;
            return TVTTS_OK;
        }

        public static uint TVTT_FindToken(ref uint TokenH, uint TimeOut, uint OwnerID, byte OwnerMsk, byte Skip,
            ref uint FeatureTblSize, ref uint FeatureTbl)
        {
            TokenH = 0;
            FeatureTblSize = 0;
            return lastError = TVTTS_TOKEN_NOT_FOUND;
        }

        public static uint TVTT_StartSession(uint TokenH, uint TimeOut)
        {
            return lastError = TVTTS_INVALID_HANDLE;
        }

        public static uint TVTT_EndSession(uint TokenH)
        {
            return lastError = TVTTS_INVALID_HANDLE;
        }

        public static uint TVTT_FreeToken(uint TokenH)
        {
            return lastError = TVTTS_INVALID_HANDLE;
        }

        public static uint TVTT_GetSerialNr(uint TokenH, uint TimeOut, ref byte SerialNr)
        {
            return lastError = TVTTS_INVALID_HANDLE;
        }

        public static uint TVTT_Talk(uint TokenH, uint TimeOut, uint OutKey, ref byte OutDataA, ref byte OutDataB,
            ref uint InKey, ref byte InDataA, ref byte InDataB)
        {
            return lastError = TVTTS_INVALID_HANDLE;
        }
    }
}
