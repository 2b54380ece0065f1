/*
 * Gives ILLicenseModule a public constructor that calls InitializeRuntime and then
 * InitializeInstance on the new object, in that order. The static constructor runs before the
 * first instance is created, so the key-token comparison always finishes first. It derives Base64
 * token text for the assembly behind a fixed handle and combines it with a literal in
 * ComputeChecksum. If NotEqual reports a difference, it loops on OnTamperDetected.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class ILLicenseModule
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ILLicenseModule()
	{
		// InitializeRuntime only forwards to an external helper; calling it before
		// InitializeInstance follows the same order as the event-argument constructors.
		InitializeRuntime();
		InitializeInstance(this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ILLicenseModule()
	{
		if (NotEqual(ComputeChecksum(ToBase64(GetPublicKeyToken(GetAssemblyName(GetTypeFromHandle(GetTypeHandle(33554481)).Assembly))), "eeLg4j1mk"), "CurIb9+aaFpKrRH+zbPU6Q8u0C2UOxdm9uGUR9RyBss="))
		{
			while (true)
			{
				OnTamperDetected();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeRuntime()
	{
		PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
	}

	/// <summary>
	/// Maps the integer to a handle through the helper; GetTypeFromHandle then turns that handle
	/// into the Type whose Assembly is inspected.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static RuntimeTypeHandle GetTypeHandle(int token)
	{
		return CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK.IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM.e53w34m968awCm9P85taUZe(token);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Type GetTypeFromHandle(RuntimeTypeHandle b)
	{
		return Type.GetTypeFromHandle(b);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetAssemblyName(object b)
	{
		return ((System.Reflection.Assembly)b).GetName();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetPublicKeyToken(object b)
	{
		return ((System.Reflection.AssemblyName)b).GetPublicKeyToken();
	}

	/// <summary>
	/// Encodes the token bytes as Base64 text so that ComputeChecksum and NotEqual can work on
	/// strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object ToBase64(object b)
	{
		return Convert.ToBase64String((byte[])b);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object ComputeChecksum(object b, object e)
	{
		return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO((string)b, (string)e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool NotEqual(object b, object e)
	{
		// The casts throw InvalidCastException if either argument is not a string; a null on one
		// side only counts as unequal.
		return (string)b != (string)e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void OnTamperDetected()
	{
		OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.ce4DmfsmSrOT856tDgfrkMb();
	}
}
