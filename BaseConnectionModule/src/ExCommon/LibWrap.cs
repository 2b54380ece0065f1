/*
 * P/Invoke bindings to Kernel32 for the system millisecond tick count and a thread sleep.
 */
using System.Runtime.InteropServices;

namespace ExCommon
{
	public class LibWrap
	{
		[DllImport("Kernel32.dll")]
		public static extern uint GetTickCount();

		[DllImport("Kernel32.dll")]
		public static extern void Sleep(uint dwMiliseconds);
	}
}
