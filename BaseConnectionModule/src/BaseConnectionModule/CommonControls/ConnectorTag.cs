/*
 * Holds an integer Id and a boolean StateCheck flag as settable properties whose accessors are
 * never inlined.
 */
using System.Runtime.CompilerServices;

namespace BaseConnectionModule.CommonControls
{
    public class ConnectorTag
    {
        public int Id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool StateCheck { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
