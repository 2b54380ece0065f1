/*
 * Turns licensing failures into user-facing dialogs and keeps an encoded product key in the
 * registry. HandleLicenseError maps a service error code to a message, or opens a dedicated form
 * when a trial already exists. ErrorMessage does the same for local error identifiers and can
 * append extra detail text. Both reset the cursor first and build the caption from the error
 * header plus a reference value wrapped in decrypted text. ValidateProductKey and SaveLicenseData
 * share one value-name scheme (product code followed by current version) and one encoding that
 * depends on whether protection is dongle-based.
 */
namespace NorvaRo.Licensing {
    public partial class ProtTools {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void HandleLicenseError(WCFServiceWebRole1.ErrorsCodes errorCode, string details) {
            string message;
            string caption;
            NorvaRo.Licensing.Interface.TrialAlreadyExistForm trialForm;

            // Resets the cursor to its default before any dialog opens, including on the
            // trial-form path that returns early.
            SetCurrentCursor(GetDefaultCursor());
            // The caption is the error header, a decrypted prefix, the details text and a
            // decrypted suffix, joined in that order.
            caption = (string)ConcatFourStrings(GetErrorHeaderMessage(), (object)Checks.MemoryPatcher.DecryptText(4548), (object)details, (object)Checks.MemoryPatcher.DecryptText(4556));

            // An existing trial gets its own form instead of a message box, and the method returns
            // without using the caption built above.
            if (errorCode == WCFServiceWebRole1.ErrorsCodes.TrialAlreadyExist) {
                trialForm = new NorvaRo.Licensing.Interface.TrialAlreadyExistForm();
                try {
                    trialForm.ShowDialog();
                } finally {
                    if (trialForm != null) {
                        DisposeObject((object)trialForm);
                    }
                }
                return;
            }

            // Several codes share a text: UndefinedError and ActivationAfterStopped both use the
            // undefined-error message, and any code not listed falls to the unknown-error text.
            switch (errorCode) {
            case WCFServiceWebRole1.ErrorsCodes.UndefinedError:
            case WCFServiceWebRole1.ErrorsCodes.ActivationAfterStopped:
                message = (string)GetUndefinedErrorMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.WrongActivationCode:
                message = (string)GetNoProductCodeMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.ActivationCodeNoEmpty:
                message = (string)GetActivationCodeEmptyMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.NoProductCodeFind:
                message = (string)GetNoProductCodeMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.NoUserCodeFind:
                message = (string)GetNoUserCodeMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.MultipleUserCodeFind:
                message = (string)GetMultipleUserCodeMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.NoAvailableNetworkSites:
                message = (string)GetNoNetworkLicenseMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.WrongLicenseType:
                message = (string)GetWrongLicenseTypeMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.TrialAlreadyExist:
                message = NorvaRo.Licensing.Interface.ProtMessages.TXT_ERR_TrialAlreadyExist;
                break;
            case WCFServiceWebRole1.ErrorsCodes.NoActiVationCodeFind:
                message = (string)GetNoActivationCodeMessage();
                break;
            case WCFServiceWebRole1.ErrorsCodes.NotAutorized:
                message = (string)GetNotAuthorizedMessage();
                break;
            default:
                message = (string)GetUnknownErrorMessage();
                break;
            }

            ShowMessageBox((object)message, (object)caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ErrorMessage(ProtTools.ErrId nr, string Dscr, string id) {
            string message;
            string caption;

            SetCurrentCursor(GetDefaultCursor());
            // Builds the same caption shape as HandleLicenseError, with the id in place of the
            // details and different decrypted surrounding texts.
            caption = (string)ConcatFourStrings(GetErrorHeaderMessage(), (object)Checks.MemoryPatcher.DecryptText(4562), (object)id, (object)Checks.MemoryPatcher.DecryptText(4570));

            switch (nr) {
            case ProtTools.ErrId.ERR_NoInternet:
                message = (string)GetNoInternetMessage();
                break;
            case ProtTools.ErrId.ERR_NoDongle:
                message = (string)GetNoDongleMessage();
                break;
            case ProtTools.ErrId.ERR_BadMail:
                message = (string)GetBadMailMessage();
                break;
            default:
                message = (string)GetUnknownErrorMessage();
                break;
            }

            // Only a non-empty description is appended, joined to the base message by a decrypted
            // separator; an empty Dscr leaves the message unchanged.
            if (AreStringsDifferent((object)Dscr, (object)"")) {
                message = (string)ConcatThreeStrings((object)message, (object)Checks.MemoryPatcher.DecryptText(4576), (object)Dscr);
            }

            ShowMessageBox((object)message, (object)caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ValidateProductKey(string productKey) {
            string storedValue, isDongle, registryKey;

            // The dongle flag text feeds the encoding, so the same key encodes differently under
            // dongle and non-dongle protection. A value saved under one type therefore fails
            // validation under the other.
            isDongle = (string)BoxBoolean(ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE);
            registryKey = Checks.MemoryPatcher.DecryptText(4582);
            // The value name is the product code concatenated directly with the current version,
            // so each version keeps its own stored key.
            storedValue = (string)ReadRegistryValue((object)registryKey, ConcatStrings((object)NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE, (object)prodVal.PROD_VER_CUR_VAL), (object)Checks.MemoryPatcher.DecryptText(4654));

            // A stored value equal to this decrypted text counts as no license and fails before
            // any key comparison.
            if (AreStringsEqual((object)storedValue, (object)Checks.MemoryPatcher.DecryptText(4664))) {
                return false;
            }
            // Re-encodes the candidate key and compares it with the stored encoded form rather
            // than decoding the stored value.
            if (AreStringsDifferent((object)storedValue, (object)EncodeWithKey(productKey, isDongle))) {
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveLicenseData(string productKey) {
            string encodedValue, isDongle, registryKey;

            isDongle = (string)BoxBoolean(ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE);
            registryKey = Checks.MemoryPatcher.DecryptText(4674);
            // Uses the same encoding inputs as ValidateProductKey, so a key written here under the
            // same protection type compares equal there when both read the same registry location.
            encodedValue = EncodeWithKey(productKey, isDongle);
            WriteRegistryValue((object)registryKey, ConcatStrings((object)NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE, (object)prodVal.PROD_VER_CUR_VAL), (object)encodedValue);
            // Reports true once WriteRegistryValue returns; the method has no failure result of
            // its own.
            return true;
        }
    }
}
