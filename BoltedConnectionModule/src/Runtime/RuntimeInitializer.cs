/*
 * Initialize and Trace have empty bodies, so calls to them have no effect.
 */
namespace BoltedConnectionModule.Runtime
{
	internal partial class RuntimeInitializer
	{
		private static bool initialized;

		public RuntimeInitializer()
		{
			Attach(this);
		}

		internal static void Initialize()
		{
		}

		internal static void Trace(string message)
		{
		}
	}
}
