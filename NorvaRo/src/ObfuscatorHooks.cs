// Per-instance and load hooks that the obfuscator put into constructors next to its runtime init.
// The obfuscator runtime is not here (see stubs/Obfuscator): nothing to set up per instance.
namespace NorvaRo.Licensing
{
    internal partial class ILLicenseModule
    {
        internal static void Load()
        {
        }
    }

    public partial class LogService
    {
        internal static void RegisterInstance(object instance)
        {
        }
    }

    public partial class ProtTools
    {
        internal static void RegisterInstance(object instance)
        {
        }

        private partial class AssemblyGuard
        {
            internal static void AttachInstance(object instance)
            {
            }
        }
    }
}

namespace NorvaRo.Licensing.Interface
{
    public partial class CProtG
    {
        internal static void RegisterInstance(object instance)
        {
        }
    }

    public partial class TrialAlreadyExistForm
    {
        internal static void PrepareForm(object instance)
        {
        }
    }
}

namespace NorvaRo.Licensing.ProdValues
{
    public partial class ProtStructVProd
    {
        internal static void Initialize(object instance)
        {
        }
    }
}

namespace GardaRix
{
    public partial class TeleToken
    {
        internal static void InitializeInstance(object instance)
        {
        }
    }
}
