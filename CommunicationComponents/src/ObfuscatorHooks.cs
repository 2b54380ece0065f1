// Per-instance hook that the obfuscator put into constructors next to its runtime init. The
// obfuscator runtime is not here (see stubs/Obfuscator): nothing to set up per instance.
internal partial class ILLicenseModule
{
	internal static void InitializeInstance(object instance)
	{
	}
}

namespace CommunicationComponents
{
	public partial class WebBrowserNavigateErrorEventArgs
	{
		internal static void InitializeInstance(object instance)
		{
		}
	}

	public partial class WebBrowserExtendedNavigatingEventArgs
	{
		internal static void InitializeInstance(object instance)
		{
		}
	}
}
