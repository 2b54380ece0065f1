/*
 * Describes a failed navigation through its URL, frame, status code and Cancel flag, all with
 * public setters so handlers can read and overwrite them. It derives from plain EventArgs and
 * keeps its own cancel field. Before first use, its static constructor runs the same key-token
 * comparison as the other classes. It converts the assembly's token to Base64, passes it through
 * ComputeChecksum with a literal and, if NotEqual reports a difference, loops on OnTamperDetected.
 */
using System;
using System.Runtime.CompilerServices;

namespace CommunicationComponents
{
	public partial class WebBrowserNavigateErrorEventArgs : EventArgs
	{
		private string url;

		private string frame;

		private int statusCode;

		/// <summary>
		/// Starts as the constructor's value and keeps it until a handler sets it, because the base
		/// EventArgs has no cancel state of its own.
		/// </summary>
		private bool cancel;

		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return url;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				url = value;
			}
		}

		public string Frame
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return frame;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				frame = value;
			}
		}

		/// <summary>
		/// Stored exactly as given: neither the constructor nor the setter checks the range, so
		/// zero and negative values are kept.
		/// </summary>
		public int StatusCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return statusCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				statusCode = value;
			}
		}

		public bool Cancel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cancel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cancel = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
		{
			// InitializeRuntime and InitializeInstance run before the four fields are assigned, so
			// during them every field still holds its default value of null, 0 or false.
			InitializeRuntime();
			InitializeInstance(this);
			this.url = url;
			this.frame = frame;
			this.statusCode = statusCode;
			this.cancel = cancel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static WebBrowserNavigateErrorEventArgs()
		{
			// The type handle comes straight from the helper called with a fixed integer. The rest
			// of the chain matches the other classes: token bytes become Base64 text,
			// ComputeChecksum combines that text with the second literal, and the result is
			// compared to the stored string.
			if (NotEqual(ComputeChecksum(ToBase64(GetPublicKeyToken(GetAssemblyName(GetTypeFromHandle(CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK.IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM.e53w34m968awCm9P85taUZe(33554477)).Assembly))), "e2Fa33ebA"), "8XKA27FMx8qGkGOC3sO1EOaArBvC6kmDgNfEAxQKF/c="))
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

		/// <summary>
		/// Both arguments are cast to string, so an input that is not a string throws
		/// InvalidCastException before the helper is reached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeChecksum(object b, object e)
		{
			return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO((string)b, (string)e);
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
