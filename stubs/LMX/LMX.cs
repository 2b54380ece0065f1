// Stand-in for the LM-X licence client (namespaces XFormation and lmxnet) that 005's FeatureTools
// calls. Only the members the callers use. There is no licence here: the client does not start
// (Init fails), no feature can be checked out, no host id is read and the client store holds
// nothing. Options are accepted.
using System;

namespace XFormation
{
    public static class LMXDATA
    {
        public const uint LMX_SUCCESS = 0;
        public const uint LMX_UNKNOWN_ERROR = 1;
        // PostError reports code 4 as a bad host id.
        public const uint LMX_BAD_HOSTID = 4;

        public const uint LMX_HOSTID_CUSTOM = 100;

        public const uint LMX_OPT_LICENSE_PATH = 200;
        public const uint LMX_OPT_LICENSE_STRING = 201;
        public const uint LMX_OPT_INIT_FLOATING_LICENSE = 202;
        public const uint LMX_OPT_EXACT_VERSION = 203;
        public const uint LMX_OPT_ALLOW_BORROW = 204;
        public const uint LMX_OPT_ALLOW_GRACE = 205;
        public const uint LMX_OPT_AUTOMATIC_HEARTBEAT_ATTEMPTS = 206;
        public const uint LMX_OPT_HOSTID_COMPARE_FUNCTION = 207;
        public const uint LMX_OPT_HEARTBEAT_CONNECTION_LOST_FUNCTION = 208;
        public const uint LMX_OPT_HEARTBEAT_CHECKOUT_FAILURE_FUNCTION = 209;
        public const uint LMX_OPT_HEARTBEAT_CHECKOUT_SUCCESS_FUNCTION = 210;
        public const uint LMX_OPT_HEARTBEAT_EXIT_FUNCTION = 211;
    }

    public enum LMX_KEY_HOSTID_TYPE
    {
        LMX_KEY_HOSTID_DEFAULT = 0
    }

    public class LMX_HOSTID
    {
        public uint nHostidType;
        public string sValue;
    }

    public class LMX_FEATURE_INFO
    {
        public string strKey;
        public string strSN;
        public string strKeyComment;
        public string strData;
        public string strLicensee;
        public string strStartDate;
        public string strEndDate;
        public int nMajorVer;
        public int nLicenseType;
        public int nBorrowHours;
        public string[] ServerLicenseHostid;
    }

    public class LMX
    {
        private const uint FeatureNotFound = 8;

        public delegate uint HostidCompareCallBack(LMX_KEY_HOSTID_TYPE HostIdType, LMX_HOSTID[] RequiredIds, LMX_HOSTID[] PresentIds);
        public delegate void CustomHostidCallBack(out LMX_HOSTID[] HostIDList, out int HostIDCount);
        public delegate void HeartbeatConnectionLostCallBack(string Port, int MessagePort, int LicenseIndex);
        public delegate void HeartbeatCheckoutFailureCallBack(ulong ChSumFeature, int Param, uint ErrorCode);
        public delegate void HeartbeatCheckoutSuccessCallBack(ulong ChSumFeature, int Param);
        public delegate void HeartbeatExitCallBack();

        /// <summary>No licence system: the client never starts.</summary>
        public uint Init()
        {
            return LMXDATA.LMX_UNKNOWN_ERROR;
        }

        public void Free()
        {
        }

        public uint SetOption(uint Option, int Value)
        {
            return LMXDATA.LMX_SUCCESS;
        }

        public uint SetOption(uint Option, string Value)
        {
            return LMXDATA.LMX_SUCCESS;
        }

        public uint SetOption(uint Option, Delegate Function)
        {
            return LMXDATA.LMX_SUCCESS;
        }

        /// <summary>No licence holds any feature: PostError reports code 8 as "feature not found".</summary>
        public uint Checkout(string Feature)
        {
            return FeatureNotFound;
        }

        public uint GetFeatureInfo(string Feature, LMX_FEATURE_INFO Info)
        {
            return FeatureNotFound;
        }

        public uint Hostid(uint HostidType, out LMX_HOSTID[] HostIds, out int Count)
        {
            HostIds = new LMX_HOSTID[0];
            Count = 0;
            return LMXDATA.LMX_BAD_HOSTID;
        }

        public uint HostidSimple(uint HostidType, out string HostId)
        {
            HostId = "";
            return LMXDATA.LMX_BAD_HOSTID;
        }

        public uint ClientStoreSave(string Name, byte[] Data)
        {
            return LMXDATA.LMX_UNKNOWN_ERROR;
        }

        public uint ClientStoreLoad(string Name, out byte[] Data)
        {
            Data = new byte[0];
            return LMXDATA.LMX_UNKNOWN_ERROR;
        }
    }
}

namespace lmxnet
{
    public static class NativeLMxnet32
    {
        public static void lmx_close(XFormation.LMX Handle)
        {
            if (Handle != null)
                Handle.Free();
        }
    }
}
