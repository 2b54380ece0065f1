/*
 * Loads and activates the product's license state through a remote service reached over a basic
 * HTTP channel to serviceUrl. Initialize with mode 0 asks the service for license info and then
 * for each module's status, and writes the results into protState, ProtStruct and prodVal; mode 1
 * calls FileProt(0) instead. ActivateProt first asks for the license type, then requests
 * activation with the derived company code, and on success reruns Initialize(0, false) and calls
 * FileProt(1). Both methods set IsActive to true on entry and back to false before returning, and
 * show a wait cursor during the service calls.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using NorvaRo.Licensing.ProdValues;
using System.Runtime.CompilerServices;
using Checks;

namespace NorvaRo.Licensing
{
    public partial class ProtTools
    {
        /// <summary>
        /// Returns protState.GLOBAL_INIT_OK, which is true only when bOK stays true and
        /// ValidateLicense(true) also succeeds; a mode other than 0 or 1 matches no case, so bOK
        /// stays true and the result rests on ValidateLicense alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Initialize(int mode, bool reload)
        {
            bool bOK;
            ChannelFactory<IService1> myChannelFactory;
            IService1 client = null;
            string netAddress = null;
            string netMac = null;
            WCFServiceWebRole1.LicenseInfo licenseInfo = null;
            WCFServiceWebRole1.ModuleInfo moduleInfo = null;
            string licenseType;
            DateTime actDate;
            DateTime curDate;
            int i;

            bOK = true;
            IsActive = true;
            // Product state is reset before either mode runs.
            ResetProductState();

            switch (mode)
            {
                case 0:
                    SetCurrentCursor(GetWaitCursor());

                    try
                    {
                        BasicHttpBinding bind = new BasicHttpBinding();

                        EndpointAddress endpoint = new EndpointAddress(serviceUrl);
                        myChannelFactory = new ChannelFactory<IService1>(bind, endpoint);
                        client = myChannelFactory.CreateChannel();

                        // Fills netAddress and netMac, which are passed with every service request
                        // below.
                        ReadLicenseFields(out netAddress, out netMac);
                        StartLogService(LogInfo, MemoryPatcher.DecryptText(4102));

                        licenseInfo = (WCFServiceWebRole1.LicenseInfo)FetchLicenseInfo(client, ProtStructVProd.PROD_CODE, ProtStruct.USER_CODE_VAL, ProtStruct.COMP_CODE_VAL, netAddress, BoxBoolean(false), netMac);

                        // A nonzero error code is logged and shown and sets bOK to false;
                        // execution still reaches the channel close below.
                        if (GetLicenseInfoErrorCode(licenseInfo) != 0)
                        {
                            LogInfo.EndError(GetLicenseInfoErrorCode(licenseInfo).ToString());
                            ShowErrorCode(GetLicenseInfoErrorCode(licenseInfo), MemoryPatcher.DecryptText(4172));
                            bOK = false;
                        }
                        else
                        {
                            protState.PROD_DATE_VAL = (string)GetLicenseTime(licenseInfo);

                            protState.PROD_VER_MAX_VAL = (string)GetLicenseVersion(licenseInfo);

                            // A null last-check year is taken as no earlier check: the _0 and _L
                            // date fields all get today's date. For example, a first successful
                            // check on the 5th of a month sets both day fields to "5", and later
                            // successful runs move only the _L fields.
                            if (protState.PROD_DAT_YEAR_L == null)
                            {
                                actDate = GetCurrentTime();
                                protState.PROD_DAT_YEAR_0 = protState.PROD_DAT_YEAR_L = actDate.Year.ToString();
                                protState.PROD_DAT_MONTH_0 = protState.PROD_DAT_MONTH_L = actDate.Month.ToString();
                                protState.PROD_DAT_DAY_0 = protState.PROD_DAT_DAY_L = actDate.Day.ToString();
                            }

                            // The type text is compared against four texts in order, and the first
                            // match sets the protection type; a null or unmatched type sets
                            // PROT_TYP_ERROR and fails initialization.
                            licenseType = (string)GetLicenseType2(licenseInfo);

                            if (licenseType == null)
                            {
                                ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_ERROR;
                                bOK = false;
                            }
                            else if (AreStringsEqual(licenseType, MemoryPatcher.DecryptText(4134)))
                            {
                                ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_SINGLE;
                            }
                            else if (licenseType == MemoryPatcher.DecryptText(4140))
                            {
                                ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_FLOAT_ACTIVE;
                            }
                            else if (licenseType == MemoryPatcher.DecryptText(4146))
                            {
                                ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_DONGLE;
                            }
                            else if (AreStringsEqual(licenseType, MemoryPatcher.DecryptText(4152)))
                            {
                                ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_NETWORK_ACTIVE;
                            }
                            else
                            {
                                ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_ERROR;
                                bOK = false;
                            }

                            protState.USER_NAME_VAL = (string)GetLicenseUserName(licenseInfo);

                            protState.PROD_VIRTUAL_MACHINE = IsVirtualMachine(licenseInfo);

                            // The fields are read again and the service is called once per module
                            // in MOD_CODES up to MOD_NUM. The first module that returns an error
                            // stops the loop, so MOD_CODE_VAL entries after it are not updated
                            // here.
                            for (i = 0; i < prodVal.MOD_NUM; i++)
                            {
                                ReadLicenseFields(out netAddress, out netMac);

                                moduleInfo = client.GetModuleStatus(ProtStructVProd.PROD_CODE, ProtStruct.USER_CODE_VAL, prodVal.MOD_CODES[i], ProtStruct.COMP_CODE_VAL, netAddress, (string)BoxBoolean(false), netMac);

                                if (GetModuleErrorCode(moduleInfo) != 0)
                                {
                                    EndLogError(LogInfo, GetModuleErrorCode(moduleInfo).ToString());
                                    ShowErrorCode(GetModuleErrorCode(moduleInfo), MemoryPatcher.DecryptText(4164));
                                    bOK = false;
                                    break;
                                }

                                // A module counts as enabled only when its status text equals the
                                // compared text.
                                prodVal.MOD_CODE_VAL[i] = AreStringsEqual(GetModuleStatus(moduleInfo), MemoryPatcher.DecryptText(4158));
                            }
                        }

                        // The channel is closed on both the error and success paths, but not when
                        // an exception skips to the catch.
                        CloseCommunication((IClientChannel)client);

                        // Only the success is logged here, because each error path already ended
                        // the log with an error.
                        if (bOK)
                            EndLogOk(LogInfo);

                        // The company code is set from BoxBoolean of whether the protection type
                        // is dongle, so it tracks the type chosen above.
                        ProtStruct.COMP_CODE_VAL = (string)BoxBoolean(ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE);
                    }
                    catch (Exception e)
                    {
                        EndLogError(LogInfo, GetExceptionMessage(e));
                        ShowErrorMessage(ErrId.ERR_NoInternet, GetExceptionMessage(e), MemoryPatcher.DecryptText(4180));

                        if (reload == true)
                            bOK = FileProt(0);
                        else
                            bOK = false;
                    }
                    break;

                case 1:
                    bOK = FileProt(0);
                    break;
            }

            Cursor.Current = (Cursor)GetDefaultCursor();

            // Only a successful service check in mode 0 moves the last-check date to today, so a
            // file fallback keeps the previous date.
            if (bOK && mode == 0)
            {
                curDate = GetCurrentTime();
                protState.PROD_DAT_YEAR_L = curDate.Year.ToString();
                protState.PROD_DAT_MONTH_L = curDate.Month.ToString();
                protState.PROD_DAT_DAY_L = curDate.Day.ToString();
            }

            protState.GLOBAL_INIT_OK = bOK ? ValidateLicense(true) : bOK;

            IsActive = false;

            return protState.GLOBAL_INIT_OK;
        }

        /// <summary>
        /// Returns 0 when activation succeeds and 1 on any failure or exception; each path resets
        /// the cursor and clears IsActive itself before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ActivateProt()
        {
            ChannelFactory<IService1> myChannelFactory;
            IService1 client = null;
            string netAddress, netMac;
            WCFServiceWebRole1.LicenseTypInfo licenseTypInfo = null;
            WCFServiceWebRole1.ErrorsCodes licenceResutlCodes;
            int ret = 0;

            IsActive = true;
            SetCurrentCursor(GetWaitCursor());

            try
            {
                BasicHttpBinding bind = new BasicHttpBinding();

                EndpointAddress endpoint = new EndpointAddress(serviceUrl);
                myChannelFactory = new ChannelFactory<IService1>(bind, endpoint);
                client = myChannelFactory.CreateChannel();

                ReadLicenseFields(out netAddress, out netMac);
                StartLogService(LogInfo, MemoryPatcher.DecryptText(4188));

                // The first service call asks only for the license type, which decides the company
                // code sent with the activation request.
                licenseTypInfo = (WCFServiceWebRole1.LicenseTypInfo)FetchLicenseType(client, ProtStructVProd.PROD_CODE, ProtStruct.USER_CODE_VAL, netAddress, BoxBoolean(false), netMac);

                // A nonzero error code closes the channel and stops before any activation is
                // tried.
                if (GetLicenseTypeErrorCode(licenseTypInfo) != 0)
                {
                    CloseCommunication((IClientChannel)client);
                    EndLogError(LogInfo, GetLicenseTypeErrorCode(licenseTypInfo).ToString());
                    ShowErrorCode(GetLicenseTypeErrorCode(licenseTypInfo), MemoryPatcher.DecryptText(4220));
                    SetCurrentCursor(GetDefaultCursor());
                    IsActive = false;
                    ret = 1;
                }
                else
                {
                    // Only a type matching this text switches protection to dongle; otherwise
                    // PROD_PROTTYP_VAL keeps the value it already had.
                    if (AreStringsEqual(licenseTypInfo.type.ToString(), MemoryPatcher.DecryptText(4228)))
                    {
                        ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_DONGLE;
                    }

                    ProtStruct.COMP_CODE_VAL = (string)BoxBoolean(ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE);

                    // When the derived company code equals this text, activation is refused with
                    // ERR_NoDongle and the protection type is marked as an error.
                    if (AreStringsEqual(ProtStruct.COMP_CODE_VAL, MemoryPatcher.DecryptText(4234)))
                    {
                        ((IClientChannel)client).Close();

                        EndLogError(LogInfo, licenseTypInfo.LicenseInfoErrorsCode.ToString());
                        ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_ERROR;

                        ErrorMessage(ErrId.ERR_NoDongle, "", MemoryPatcher.DecryptText(4244));
                        SetCurrentCursor(GetDefaultCursor());
                        IsActive = false;
                        ret = 1;
                    }
                    else
                    {
                        // The type check is logged as finished before a second log entry opens for
                        // the activation call on the same channel.
                        EndLogOk(LogInfo);

                        ReadLicenseFields(out netAddress, out netMac);
                        StartLogService(LogInfo, MemoryPatcher.DecryptText(4252));

                        // Any nonzero result code is shown to the user and the method returns 1.
                        licenceResutlCodes = ActivateLicense(client, ProtStructVProd.PROD_CODE, ProtStruct.USER_CODE_VAL, ProtStruct.COMP_CODE_VAL, netAddress, BoxBoolean(false), netMac);

                        if (licenceResutlCodes != 0)
                        {
                            CloseCommunication((IClientChannel)client);
                            EndLogError(LogInfo, licenceResutlCodes.ToString());
                            ShowErrorCode(licenceResutlCodes, MemoryPatcher.DecryptText(4272));
                            SetCurrentCursor(GetDefaultCursor());
                            IsActive = false;
                            ret = 1;
                        }
                        else
                        {
                            CloseCommunication((IClientChannel)client);
                            EndLogOk(LogInfo);

                            // After activation the license state is reloaded from the service;
                            // reload is false, so an exception there does not fall back to the
                            // file, and the result is not checked, so ret stays 0. FileProt is
                            // then called with 1, where Initialize uses 0.
                            Initialize(0, false);

                            FileProt(1);

                            SetCurrentCursor(Cursors.Default);
                            IsActive = false;
                            ret = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EndLogError(LogInfo, ex.Message);
                SetCurrentCursor(GetDefaultCursor());
                ShowErrorMessage(ErrId.ERR_NoInternet, GetExceptionMessage(ex), MemoryPatcher.DecryptText(4280));
                IsActive = false;
                ret = 1;
            }

            return ret;
        }
    }
}
