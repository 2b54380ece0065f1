/*
 * Supplies the nailed timber-to-timber connection's logo image, menu name and description from the
 * module resources. The static getters return object, and each setter casts its target to
 * BaseConnection before writing the string property. Pairing GetMenuName with SetMenuName, or
 * GetDescription with SetDescription, copies the resource text onto a connection.
 */
using BaseConnectionModule;
using System.Windows.Controls;
using How.Tool;
using System.Windows;
using ConnectionUtils;
using ConstraintUtils;
using ManageUtils;
using Application = System.Windows.Application;
using System.Runtime.CompilerServices;
using Timber = How.Tool.Timber;
using NailedConnectionModule.Resources;
using System.Windows.Media;
using Strings = NailedConnectionModule.Resources.Strings;

namespace NailedConnectionModule
{
   public class NailedTimberTimberConnectionConnection : TimberTimberConnection
   {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            // The enabled argument is ignored; the logo field always becomes the
            // DisabledStraightTT image.
            _connectionLogo = (ImageSource)ImagesSources.DisabledStraightTT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuName()
        {
            return Strings.NailedTimberTimberName;
        }

        /// <summary>
        /// A null name is stored as null, while a target that is not a BaseConnection or a
        /// non-string name throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMenuName(object connection, object name)
        {
            ((BaseConnection)connection).ConnectionMenuName = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDescription()
        {
            return Strings.NailedTimberTimberDesc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDescription(object connection, object description)
        {
            ((BaseConnection)connection).ConnectionDescription = (string)description;
        }

        /// <summary>
        /// Returns the same image that SetImage assigns, but typed as object rather than
        /// ImageSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLogo()
        {
            return ImagesSources.DisabledStraightTT;
        }
   }
}
