/*
 * Resolves metadata tokens to runtime type and field handles within the module that declares this
 * class. The static constructor caches that module's handle once, before any Resolve call can run.
 * Reflection steps go through small object-typed wrappers.
 */
using System;
using System.Windows.Forms;

namespace BoltedConnectionModule.Runtime.Metadata
{
	internal partial class MetadataTokenResolver
	{
		internal static ModuleHandle moduleHandle;

		public MetadataTokenResolver()
		{
			EnsureInitialized();
			Attach(this);
		}

		static MetadataTokenResolver()
		{
			EnsureInitialized();
			// Takes the first module that GetModules returns, so tokens are resolved only against
			// that module.
			moduleHandle = GetModuleHandle(((object[])GetModules(TypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
		}

		/// <summary>
		/// The token must name a type in the cached module.
		/// </summary>
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}

		internal static void EnsureInitialized()
		{
			BoltedConnectionModule.Runtime.RuntimeInitializer.Initialize();
		}

		internal static Type TypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object GetModules(object assembly)
		{
			return ((System.Reflection.Assembly)assembly).GetModules();
		}

		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((System.Reflection.Module)module).ModuleHandle;
		}
	}
}
