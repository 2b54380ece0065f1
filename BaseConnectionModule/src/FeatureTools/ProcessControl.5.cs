/*
 * Relays licensing result codes and log entries from the library to callbacks supplied by the host
 * application. PostInfo checks a result code against a stored code list, turns known codes into an
 * FT_MessageEvents_Info value for InfoMessageFunction, and decides whether the caller gets the
 * original ReturnObject or a new one marked TransferedMessage. PostLog packs a log element,
 * encrypts it with AES under a key derived from OrderID, and hands the ciphertext to
 * LogMessageFunction. PostLog returns without sending anything when its callback is unset.
 * GuIDTable exposes a stored string array.
 */
using System.Text;
using PLogTools;                                //Needed for logging
using System.Security.Cryptography;             //Enables AES encryption
using System.IO;                                //General I/O
using System.Runtime.CompilerServices;

namespace FeatureTools
{
    /// <summary>
    /// A class that hosts the required interfaces to integrate
    /// LM-FeatureTools communication into any external host application
    /// </summary>
public partial class ProcessControl : IStorage
{
    /// <summary>
    /// This function is called, if a float message should be passed on to the host application for display
    /// </summary>
    /// <param name="RetObj"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ReturnObject PostInfo(ReturnObject RetObj)
    {
        bool TransferedMessage = false;
        uint ErrorNo;
        FT_MessageEvents_Info FloatMessage;
        ReturnObject ReturnVal;
        bool done = false;
        if (RetObj == null)
        {
            return RetObj;
        }
        // A code counts as transferable only if it appears in this array; otherwise no info
        // message is posted, though the return handling further down still runs.
        for (int i = 0; i < MAALOPJBGKFFDKKFADIEIIHIABDKKPNGPOPJ.Length; i++)
        {
            uint SearchError = (uint)MAALOPJBGKFFDKKFADIEIIHIABDKKPNGPOPJ[i];
            if (RetObj.ReturnCode == SearchError)
            {
                TransferedMessage = true;
                break;
            }
        }
        FloatMessage = FT_MessageEvents_Info.FT_UnknowError;
        done = false;
        if (TransferedMessage && InfoMessageFunction != null)
        {
            ErrorNo = RetObj.ReturnCode;
            // Codes that are in the array but have no case here reach default and post nothing,
            // while code 3 posts FT_UnknowError explicitly.
            switch (ErrorNo)
            {
            case 0u:
                FloatMessage = FT_MessageEvents_Info.FT_VirtualMachinesNotAllowed;
                break;
            case 1u:
                FloatMessage = FT_MessageEvents_Info.FT_BorrowError;
                break;
            case 3u:
                FloatMessage = FT_MessageEvents_Info.FT_UnknowError;
                break;
            case 6u:
                FloatMessage = FT_MessageEvents_Info.FT_TooEarlyDate_LicenseNotActiveYet;
                break;
            case 7u:
                FloatMessage = FT_MessageEvents_Info.FT_BadDate;
                break;
            case 9u:
                FloatMessage = FT_MessageEvents_Info.FT_TerminalServerNotAllowed;
                break;
            case 15u:
                FloatMessage = FT_MessageEvents_Info.FT_TooLateDate_LicenseExpired;
                break;
            case 18u:
                FloatMessage = FT_MessageEvents_Info.FT_BorrowPeriodTooLong;
                break;
            case 20u:
                FloatMessage = FT_MessageEvents_Info.FT_SystemDateChanged;
                break;
            case 24u:
                FloatMessage = FT_MessageEvents_Info.FT_NotEnoughLicensesLeft;
                break;
            case 25u:
                FloatMessage = FT_MessageEvents_Info.FT_BorrowCanNotBeReturned;
                break;
            case 27u:
                FloatMessage = FT_MessageEvents_Info.FT_BorrowNotEnabledInLicense;
                break;
            case 29u:
                FloatMessage = FT_MessageEvents_Info.FT_AlreadyBorrowed;
                break;
            default:
                done = true;
                break;
            }
            if (!done)
            {
                InfoMessageFunction(FloatMessage);
            }
        }
        // Only codes below 21 can be replaced, so codes such as 24 or 29 come back as the original
        // object.
        if (RetObj.ReturnCode >= 21)
        {
            return RetObj;
        }
        ReturnVal = new ReturnObject(FT_LogEntry.FTL_Default, SeatProtectionOperationStatus.TransferedMessage, -1, RetObj.ReturnCode);
        // Combined with the check above, only code 20 gets this new object, which carries the
        // original code and log entry type; codes 0 to 19 fall through and return RetObj
        // unchanged.
        if (ReturnVal != null && RetObj.ReturnCode > 19)
        {
            ReturnVal.LogEntryType = RetObj.LogEntryType;
            return ReturnVal;
        }
        return RetObj;
    }

    /// <summary>
    /// Helper function to pass Log messages on to the calling application.
    /// This function only works if the client passed the LogMessageFunction
    /// procedure to the library
    /// </summary>
    /// <param name="Element"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool PostLog(PLoggerElement Element)
    {
        byte[] temp = null;
        string key = string.Empty;
        byte[] salt = null;
        byte[] iv = null;
        if (Element == null)
        {
            return true;
        }
        if (LogMessageFunction == null)
        {
            return true;
        }
        temp = LogMethods.Pack(Element);
        // When OrderID is null, key keeps its initial value.
        if (OrderID != null)
        {
            key = OrderID;
        }
        salt = Encoding.ASCII.GetBytes("NorvaRoV6");
        PasswordDeriveBytes keyGenerator = new PasswordDeriveBytes(Encoding.ASCII.GetBytes(key), salt, "SHA512", 3);
        // Key and IV are drawn from the same generator in sequence, first 32 bytes and then 16, so
        // a receiver must draw them in this order with the same password, salt, hash and iteration
        // count to decrypt.
        byte[] secretKey = keyGenerator.GetBytes(32);
        iv = keyGenerator.GetBytes(16);
        RijndaelManaged Rm = new RijndaelManaged();
        Rm.Mode = CipherMode.CBC;
        // A 32-byte key selects AES-256, and padding is left at the RijndaelManaged default of
        // PKCS7.
        ICryptoTransform encryptor = Rm.CreateEncryptor(secretKey, iv);
        MemoryStream MemStr = new MemoryStream();
        CryptoStream BinWriter = new CryptoStream(MemStr, encryptor, CryptoStreamMode.Write);
        BinWriter.Write(temp, 0, temp.Length);
        // FlushFinalBlock writes the padded last block; reading MemStr before this call would drop
        // the tail of the ciphertext.
        BinWriter.FlushFinalBlock();
        temp = MemStr.ToArray();
        BinWriter.Close();
        // The callback receives only ciphertext, and the method returns true on every path,
        // including those where nothing is sent.
        LogMessageFunction(temp);
        return true;
    }

    /// <summary>
    /// Returns the GUID table.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string[] GuIDTable()
    {
        // Returns the stored array reference itself, so changes a caller makes to its elements
        // affect the stored array.
        return AMJLIABGBKLPKGPEDEOPPLCCKGEMKKCLNKKA;
    }
}
}
