/*
 * Declares two connection classes, one extending DeckTimberConnection and one extending
 * TimberTimberConnection, that add identical static members: Initialize hands off to the current
 * ModuleRuntime's EnsureLoaded, while IsEnabled and IsDisabled return fixed true and false values.
 */
using BaseConnectionModule;
using System.Windows;
using BaseConnectionModule.GeometryPrimitive;
using BIM.Common;
using BIM.Common.ModelElement;
using BIM.Common.UIControl;

namespace PinnedConnectionModule
{
    /// <summary>
    /// 标准钉连接连接件
    /// </summary>
    public class PinnedDeckTimberConnectionConnection : DeckTimberConnection
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so each call runs as
        /// its own frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            ModuleRuntime.Current.EnsureLoaded();
        }

        internal static bool IsEnabled()
        {
            // Returns true unconditionally; no state is consulted.
            return true;
        }

        internal static bool IsDisabled()
        {
            return false;
        }
    }

    /// <summary>
    /// 标准钉连接连接件
    /// </summary>
    public class PinnedTimberTimberConnectionConnection : TimberTimberConnection
    {
        /// <summary>
        /// Same non-inlined hand-off as the deck class's Initialize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            ModuleRuntime.Current.EnsureLoaded();
        }

        internal static bool IsEnabled()
        {
            return true;
        }

        internal static bool IsDisabled()
        {
            return false;
        }
    }
}
