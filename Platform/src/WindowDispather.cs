/*
 * Shared static slot that any code can use to set and read a dispatcher.
 */
using System.Windows.Threading;

namespace Platform
{
    internal static class WindowDispather
    {
        internal static Dispatcher CurrentDispacher { get; set; }
    }
}
