/*
 * Checks the product licence in stages. It first rejects an unset or inactive protection type. It
 * then checks the current version against a maximum and catches a clock set back before the stored
 * last-run date. Next it enforces an expiry given either as a date string or as a day count from a
 * stored start date. Only when all local checks pass and the type is network-active does it call a
 * WCF service, downgrading the type to network-inactive on failure. FillCurrentDate seeds the
 * stored dates, and two helpers apply a repeating XOR to UTF-8 bytes.
 */
using System;
using System.Net;
using System.Management;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;

namespace NorvaRo.Licensing
{
    public partial class ProtTools
    {
        /// <summary>
        /// Returns true only when every check passes; with GetNewCod false, or any type other than
        /// network-active, the service call is skipped and the local checks alone decide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateLicense(bool GetNewCod = true)
        {
            IsActive = true;

            // An unset protection type (the enum default) counts as having no licence.
            if (ProtStruct.PROD_PROTTYP_VAL == default(ProtStruct.PROT_TYP))
                return false;

            if (ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_FLOAT_INACTIVE)
                return false;

            if (ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_NETWORK_INACTIVE)
                return false;

            // Checking the VERSION
            if (!IsBlankString(protState.PROD_VER_MAX_VAL)
                && CompareVersions(prodVal.PROD_VER_CUR_VAL, protState.PROD_VER_MAX_VAL) > 0)
            {
                // A blank maximum means no version limit; only a positive CompareVersions result,
                // current above maximum, rejects.
                protState.VERSION_IS_OK = false;
                protState.WRITE_INCORRECT = true;
                IsActive = false;
                return false;
            }
            protState.VERSION_IS_OK = true;

            // Checking the DATE
            DateTime curDate = GetCurrentTime();
            // The _L fields hold the last-run date; if it lies after now, for example a stored day
            // 10 while the clock reads day 9 of the same month, the clock was rolled back and
            // DATE_REV records that.
            DateTime lastDate = new DateTime(ParseInt(protState.PROD_DAT_YEAR_L), ParseInt(protState.PROD_DAT_MONTH_L), ParseInt(protState.PROD_DAT_DAY_L));
            if (lastDate.CompareTo(curDate) > 0)
            {
                protState.DATE_IS_OK = false;
                protState.DATE_REV = true;
                protState.WRITE_INCORRECT = true;
                IsActive = false;
                return false;
            }

            // Once the rollback check passes, the last-run date moves to today so the next
            // validation compares against it.
            protState.PROD_DAT_YEAR_L = curDate.Year.ToString();
            protState.PROD_DAT_MONTH_L = curDate.Month.ToString();
            protState.PROD_DAT_DAY_L = curDate.Day.ToString();
            protState.DATE_IS_OK = true;
            protState.DATE_REV = false;

            // An empty PROD_DATE_VAL means the licence has no expiry and this block is skipped.
            if (AreStringsDifferent(protState.PROD_DATE_VAL, ""))
            {
                bool isInterval = true;
                DateTime floatingDate = curDate;
                // The _0 fields hold the start date that FillCurrentDate seeds; it is used only
                // when the value is a day count.
                DateTime startDate = new DateTime(ParseInt(protState.PROD_DAT_YEAR_0), ParseInt(protState.PROD_DAT_MONTH_0), ParseInt(protState.PROD_DAT_DAY_0));

                CultureInfo currCulture = (CultureInfo)(GetCultureByName(Checks.MemoryPatcher.DecryptText(4462)) ?? CultureInfo.InvariantCulture);
                // Candidate separators: the culture's own, then three more; the first one found in
                // the value whose parse succeeds is used.
                string[] dateSeparators = new string[4];
                dateSeparators[0] = (string)GetDateSeparator(currCulture.DateTimeFormat);
                dateSeparators[1] = Checks.MemoryPatcher.DecryptText(4476);
                dateSeparators[2] = Checks.MemoryPatcher.DecryptText(4482);
                dateSeparators[3] = Checks.MemoryPatcher.DecryptText(4488);

                foreach (string curSeparator in dateSeparators)
                {
                    if (!StringContains(protState.PROD_DATE_VAL, curSeparator))
                        continue;
                    try
                    {
                        // A new CultureInfo built with the false flag is writable, so the
                        // separator can be replaced before parsing.
                        if (AreStringsDifferent(GetDateSeparator(GetDateTimeFormat(currCulture)), curSeparator))
                        {
                            currCulture = new CultureInfo((string)GetCultureName(currCulture), false);
                            SetDateSeparator(GetDateTimeFormat(currCulture), curSeparator);
                        }
                        floatingDate = ParseDateTime(protState.PROD_DATE_VAL, currCulture);
                        isInterval = false;
                        break;
                    }
                    catch
                    {
                        // A parse failure moves on to the next separator rather than failing the
                        // check.
                        continue;
                    }
                }

                // When no separator parses, the value is read as days after the start date: start
                // on day 1 with "30" gives an expiry on day 31. A non-numeric value leaves
                // floatingDate at now, which the next test rejects.
                if (isInterval)
                {
                    int intervalDays;
                    if (int.TryParse(protState.PROD_DATE_VAL, out intervalDays))
                        floatingDate = startDate.AddDays(intervalDays);
                }

                // An expiry equal to the current time already counts as expired.
                if (floatingDate.CompareTo(curDate) <= 0)
                {
                    protState.DATE_IS_OK = false;
                    protState.DATE_REV = false;
                    protState.WRITE_INCORRECT = true;
                    IsActive = false;
                    return false;
                }

                protState.DATE_IS_OK = true;
                protState.DATE_REV = false;
            }

            // CheckDisabled is consulted only when PROD_VIRTUAL_MACHINE is false.
            if (!protState.PROD_VIRTUAL_MACHINE && CheckDisabled())
            {
                IsActive = false;
                return false;
            }

            if (!GetNewCod || ProtStruct.PROD_PROTTYP_VAL != ProtStruct.PROT_TYP.PROT_TYP_NETWORK_ACTIVE)
            {
                IsActive = false;
                return true;
            }

            // The wait cursor is switched back to the default only on the successful service path.
            SetCurrentCursor(GetWaitCursor());
            try
            {
                BasicHttpBinding protBind1 = new BasicHttpBinding();
                System.TimeSpan milisec = protBind1.CloseTimeout;
                GetOpenTimeout(protBind1);
                System.TimeSpan milisec2 = protBind1.ReceiveTimeout;
                GetSendTimeout(protBind1);

                HttpWebRequest protWebReq1 = (HttpWebRequest)CreateWebRequest(serviceUrl);
                GetRequestTimeout(protWebReq1);

                EndpointAddress protAddress1 = new EndpointAddress(serviceUrl);
                ChannelFactory<IService1> pipeFactory1 = new ChannelFactory<IService1>(protBind1, protAddress1);
                IService1 protAppComm1 = pipeFactory1.CreateChannel();
                GetChannelEndpoint(pipeFactory1);

                string remoteVal; string remoteDataVal;
                // ReadLicenseFields supplies two values sent alongside the product, user and
                // computer codes.
                ReadLicenseFields(out remoteVal, out remoteDataVal);
                StartLogService(LogInfo, Checks.MemoryPatcher.DecryptText(4494));
                WCFServiceWebRole1.ErrorsCodes retWebRes1 = GetNetworkLicense2(protAppComm1, NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE, ProtStruct.USER_CODE_VAL, ProtStruct.COMP_CODE_VAL, remoteVal, BoxBoolean(false), remoteDataVal);
                // Any non-default error code is a refusal. The channel is closed and the type is
                // set to network-inactive, so later validations stop at the network-inactive test.
                if (retWebRes1 != default(WCFServiceWebRole1.ErrorsCodes))
                {
                    CloseCommunication((IClientChannel)protAppComm1);
                    EndLogError(LogInfo, retWebRes1.ToString());
                    ShowErrorCode(retWebRes1, Checks.MemoryPatcher.DecryptText(4532));
                    ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_NETWORK_INACTIVE;
                    return false;
                }

                EndLogOk(LogInfo);
                ((IClientChannel)protAppComm1).Close();
                SetCurrentCursor(GetDefaultCursor());
            }
            catch (System.Exception g)
            {
                EndLogError(LogInfo, GetExceptionMessage(g));
                ShowErrorMessage(ErrId.ERR_NoInternet,
                                GetExceptionMessage(g),
                                Checks.MemoryPatcher.DecryptText(4540));
                IsActive = false;
                ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_NETWORK_INACTIVE;
                return false;
            }

            IsActive = false;
            return true;
        }

