// Per-instance hooks that the obfuscator put into constructors next to its runtime init.
// The obfuscator runtime is not here (see stubs/Obfuscator): nothing to set up per instance.
namespace BoltedConnectionModule.BusinessObjects.Results
{
    public partial class BoltedCommonResults
    {
        /// <summary>
        /// Has no body, so a call with any instance, including null, does nothing.
        /// </summary>
        internal static void yd(object instance)
        {
        }
    }

    public partial class BoltedCommonResultsProxy
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void yi(object instance)
        {
        }
    }

    public partial class BoltedGeneralResults
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void yk(object instance)
        {
        }
    }
}

namespace BoltedConnectionModule.Controls.Angled
{
    public partial class AngledConnectorsGeometry
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void PrepareInstance(object instance)
        {
        }
    }

    public partial class AngledConnectorsSlaveContGeometry
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void PrepareControl(object instance)
        {
        }
    }
}

namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts
{
    public partial class BoltedAngledTTForcesLayoutContent
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void InitializeLayout(object instance)
        {
        }
    }
}

namespace BoltedConnectionModule.Controls.Viewers
{
    public partial class TransformView
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void bgt(object instance)
        {
        }
    }
}

namespace BoltedConnectionModule.Runtime
{
    internal partial class RuntimeInitializer
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void Attach(object instance)
        {
        }
    }
}

namespace BoltedConnectionModule.Runtime.Metadata
{
    internal partial class MetadataTokenResolver
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void Attach(object instance)
        {
        }
    }
}

namespace BoltedConnectionModule.Runtime.Attributes
{
    internal sealed partial class ObfuscationOptionsAttribute
    {
        /// <summary>
        /// Empty; a call has no effect.
        /// </summary>
        internal static void Attach(object instance)
        {
        }
    }
}
