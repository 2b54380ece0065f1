/*
 * Records whether exactly one running process has the current process's name, by counting name
 * matches in a snapshot of all processes into a static flag. SetInstance must run first, because
 * IsTheFirstInstance only reads that flag.
 */
using System.Windows.Interop;
using System.Windows.Threading;

using System.Diagnostics;

namespace WoodConnections
{
    /// <summary>
    /// ProcessHelper
    /// </summary>
    public class ProcessHelper
    {
        public ProcessHelper() { }

        /// <summary>
        /// Stays true until SetInstance runs.
        /// </summary>
        private static bool m_IsTheFirstInstance = true;

        /// <summary>
        /// IsTheFirstInstance
        /// </summary>
        /// <returns>m_IsTheFirstInstance</returns>
        public static bool IsTheFirstInstance()
        {
            return m_IsTheFirstInstance;
        }

		/// <summary>
		/// The SetInstance method
		/// </summary>
		public static void SetInstance()
        {
            Process current_process = Process.GetCurrentProcess();
            int count = 0;

            Process[] arr_process = Process.GetProcesses();

            for (int i = 0; i < arr_process.Length; i++)
            {
                Process process = arr_process[i];

                if (process.ProcessName == current_process.ProcessName)
                    count++;
            }

            // The count includes this process, so two copies running give 2 and set false.
            m_IsTheFirstInstance = (count == 1);
        }
    }
}
