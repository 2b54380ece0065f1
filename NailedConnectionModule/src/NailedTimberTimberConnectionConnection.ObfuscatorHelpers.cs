/*
 * Binds this connection type to its image and text resources. SetImage casts the helper's image
 * object into _connectionLogo. The static members either read name and description strings or
 * assign them to a connection passed as object, casting it to BaseConnection.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;
using BaseConnectionModule;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    public class NailedTimberTimberConnectionConnection : TimberTimberConnection
    { 
        /// <summary>
        /// NoInlining keeps each marked helper a separate call that the JIT will not fold into its
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public override void SetImage(bool enabled) { _connectionLogo = (ImageSource)NailedTimberTimberConnection(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetConnectionName() { return NailedConnectionModule.Resources.Strings.NailedTimberTimberName; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetConnectionMenuName(object connection, object value) { ((BaseConnectionModule.BaseConnection)connection).ConnectionMenuName = (string)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetConnectionDescription() { return NailedConnectionModule.Resources.Strings.NailedTimberTimberDesc; }
        /// <summary>
        /// Writing null clears the description, while a null connection throws
        /// NullReferenceException at the assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetConnectionDescription(object connection, object value) { ((BaseConnectionModule.BaseConnection)connection).ConnectionDescription = (string)value; }
        internal static bool ReturnTrue() { return true; }
        internal static bool ReturnFalse() { return false; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object NailedTimberTimberConnection() { return NailedConnectionModule.Resources.ImagesSources.DisabledStraightTT; }
    }
}
