/*
 * Turns metadata tokens into runtime type and field handles for the module that holds
 * TokenResolver itself. The static constructor runs once, before any static member is used. It
 * calls ModuleInitializer.Initialize through EnsureInitialized, takes TokenResolver's assembly,
 * asks it for its modules and keeps the ModuleHandle of the first one in moduleHandle.
 * ResolveTypeHandle and ResolveFieldHandle then look up every token in that one module only. The
 * small NoInlining wrappers each perform a single reflection call.
 */
using System;
using System.IO.Compression;
using System.Reflection;
using ModuleRuntime;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils;

namespace MetadataTokens
{
    internal partial class TokenResolver
    {
        /// <summary>
        /// Set once by the static constructor and read by both Resolve methods; every token lookup
        /// goes through this handle.
        /// </summary>
        internal static System.ModuleHandle moduleHandle;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(System.Int32 token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle ResolveFieldHandle(System.Int32 token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TokenResolver()
        {
            // The static constructor has already run by the time an instance is built, so this
            // repeats the same call into the empty Initialize.
            EnsureInitialized();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TokenResolver()
        {
            EnsureInitialized();
            // GetModules returns a Module array, which is cast to object[], and element 0 is
            // passed to GetModuleHandle. Initialization comes first, then the handle is stored.
            TokenResolver.moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly))[0]);
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            ModuleInitializer.Initialize();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetModules(System.Object assembly)
        {
            return ((System.Reflection.Assembly)assembly).GetModules();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.ModuleHandle GetModuleHandle(System.Object module)
        {
            return ((Module)module).ModuleHandle;
        }
    }
}
