/*
 * Checks the product's configured protection type and, for network-activated licensing, requests a
 * license from a remote service over a basic HTTP channel. IsDongle decides whether dongle
 * protection is satisfied. RetNetProt performs the network request and reports success or failure.
 * Finalize combines license validation, the network request and FileProt(1) into one final result.
 */
using System;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NorvaRo.Licensing
{
    public partial class ProtTools
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDongle(Boolean showMsg)
        {
            // Both floating types fall through to the optional error message and return false,
            // while any protection type not listed here returns true.
            switch (ProtStruct.PROD_PROTTYP_VAL)
            {
                case ProtStruct.PROT_TYP.PROT_TYP_FLOAT_ACTIVE:
                case ProtStruct.PROT_TYP.PROT_TYP_FLOAT_INACTIVE:
                    break;
                case ProtStruct.PROT_TYP.PROT_TYP_DONGLE:
                    // Dongle protection passes only when the company code equals the string form
                    // of BoxBoolean(true).
                    if (ProtStruct.COMP_CODE_VAL == (string)BoxBoolean(true))
                        return true;
                    break;
                default:
                    return true;
            }
            if (showMsg == true)
            {
                ShowErrorCode(WCFServiceWebRole1.ErrorsCodes.NotAutorized, Checks.MemoryPatcher.DecryptText(3838));
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RetNetProt()
        {
            ChannelFactory<IService1> myChannelFactory;
            IService1 client;
            string compCode;
            string icpNumber;
            WCFServiceWebRole1.ErrorsCodes err;

            // IsActive stays true while the service request runs and is cleared again on every
            // return path.
            IsActive = true;
            // Protection types other than network-active skip the service call and count as
            // success.
            if (ProtStruct.PROD_PROTTYP_VAL != ProtStruct.PROT_TYP.PROT_TYP_NETWORK_ACTIVE)
            {
                IsActive = false;
                return true;
            }
            System.Windows.Forms.Cursor.Current = (Cursor)GetWaitCursor();
            try
            {
                BasicHttpBinding myBinding = new BasicHttpBinding();
                EndpointAddress address = new EndpointAddress(serviceUrl);
                myChannelFactory = new ChannelFactory<IService1>(myBinding, address);
                client = myChannelFactory.CreateChannel();
                ReadLicenseFields(out compCode, out icpNumber);
                StartLogService(LogInfo, Checks.MemoryPatcher.DecryptText(3846));
                err = RetrieveNetworkLicense(client, ProdValues.ProtStructVProd.PROD_CODE, ProtStruct.USER_CODE_VAL,
                  ProtStruct.COMP_CODE_VAL, compCode, BoxBoolean(false), icpNumber);

                // On a service error the channel is closed directly, the error is logged and
                // handled, and the method reports failure.
                if (err != WCFServiceWebRole1.ErrorsCodes.NoError)
                {
                    ((ICommunicationObject)client).Close();
                    EndLogError(LogInfo, err.ToString());
                    HandleLicenseError(err, Checks.MemoryPatcher.DecryptText(3884));
                    IsActive = false;
                    return false;
                }
                CloseCommunication(client);
                EndLogOk(LogInfo);
                SetCurrentCursor(GetDefaultCursor());
            }
            catch (Exception ex)
            {
                // Any exception here, such as an unreachable endpoint, is logged and shown as a
                // no-internet error.
                EndLogError(LogInfo, GetExceptionMessage(ex));
                ShowErrorMessage(ErrId.ERR_NoInternet, GetExceptionMessage(ex), Checks.MemoryPatcher.DecryptText(3892));
                IsActive = false;
                return false;
            }
            IsActive = false;
            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Finalize()
        {
            // Validation runs first, and the network request runs afterwards whatever the
            // validation outcome.
            Boolean licenseValid = ValidateLicense(false);
            RetNetProt();
            if (licenseValid)
            {
                return FileProt(1);
            }
            // When validation fails, FileProt(1) still runs if WRITE_INCORRECT is set, but
            // Finalize returns false.
            if (protState.WRITE_INCORRECT)
            {
                FileProt(1);
            }
            return false;
        }
    }
}
