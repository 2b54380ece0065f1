/*
 * Supplies one connection type's logo and text. SetImage casts an image resource to ImageSource
 * and stores it in the inherited _connectionLogo field. The static helpers read resource strings,
 * or cast an object to BaseConnection and set its text properties.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;
using BaseConnectionModule;
using NailedConnectionModule.Resources;

namespace NailedConnectionModule
{
    public class NailedDeckTimberConnectionConnection: DeckTimberConnection
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public override void SetImage(bool enabled) { _connectionLogo = (ImageSource)NailedDeckTimberConnection(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void Initialize() { PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetConnectionName() { return NailedConnectionModule.Resources.Strings.NailedDeckTimberName; }
        /// <summary>
        /// A null value is stored as null. A null connection, or one that is not a BaseConnection,
        /// throws when it is cast or written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetConnectionMenuName(object connection, object value) { ((BaseConnectionModule.BaseConnection)connection).ConnectionMenuName = (string)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetConnectionDescription(object connection, object value) { ((BaseConnectionModule.BaseConnection)connection).ConnectionDescription = (string)value; }
        /// <summary>
        /// These return constants and, unlike the other helpers, lack NoInlining, so the JIT may
        /// inline them.
        /// </summary>
        internal static bool ReturnTrue() { return true; }
        internal static bool ReturnFalse() { return false; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object NailedDeckTimberConnection() { return NailedConnectionModule.Resources.ImagesSources.DisabledStraightPT; }
    }
}
