/*
 * Holds hooks whose bodies are all empty. Initialize is called by MarkerAttribute and
 * TokenResolver before their own setup, and Report takes a string. Both constructors are empty as
 * well, so every call returns at once with no effect.
 */
using System;


using System.IO.Compression;

namespace ModuleRuntime
{
    internal partial class ModuleInitializer
    {
        private static bool isInitialized;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Report(System.String value)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModuleInitializer()
        {
        }
    }
}
