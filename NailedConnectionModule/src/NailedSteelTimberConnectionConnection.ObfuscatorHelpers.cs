/*
 * Gives this connection type its logo and resource text. SetImage gets its image through the
 * static helper at the bottom and casts it to ImageSource for _connectionLogo. The other statics
 * return resource strings or write a menu name onto a connection passed as object.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;
using BaseConnectionModule;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    public class NailedSteelTimberConnectionConnection : SteelTimberConnection
    {
        /// <summary>
        /// If the resource returned by the helper is not an ImageSource, this cast throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public override void SetImage(bool enabled) { _connectionLogo = (ImageSource)NailedSteelTimberConnection(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void Initialize() { PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetConnectionName() { return NailedConnectionModule.Resources.Strings.NailedSteelTimberName; }
        /// <summary>
        /// Both arguments are cast here, so the caller must pass a BaseConnection and either a
        /// string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetConnectionMenuName(object connection, object value) { ((BaseConnectionModule.BaseConnection)connection).ConnectionMenuName = (string)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetConnectionDescription() { return NailedConnectionModule.Resources.Strings.NailedSteelTimberDesc; }
        internal static bool ReturnTrue() { return true; }
        internal static bool ReturnFalse() { return false; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object NailedSteelTimberConnection() { return NailedConnectionModule.Resources.ImagesSources.DisabledStraightST; }
    }
}
