/*
 * Supplies the nailed steel-to-timber connection's logo image and description text from the module
 * resources. A static setter writes a description into any object that is a BaseConnection, so
 * GetDescription's result can be passed to it directly.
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
   public class NailedSteelTimberConnectionConnection : SteelTimberConnection
   {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetImage(bool enabled)
        {
            // Whatever enabled holds, the logo field is set to the DisabledStraightST image.
            _connectionLogo = (ImageSource)ImagesSources.DisabledStraightST;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDescription()
        {
            return Strings.NailedSteelTimberDesc;
        }

        /// <summary>
        /// A null description is stored as null; a non-BaseConnection target or a non-string
        /// description throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDescription(object connection, object description)
        {
            ((BaseConnection)connection).ConnectionDescription = (string)description;
        }

        /// <summary>
        /// Returns the same resource that SetImage assigns, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLogo()
        {
            return ImagesSources.DisabledStraightST;
        }
   }
}
