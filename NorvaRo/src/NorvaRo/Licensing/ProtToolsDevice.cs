using GardaRix;

namespace NorvaRo.Licensing
{
    public partial class ProtTools
    {
        /// <summary>
        /// Outcome of one network licence check: the service confirmed the licence, the service
        /// refused it, or the service could not be reached.
        /// </summary>
        private enum CheckState
        {
            GOOD,
            SMALL_SPEED,
            NO_INTERNET
        }

        // The token steps of ReadDongleData, in its order: find the token (skipping the given
        // number of tokens), open a session on it for the exchange, end the session, and free the
        // token, which ReadDongleData does after every round, good or failed.

        private static bool ValidateToken(byte skip)
        {
            uint size = TeleToken.TVTTTI_TABLE_SIZE;
            uint[] info = new uint[size];
            return TeleToken.TVTT_FindToken(ref DongleHandle, 10, MagicKey, 255, skip, ref size, ref info[0]) == TeleToken.TVTTS_OK;
        }

        private static bool AuthenticateDevice()
        {
            if (StartTeleSession(DongleHandle, 10) != TeleToken.TVTTS_OK)
            {
                return false;
            }
            // The exchange talks to the token through this handle.
            KeyMaterial.StateWordE = DongleHandle;
            return true;
        }

        private static bool PerformChallenge()
        {
            return EndTeleSession(DongleHandle) == TeleToken.TVTTS_OK;
        }

        private static bool OpenDevice()
        {
            return FreeTeleToken(DongleHandle) == TeleToken.TVTTS_OK;
        }
    }
}
