// Stand-in for the obfuscator's runtime that the obfuscated parts call (classes with 36-letter
// names, Checks.MemoryPatcher, Metadata.MetadataHandles, Bootstrap.StartupHost,
// ProtectionRuntime.Loader, the DynamicObfuscation attribute). Only the members the callers use.
// It decodes nothing: every hidden string comes back empty, the guards answer false, and the
// keyed hashes used by the tamper checks never match (they answer "not verified").
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
{
    public static class BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG
    {
        /// <summary>Hidden string by id: not decoded, always empty.</summary>
        public static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int id)
        {
            return string.Empty;
        }

        /// <summary>Guard by id: always false.</summary>
        public static bool MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(int id)
        {
            return false;
        }

        /// <summary>Keyed hash of a tamper check: never the expected value.</summary>
        public static string INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO(string text, string key)
        {
            return string.Empty;
        }

        /// <summary>Tamper response: the check failed, so the caller is stopped here.</summary>
        public static void ce4DmfsmSrOT856tDgfrkMb()
        {
            throw new System.Security.SecurityException("Tamper check failed.");
        }
    }
}

namespace CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK
{
    public static class IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM
    {
        /// <summary>Type handle from a type metadata token of the calling assembly.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token)
        {
            return Assembly.GetCallingAssembly().ManifestModule.ResolveType(token).TypeHandle;
        }
    }
}

namespace PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
{
    public static class OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO
    {
        public static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}

namespace Checks
{
    public static class MemoryPatcher
    {
        /// <summary>Hidden string by id: not decoded, always empty.</summary>
        public static string DecryptText(int id)
        {
            return string.Empty;
        }

        /// <summary>Guard by id: always false.</summary>
        public static bool TryLoadPayload(int id)
        {
            return false;
        }

        /// <summary>Keyed hash of a tamper check: never the expected value.</summary>
        public static string ComputeKeyedHash(string text, string key)
        {
            return string.Empty;
        }

        /// <summary>Keyed hash of a tamper check: never the expected value.</summary>
        public static string HashText(string text, string key)
        {
            return string.Empty;
        }

        /// <summary>Keyed hash of a tamper check: never the expected value.</summary>
        public static string INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO(string text, string key)
        {
            return string.Empty;
        }

        public static void VerifyAssemblyIdentity()
        {
        }
    }
}

namespace Metadata
{
    public static class MetadataHandles
    {
        /// <summary>Type handle from a type metadata token of the calling assembly.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return Assembly.GetCallingAssembly().ManifestModule.ResolveType(token).TypeHandle;
        }
    }
}

namespace Bootstrap
{
    public static class StartupHost
    {
        public static void Warmup()
        {
        }
    }
}

namespace ProtectionRuntime
{
    public static class Loader
    {
        public static void Initialize()
        {
        }
    }
}

/// <summary>Marks a member for the obfuscator; no effect here.</summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
public sealed class DynamicObfuscationAttribute : Attribute
{
    public bool Exclude { get; set; }
}
