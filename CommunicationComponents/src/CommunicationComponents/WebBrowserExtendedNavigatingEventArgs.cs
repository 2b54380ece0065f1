/*
 * Carries the URL and frame name of a pending navigation, with the cancel flag inherited from
 * CancelEventArgs, so handlers can read the target and set Cancel to stop it. The static
 * constructor runs before any instance exists. It turns the public key token of an assembly,
 * reached through a type handle, into Base64 text, combines that with a fixed string and compares
 * the result to another fixed string. The instance constructor calls a helper, runs
 * InitializeInstance on the new object and only then stores its two arguments.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommunicationComponents
{
	public partial class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
	{
		private string url;

		private string frame;

		/// <summary>
		/// Has no setter: url is written once in the constructor, so handlers can read the target
		/// but cannot change it.
		/// </summary>
		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return url;
			}
		}

		public string Frame
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return frame;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
		{
			// This call and InitializeInstance both run before the fields are assigned, so during
			// them url and frame are still null.
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
			InitializeInstance(this);
			this.url = url;
			this.frame = frame;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static WebBrowserExtendedNavigatingEventArgs()
		{
			// The calls resolve from the inside out: handle to Type, then its Assembly,
			// AssemblyName, token bytes and Base64 text. The helper combines that text with the
			// second literal, and NotEqual compares the result by value.
			if (NotEqual(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO((string)ToBase64(GetPublicKeyToken(GetAssemblyName(GetTypeFromHandle(GetTypeHandle(33554478)).Assembly))), "eG8bjHjgw"), "xr8e64h/JPHEhxfZy2PpXg/HEUJnzEtq1BLHMsp1/sc="))
			{
				// The loop has no exit, so the type initializer finishes only if OnTamperDetected
				// throws or ends the process; an exception thrown here reaches callers as
				// TypeInitializationException.
				while (true)
				{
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
		internal static bool NotEqual(object b, object e)
		{
			return (string)b != (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OnTamperDetected()
		{
			OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.ce4DmfsmSrOT856tDgfrkMb();
		}
	}
}
