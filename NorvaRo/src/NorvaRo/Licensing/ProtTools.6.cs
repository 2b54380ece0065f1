/*
 * Starts a trial license through an IService1 channel and, when the service reports no error, sets
 * every module flag on and fills the shared protState and ProtStruct fields with a trial window
 * that begins today. TrialProt returns 0 on success and 1 on any failure, and IsActive is true
 * only while it runs. CompareVersions orders two dotted version strings field by field.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Windows.Forms;
using WCFServiceWebRole1;

namespace NorvaRo.Licensing
{
    public partial class ProtTools
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int TrialProt(string email, string emailOrg)
    {
        // The WCF objects are declared before the try so that each one is built inside it, and a
        // failure in building them reaches the catch block.
        ChannelFactory<IService1> channelFactory = default(ChannelFactory<IService1>);
        IService1 channel = default(IService1);
        BasicHttpBinding binding = default(BasicHttpBinding);
        EndpointAddress endpointAddress = default(EndpointAddress);

        int validate = 0;

        IsActive = true;
        SetCurrentCursor(GetWaitCursor());

        try
        {
            binding = new BasicHttpBinding();
            endpointAddress = new EndpointAddress(serviceUrl);

            channelFactory = new ChannelFactory<IService1>(binding, endpointAddress);
            channel = channelFactory.CreateChannel();

            // The empty compCode is passed in two argument positions of StartTrialLicense, and
            // COMP_CODE_VAL is cleared later in the same way.
            string compCode = "";

            string id;
            string idRegValue;
            ReadLicenseFields(out id, out idRegValue);

            /// Pröfe Online
            StartLogService(LogInfo, Checks.MemoryPatcher.DecryptText(4408));

            // The service call comes before any local state change, so a rejected trial leaves the
            // module flags and dates untouched.
            ErrorsCodes errCode = StartTrialLicense(channel, NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE, compCode, email, id, compCode, idRegValue);
            if (errCode != ErrorsCodes.NoError)
            {
                CloseCommunication(channel);
                EndLogError(LogInfo, errCode.ToString());
                ShowErrorCode(errCode, Checks.MemoryPatcher.DecryptText(4432));
                IsActive = false;
                validate = 1;
                return validate;
            }

            CloseCommunication(channel);
            EndLogOk(LogInfo);

            // A trial turns on every module from index 0 to MOD_NUM - 1.
            for (int i = 0; i < prodVal.MOD_NUM; i++)
            {
                prodVal.MOD_CODE_VAL[i] = true;
            }

            protState.USER_NAME_VAL = emailOrg;
            ProtStruct.USER_CODE_VAL = "";
            protState.PROD_VER_MAX_VAL = "";

            DateTime today = DateTime.Now;
            protState.PROD_DAT_YEAR_0 = today.Year.ToString();
            protState.PROD_DAT_MONTH_0 = today.Month.ToString();
            protState.PROD_DAT_DAY_0 = today.Day.ToString();

            // The _L date fields start equal to the _0 start date.
            protState.PROD_DAT_YEAR_L = protState.PROD_DAT_YEAR_0;
            protState.PROD_DAT_MONTH_L = protState.PROD_DAT_MONTH_0;
            protState.PROD_DAT_DAY_L = protState.PROD_DAT_DAY_0;

            // The end date is today plus PROD_TRIAL_DAYS. For example, 10 March plus 30 days gives
            // 9 April, formatted with a specific culture.
            DateTime validDate = today.AddDays(prodVal.PROD_TRIAL_DAYS);
            protState.PROD_DATE_VAL = validDate.ToString(CultureInfo.CreateSpecificCulture(Checks.MemoryPatcher.DecryptText(4440)));

            ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_TRIAL;

            protState.PROD_VIRTUAL_MACHINE = false;
            ProtStruct.COMP_CODE_VAL = "";
            protState.GLOBAL_INIT_OK = true;

            // FileProt and Initialize are called only after every trial field above has been
            // assigned.
            FileProt(1);
            Initialize(1, false);

            SetCurrentCursor(GetDefaultCursor());
            IsActive = false;
            validate = 0;
        }
        catch (Exception e)
        {
            EndLogError(LogInfo, GetExceptionMessage(e));
            ShowErrorMessage(ErrId.ERR_NoInternet, GetExceptionMessage(e), Checks.MemoryPatcher.DecryptText(4454));
            IsActive = false;
            validate = 1;
        }

        return validate;

    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompareVersions(string PROD_VER_MAX_val, string PROD_VER_val)
        {
            int diff = default(int);
            int iFld_act = default(int);
            int iFld_max = default(int);
            string[] sFld_act = null;
            string[] sFld_max = null;
            int fldCnt = 0;

            // An empty actual version counts as equal to a blank maximum and as lower than any
            // other maximum.
            if (string.IsNullOrWhiteSpace(PROD_VER_val))
            {
                if (IsBlankString(PROD_VER_MAX_val))
                {
                    return 0;
                }
                return 1;
            }

            if (IsBlankString(PROD_VER_MAX_val))
            {
                return -1;
            }

            sFld_max = PROD_VER_MAX_val.Split('.');

            sFld_act = PROD_VER_val.Split('.');

            // Only the shared number of fields is compared, so "2.1" and "2.1.5" give 0.
            for (fldCnt = 0; fldCnt < Math.Min(sFld_max.Length, sFld_act.Length); fldCnt++)
            {
                if (int.TryParse(sFld_max[fldCnt], out iFld_max) && int.TryParse(sFld_act[fldCnt], out iFld_act))
                {
                    diff = iFld_max - iFld_act;
                }
                else
                {
                    // When either field is not an integer, the comparison falls back to
                    // CompareStrings.
                    diff = CompareStrings(sFld_max[fldCnt], sFld_act[fldCnt]);
                }

                if (diff != 0)
                {
                    return diff;
                }
            }

            return 0;
        }
    }
}
