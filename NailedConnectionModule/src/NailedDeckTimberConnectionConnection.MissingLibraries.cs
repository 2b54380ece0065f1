/*
 * Supplies the nailed deck-to-timber connection's display data from the module resources: a logo
 * image, a menu name and a description. The static getters return these values typed as object.
 * The matching static setters cast an object target to BaseConnection and write a string into its
 * menu name or description, so a caller can pass a getter's result straight to its setter.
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
   public class NailedDeckTimberConnectionConnection : DeckTimberConnection
   {
        /// <summary>
        /// NoInlining, used on every member here, keeps each method as its own call frame instead
        /// of letting the JIT merge it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            // The enabled flag is not read, so the logo field receives the DisabledStraightPT
            // image on every call.
            _connectionLogo = (ImageSource)ImagesSources.DisabledStraightPT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuName()
        {
            return Strings.NailedDeckTimberName;
        }

        /// <summary>
        /// Throws InvalidCastException unless connection is a BaseConnection and name is a string
        /// or null; a null name is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMenuName(object connection, object name)
        {
            ((BaseConnection)connection).ConnectionMenuName = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDescription()
        {
            return Strings.NailedDeckTimberDesc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDescription(object connection, object description)
        {
            ((BaseConnection)connection).ConnectionDescription = (string)description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLogo()
        {
            return ImagesSources.DisabledStraightPT;
        }
   }
}