        /// <summary>
        /// Sets both the start date and the last-run date to today and always returns 0, so a
        /// day-count expiry counts from this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int FillCurrentDate()
        {
            DateTime curDate = GetCurrentTime();
            protState.PROD_DAT_YEAR_L = curDate.Year.ToString();
            protState.PROD_DAT_MONTH_L = curDate.Month.ToString();
            protState.PROD_DAT_DAY_L = curDate.Day.ToString();
            protState.PROD_DAT_YEAR_0 = curDate.Year.ToString();
            protState.PROD_DAT_MONTH_0 = curDate.Month.ToString();
            protState.PROD_DAT_DAY_0 = curDate.Day.ToString();
            return 0;
        }

        /// <summary>
        /// XORs the UTF-8 bytes of source with the bytes of GetNetworkInterfaceId(false), repeating
        /// the key cyclically. A 5-byte source with a 3-byte key uses key bytes 0,1,2,0,1. The
        /// output has the same length as the input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ToKeyBytes(string source, out byte[] keyBytes)
        {
            keyBytes = (byte[])GetUtf8Bytes(GetUtf8Encoding(), source);
            byte[] password = (byte[])GetUtf8Bytes(GetUtf8Encoding(), GetNetworkInterfaceId(false));

            for (int i = 0; i < keyBytes.Length; i++)
            {
                keyBytes[i] ^= password[i % password.Length];
            }
        }

        /// <summary>
        /// XORs sourceByte in place with the UTF-8 bytes of BoxBoolean(false)'s result, so the
        /// caller's array is changed, then decodes the whole array as UTF-8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DecodeToString(byte[] sourceByte, out string sourceStr)
        {
            byte[] password = (byte[])GetUtf8Bytes(GetUtf8Encoding(), BoxBoolean(false));

            for (int i = 0; i < sourceByte.Length; i++)
            {
                sourceByte[i] ^= password[i % password.Length];
            }
            sourceStr = (string)DecodeUtf8Bytes(GetUtf8Encoding(), sourceByte, 0, sourceByte.Length);
        }
    }
}
