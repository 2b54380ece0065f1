using System;


using System.IO.Compression;

namespace ModuleRuntime
{
    internal partial class ModuleInitializer
    {
        /// <summary>
        /// Nothing shown here assigns this flag, so it stays false.
        /// </summary>
        private static bool isInitialized;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Report(System.String value)
        {
        }

        /// <summary>
        /// Each instance is passed to AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL as soon as it is built.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModuleInitializer()
        {
        }
    }
}
