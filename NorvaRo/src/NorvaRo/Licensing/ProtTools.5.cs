/*
 * Asks a remote licensing service, over a basic HTTP binding, to return, stop or borrow a license,
 * then updates the local license state from the answer. ReturnProt, StopProt and BorrowProt follow
 * one path: build a channel to serviceUrl, read the user fields, open a log entry, and call one
 * service operation with the product, user and computer codes. On NoError each sets
 * PROD_PROTTYP_VAL, writes through FileProt and reinitializes. They return 0 on success and 1 on
 * an error code or exception. UpdateProt only recomputes COMP_CODE_VAL and reinitializes, with no
 * service call.
 */
using System;
using System.ServiceModel;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;


namespace NorvaRo.Licensing
{
	public partial class ProtTools
	{
        /*
         * Returns license
         * Returns 0 if succeeds, 1 if fails
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ReturnProt()
        {
            // Marked active for the whole call; every return path in this method sets it back to
            // false.
            IsActive = true;
            SetCurrentCursor(GetWaitCursor());

            try
            {
                // Binding, endpoint and channel are built anew on each call from the current
                // serviceUrl, so a changed serviceUrl takes effect on the next call.
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                EndpointAddress endpointAddress = new EndpointAddress(serviceUrl);
                ChannelFactory<IService1> channelFactory = new ChannelFactory<IService1>(basicHttpBinding, endpointAddress);
                IService1 channel = channelFactory.CreateChannel();

                string userId;
                string userCode;
                // userId and userCode come from ReadLicenseFields and go to the service along with
                // the product, user and computer codes.
                ReadLicenseFields(out userId, out userCode);

                StartLogService(LogInfo, Checks.MemoryPatcher.DecryptText(4288));

                // A refusal by the service arrives as an ErrorsCodes value. Anything thrown, from
                // channel creation through FileProt, goes to the catch block and is reported as
                // ERR_NoInternet.
                WCFServiceWebRole1.ErrorsCodes errorCode = CleanUpLicense(
                    channel,
                    NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE,
                    ProtStruct.USER_CODE_VAL,
                    ProtStruct.COMP_CODE_VAL,
                    userId,
                    BoxBoolean(false),
                    userCode
                    );
                if (errorCode == WCFServiceWebRole1.ErrorsCodes.NoError)
                {
                    CloseCommunication(channel);
                    LogInfo.EndOK();
                    // After a successful return the license is recorded as an inactive floating
                    // license.
                    ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_FLOAT_INACTIVE;

                    // FileProt(1) is tried first. Only if it returns true does Initialize(1,
                    // false) run; otherwise FileProt(2) is called and no reinitialization happens
                    // here.
                    if (FileProt(1))
                        Initialize(1, false);
                    else
                        FileProt(2);

                    SetCurrentCursor(GetDefaultCursor());
                    IsActive = false;
                    return 0;
                }

                // On an error code the channel is closed, the log is ended with the code's name
                // and the code is shown; ProtStruct is left unchanged.
                CloseCommunication(channel);
                EndLogError(LogInfo, errorCode.ToString());
                ShowErrorCode(errorCode, Checks.MemoryPatcher.DecryptText(4316));
                IsActive = false;
                return 1;
            }
            catch (Exception e)
            {
                EndLogError(LogInfo, GetExceptionMessage(e));
                ShowErrorMessage(ErrId.ERR_NoInternet, GetExceptionMessage(e), Checks.MemoryPatcher.DecryptText(4324));
                IsActive = false;
                return 1;
            }
        }

        /*
         * Stops license
         * Returns 0 if succeeds, 1 if fails
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int StopProt()
        {
            IsActive = true;
            SetCurrentCursor(GetWaitCursor());

            try
            {
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                EndpointAddress endpointAddress = new EndpointAddress(serviceUrl);
                ChannelFactory<IService1> channelFactory = new ChannelFactory<IService1>(basicHttpBinding, endpointAddress);
                IService1 channel = channelFactory.CreateChannel();

                string userId;
                string userCode;
                ReadLicenseFields(out userId, out userCode);

                StartLogService(LogInfo, Checks.MemoryPatcher.DecryptText(4332));

                // Same arguments as the return call; only the service operation and the resulting
                // local state differ.
                WCFServiceWebRole1.ErrorsCodes errorCode = DeactivateLicense(
                    channel,
                    NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE,
                    ProtStruct.USER_CODE_VAL,
                    ProtStruct.COMP_CODE_VAL,
                    userId,
                    BoxBoolean(false),
                    userCode
                    );
                if (errorCode == WCFServiceWebRole1.ErrorsCodes.NoError)
                {
                    CloseCommunication(channel);
                    LogInfo.EndOK();
                    // A successful stop sets the type to PROT_TYP_ERROR and blanks USER_CODE_VAL,
                    // so the stored user code is gone afterwards.
                    ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_ERROR;
                    ProtStruct.USER_CODE_VAL = "";

                    // Unlike ReturnProt, FileProt(2) and Initialize(1, false) both run
                    // unconditionally.
                    FileProt(2);
                    Initialize(1, false);

                    SetCurrentCursor(GetDefaultCursor());
                    IsActive = false;
                    return 0;
                }

                CloseCommunication(channel);
                EndLogError(LogInfo, errorCode.ToString());
                ShowErrorCode(errorCode, Checks.MemoryPatcher.DecryptText(4356));
                IsActive = false;
                return 1;
            }
            catch (Exception e)
            {
                EndLogError(LogInfo, GetExceptionMessage(e));
                ShowErrorMessage(ErrId.ERR_NoInternet, GetExceptionMessage(e), Checks.MemoryPatcher.DecryptText(4364));
                IsActive = false;
                return 1;
            }
        }

        /*
         * Borrows license
         * Returns 0 if succeeds, 1 if fails
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int BorrowProt()
        {
            IsActive = true;
            // Sets Cursor.Current directly, casting the result of GetWaitCursor, where the other
            // methods call SetCurrentCursor.
            Cursor.Current = (Cursor)GetWaitCursor();

            try
            {
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                EndpointAddress endpointAddress = new EndpointAddress(serviceUrl);
                ChannelFactory<IService1> channelFactory = new ChannelFactory<IService1>(basicHttpBinding, endpointAddress);
                IService1 channel = channelFactory.CreateChannel();

                string userId;
                string userCode;
                ReadLicenseFields(out userId, out userCode);

                StartLogService(LogInfo, Checks.MemoryPatcher.DecryptText(4372));

                WCFServiceWebRole1.ErrorsCodes errorCode = ActivateLicense(
                    channel,
                    NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE, 
                    ProtStruct.USER_CODE_VAL, 
                    ProtStruct.COMP_CODE_VAL, 
                    userId,
                    BoxBoolean(false),
                    userCode
                    );
                if (errorCode == WCFServiceWebRole1.ErrorsCodes.NoError)
                {
                    CloseCommunication(channel);
                    EndLogOk(LogInfo);
                    // Success marks the license as an active floating one and sets GLOBAL_INIT_OK
                    // before the file is written and Initialize runs.
                    ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_FLOAT_ACTIVE;
                    protState.GLOBAL_INIT_OK = true;

                    FileProt(1);
                    Initialize(1, false);

                    SetCurrentCursor(GetDefaultCursor());
                    IsActive = false;
                    return 0;
                }

                CloseCommunication(channel);
                // On any error code the default cursor is restored before the state changes or a
                // message is shown.
                SetCurrentCursor(GetDefaultCursor());

                // ActivationAfterStopped leaves the same local state as a successful StopProt:
                // type PROT_TYP_ERROR, user code cleared, FileProt(2), then Initialize. No message
                // is shown through HandleLicenseError.
                if (errorCode == WCFServiceWebRole1.ErrorsCodes.ActivationAfterStopped)
                {
                    ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_ERROR;
                    ProtStruct.USER_CODE_VAL = "";

                    FileProt(2);
                    Initialize(1, false);
                }
                else
                {
                    // Every other error code is passed to HandleLicenseError for display.
                    HandleLicenseError(errorCode, Checks.MemoryPatcher.DecryptText(4392));
                }

                // The log is ended with the error name in both branches, after the handling above.
                EndLogError(LogInfo, errorCode.ToString());
                return 1;
            }
            catch (Exception e)
            {
                EndLogError(LogInfo, GetExceptionMessage(e));
                ShowErrorMessage(ErrId.ERR_NoInternet, GetExceptionMessage(e), Checks.MemoryPatcher.DecryptText(4400));
                IsActive = false;
                return 1;
            }
        }

        /// <summary>
        /// Sets COMP_CODE_VAL from BoxBoolean of whether the protection type is PROT_TYP_DONGLE,
        /// before Initialize(0, true) and FileProt(1) run. It calls no service, and its only return
        /// gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateProt()
		{
            ProtStruct.COMP_CODE_VAL = (string)BoxBoolean(ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE);

            Initialize(0, true);

            FileProt(1);

			return 0;
		}

    }
}
