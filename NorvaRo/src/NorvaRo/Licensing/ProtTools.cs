/*
 * Tracks the license state of a product. The constructor links an instance to shared protection
 * data and a new log service. CheckNetworkLicense asks a remote WCF service, in up to three
 * rounds, to confirm a network license, and stores the outcome in the static networkOk flag that
 * IsNetworkOK reads. ResetProductState returns the product and module fields to an unlicensed
 * state. GetNetworkInterfaceId builds a machine identifier, either from platform information or
 * from a preferred network adapter, and IsHardDongle uses its dongle path to decide whether a
 * dongle license holds. Most fields are static, so every instance shares them.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;

namespace NorvaRo.Licensing {
    public partial class ProtTools {
        private const uint MagicKey = 512795906;

        private const byte MarkerByte = 0xFF;

        public static LogService LogInfo;

        private static string serviceUrl = Properties.Settings.Default.LicenseServiceUrl;

        private static byte[][] KeyTable;

        private static readonly byte[] SBox;

        private static uint VersionMajor;

        private static uint VersionMinor;

        private static uint VersionBuild;

        private static uint DongleHandle;

        private static uint[] TokenData;

        private static byte[] SerialBytes;

        private static string
            SerialKey;

        private byte TokenSelector;

        private static Timer licenseTimer;

        /// <summary>
        /// Re-entry guard for CheckNetworkLicense: while a check is running, another call returns
        /// true at once instead of starting a second round of service calls.
        /// </summary>
        private static bool IsActive;

        /// <summary>
        /// Holds the outcome of the last network check. The constructor sets it to true, so
        /// IsNetworkOK reports true until a check fails.
        /// </summary>
        private static bool networkOk;

        private ProtStruct protState;

        public NorvaRo.Licensing.ProdValues.ProtStructVProd prodVal;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtTools(ProtStruct pStr, NorvaRo.Licensing.ProdValues.ProtStructVProd pV) {
            // InitializeProtection and RegisterInstance run before protState and prodVal are
            // assigned. Anything they do cannot rely on this instance's fields yet.
            InitializeProtection();
            RegisterInstance(this);
            protState = pStr;
            prodVal = pV;
            // One token per module on top of a fixed 14. For example, a product with 3 modules
            // gets 17 tokens.
            protState.TOKENS_NUM = 14 + prodVal.MOD_NUM;
            networkOk = true;
            // LogInfo is static, so each new instance replaces the log service that
            // CheckNetworkLicense and every other instance write to.
            LogInfo = new LogService();
            StartLogService(LogInfo,
                global::Checks.MemoryPatcher
                    .DecryptText(0xDEE));
            LogInfo.EndOK();
        }

        /// <summary>
        /// The single object parameter matches the System.Threading.TimerCallback shape, and the
        /// state argument is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnLicenseTimer(
            object l) {
            VerifyNetworkLicense(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckNetworkLicense(bool showError) {
            if (IsActive) {
                return true;
            }

            // Only the network-active protection type is checked against the service. Every other
            // type returns false without any network traffic.
            if (ProtStruct.PROD_PROTTYP_VAL != ProtStruct.PROT_TYP.PROT_TYP_NETWORK_ACTIVE) {
                return false;
            }

            IsActive = true;
            string errMessage = "";
            CheckState state = CheckState.GOOD;
            WCFServiceWebRole1.ErrorsCodes errorCode = WCFServiceWebRole1.ErrorsCodes.NoError;
            int attempt = 0;
            // The loop makes up to three attempts and leaves early only when the service answers
            // NoError. Otherwise state keeps the outcome of the last attempt. For example, throw,
            // error code, throw gives NO_INTERNET with the third exception's message, while
            // errorCode still holds the second attempt's code.
            while (attempt < 3) {
                SetCurrentCursor(GetWaitCursor());
                try {
                    // A fresh binding, factory and channel are built on every attempt, so a
                    // faulted channel from an earlier attempt is never reused.
                    BasicHttpBinding binding = new BasicHttpBinding();
                    EndpointAddress endPointAddress = new EndpointAddress(serviceUrl);
                    ChannelFactory<IService1> factory = new ChannelFactory<IService1>(binding, endPointAddress);
                    IService1 channel = factory.CreateChannel();
                    string currentProdCode, licenseVariant;
                    // The current product code and license variant read here are sent to the
                    // service together with the product, user and company codes.
                    ReadLicenseFields(out currentProdCode, out licenseVariant);
                    LogInfo.Start(
                        global::Checks.MemoryPatcher
                            .DecryptText(0xDFC));
                    WCFServiceWebRole1.ErrorsCodes result = UpdateNetworkLicense(
                        channel,
                        NorvaRo.Licensing.ProdValues.ProtStructVProd.PROD_CODE,
                        ProtStruct.USER_CODE_VAL,
                        ProtStruct.COMP_CODE_VAL,
                        currentProdCode,
                        BoxBoolean(false),
                        licenseVariant);
                    if (result == WCFServiceWebRole1.ErrorsCodes.NoError) {
                        // The channel is closed on both the success path and the error-code path
                        // before the log entry is ended.
                        CloseCommunication((IClientChannel)channel);
                        EndLogOk(LogInfo);
                        SetCurrentCursor(GetDefaultCursor());
                        state = CheckState.GOOD;
                        break;
                    }

                    CloseCommunication((IClientChannel)channel);
                    errorCode = result;
                    state = CheckState.SMALL_SPEED;
                    EndLogError(LogInfo, result.ToString());
                } catch (Exception ex) {
                    errMessage = (string)GetExceptionMessage(ex);
                    EndLogError(LogInfo, errMessage);
                    state = CheckState.NO_INTERNET;
                }

                attempt++;
            }

            // Turns the final state into networkOk and, when showError is set, shows either the
            // service error code or the exception message.
            switch (state) {
                case CheckState.SMALL_SPEED:
                    if (showError) {
                        ShowErrorCode(errorCode,
                            global::Checks.MemoryPatcher
                                .DecryptText(0xE2A));
                    }

                    networkOk = false;
                    break;
                case CheckState.NO_INTERNET:
                    if (showError) {
                        ShowErrorMessage(ErrId.ERR_NoInternet, errMessage,
                            global::Checks.MemoryPatcher
                                .DecryptText(0xE22));
                    }

                    networkOk = false;
                    break;
                case CheckState.GOOD:
                    networkOk = true;
                    break;
            }

            // Clearing the guard here lets later calls run a new check.
            IsActive = false;
            return networkOk;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNetworkOK() {
            return networkOk;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResetProductState() {
            // When this call returns true, the method returns without changing any field.
            if (global::Checks.MemoryPatcher.TryLoadPayload(0x54)) {
                return;
            }

            // A null user code becomes an empty string, so later string use of USER_CODE_VAL does
            // not meet null.
            if (ProtStruct.USER_CODE_VAL == null) {
                ProtStruct.USER_CODE_VAL = "";
            }

            protState.GLOBAL_INIT_OK = false;
            protState.USER_NAME_VAL = "";
            // The protection type is static and shared. After a reset, CheckNetworkLicense returns
            // false and IsHardDongle returns true, because the type is neither network-active nor
            // dongle.
            ProtStruct.PROD_PROTTYP_VAL = ProtStruct.PROT_TYP.PROT_TYP_ERROR;
            protState.PROD_DATE_VAL = "";
            protState.PROD_VER_MAX_VAL = "";
            int index = 0;
            // Clears the enabled flag for the first MOD_NUM module entries.
            while (index < prodVal.MOD_NUM) {
                prodVal.MOD_CODE_VAL[index] = false;
                index++;
            }

            protState.VERSION_IS_OK = false;
            protState.DATE_IS_OK = false;
            protState.DATE_REV = false;
            protState.WRITE_INCORRECT = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetNetworkInterfaceId(bool useDongle) {
            string result = "";
            // Dongle path: non-empty platform info gets a fixed prefix, and empty info becomes a
            // fixed text. An exception shows ERR_NoDongle and returns another fixed text. In all
            // three cases the method returns here, without the hardware id.
            if (useDongle) {
                try {
                    result = (string)GetPlatformInfo();
                    if (result != "") {
                        result =
                            global::Checks.MemoryPatcher
                                .DecryptText(0xE32) +
                            result;
                    } else {
                        result =
                            global::Checks.MemoryPatcher
                                .DecryptText(0xE3C);
                    }

                    return result;
                } catch (Exception ex) {
                    ShowErrorMessage(ErrId.ERR_NoDongle, GetExceptionMessage(ex),
                        global::Checks.MemoryPatcher.DecryptText(0xE46));
                    result = global::Checks.MemoryPatcher.DecryptText(0xE4E);
                    return result;
                }
            }

            GetIpGlobalProperties();
            NetworkInterface[] interfaces = (NetworkInterface[])GetNetworkInterfaces();
            NetworkInterfaceType networkType = NetworkInterfaceType.Unknown;
            // networkType records the best adapter type seen so far. The priority is
            // Ethernet3Megabit, then Ethernet, then GigabitEthernet, then Wireless80211, and other
            // types are ignored. A later adapter of the same or higher rank overwrites result. For
            // example, adapters Wireless80211, GigabitEthernet, Ethernet in that order leave the
            // Ethernet adapter's prefixed address.
            for (int iLoop = 0; iLoop < interfaces.Length; iLoop++) {
                NetworkInterface adapter = interfaces[iLoop];
                GetInterfaceIpProperties(adapter);
                var adapterInterfaceType = adapter.NetworkInterfaceType;
                switch (adapterInterfaceType) {
                    case NetworkInterfaceType.Ethernet3Megabit:
                        result = global::Checks.MemoryPatcher
                                     .DecryptText(0xE58) +
                                 GetInterfacePhysicalAddress(adapter).ToString();
                        networkType = adapterInterfaceType;
                        break;
                    case NetworkInterfaceType.Ethernet:
                        if (networkType != NetworkInterfaceType.Ethernet3Megabit) {
                            result = global::Checks.MemoryPatcher
                                         .DecryptText(0xE62) +
                                     GetInterfacePhysicalAddress(adapter).ToString();
                            networkType = adapterInterfaceType;
                        }

                        break;
                    case NetworkInterfaceType.GigabitEthernet:
                        if (networkType != NetworkInterfaceType.Ethernet3Megabit &&
                            networkType != NetworkInterfaceType.Ethernet) {
                            result = global::Checks.MemoryPatcher
                                         .DecryptText(0xE6C) +
                                     GetInterfacePhysicalAddress(adapter).ToString();
                            networkType = adapterInterfaceType;
                        }

                        break;
                    case NetworkInterfaceType.Wireless80211:
                        if (networkType != NetworkInterfaceType.Ethernet3Megabit &&
                            networkType != NetworkInterfaceType.Ethernet &&
                            networkType != NetworkInterfaceType.GigabitEthernet) {
                            result = global::Checks.MemoryPatcher
                                         .DecryptText(0xE76) +
                                     GetInterfacePhysicalAddress(adapter).ToString();
                            networkType = adapterInterfaceType;
                        }

                        break;
                }
            }

            // If no adapter of a listed type was found, result is still empty and only the
            // hardware id is returned.
            return result + ReadHardwareId();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsHardDongle(bool showMsg) {
            // Non-dongle protection types always pass this check.
            if (ProtStruct.PROD_PROTTYP_VAL != ProtStruct.PROT_TYP.PROT_TYP_DONGLE) {
                return true;
            }

            // Any dongle-path identifier other than this fixed text counts as a present dongle.
            // Only an exact match falls through to the error message and false.
            if (GetNetworkInterfaceId(true) !=
                global::Checks.MemoryPatcher
                    .DecryptText(0xE80)) {
                return true;
            }

            if (showMsg) {
                ShowErrorMessage(ErrId.ERR_NoDongle,
                    global::Checks.MemoryPatcher.DecryptText(0xE8A),
                    global::Checks.MemoryPatcher.DecryptText(0xEF6));
            }

            return false;
        }
    }
}
