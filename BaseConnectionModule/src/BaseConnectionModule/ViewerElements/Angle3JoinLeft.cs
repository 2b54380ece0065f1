namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Adds no drawing members, so all drawing behaviour comes from Angle4JoinLeft.
    /// </summary>
    public class Angle3JoinLeft : Angle4JoinLeft
    {
        /// <summary>
        /// NoInlining keeps this a separate method that is never folded into its callers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            global::ProtectionRuntime.Loader.Initialize();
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
