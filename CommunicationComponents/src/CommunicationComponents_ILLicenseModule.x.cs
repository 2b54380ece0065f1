/*
 * Holds only a static check that runs when the type is first used. The static constructor converts
 * the public key token of the assembly behind a fixed type handle to Base64 and passes it with a
 * literal through ComputeChecksum. It compares the result to a stored string and loops on
 * OnTamperDetected if the two differ. Each helper below performs one step of that chain, and the
 * calls run from the innermost outward.
 */
using System;
using System.Runtime.CompilerServices;

internal class AssemblyIntegrityCheck
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	static AssemblyIntegrityCheck()
	{
		// Compares inline with the string != operator rather than through a NotEqual helper, which
		// gives the same ordinal comparison by value.
		if ((string)ComputeChecksum(ToBase64(GetPublicKeyToken(GetAssemblyName(GetTypeFromHandle(GetTypeHandle(33554480)).Assembly))), "e6Nf7MFW1") != "Pme/oR9UFpM9+O/s0NCMNt9NksEIhx5QUPPhkcQs93g=")
		{
			while (true)
			{
				// Nothing breaks this loop, so type initialization ends only if the call throws or
				// ends the process.
				OnTamperDetected();
			}
		}
	}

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
	internal static void OnTamperDetected()
	{
		OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.ce4DmfsmSrOT856tDgfrkMb();
	}
}
