/*
 * Exposes bitmap resources to WPF as static ImageSource properties. Each getter passes one entry
 * of the Images resource class through ImagesConverter.BitmapSourceFromImage at the moment it is
 * read. Most connection layouts come as a pair: a plain property and a Disabled one that reads the
 * same resource name with a trailing underscore. The properties share no state and need no call
 * order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Interop;

using Windows = System.Windows;
using BaseConnectionModule;
using BaseConnectionModule.Resources;
using BIMCommonUtils;

namespace BoltedConnectionModule.Resources
{
    /// <summary>
    /// Adds this module's pictures to those inherited from CommonImagesSources.
    /// </summary>
    public class ImagesSources : CommonImagesSources
    {
        /// <summary>
        /// Nothing is cached, so every read calls the converter again; code that reads a property
        /// often should keep the result itself.
        /// </summary>
        public static ImageSource ComponentLogo { get { return ImagesConverter.BitmapSourceFromImage(Images.BoltedTimberToTimberLogo);} }
        public static ImageSource BoltedConnectionDimension { get { return ImagesConverter.BitmapSourceFromImage(Images.BoltedConnectionDimension); } }

        public static ImageSource StraightTT { get { return ImagesConverter.BitmapSourceFromImage(Images.straightTT); } }
        /// <summary>
        /// Each Disabled property reads the resource whose name ends in an underscore, kept beside
        /// its plain counterpart.
        /// </summary>
        public static ImageSource DisabledStraightTT { get { return ImagesConverter.BitmapSourceFromImage(Images.straightTT_); } }
        public static ImageSource StraightST { get { return ImagesConverter.BitmapSourceFromImage(Images.straightST); } }
        public static ImageSource DisabledStraightST { get { return ImagesConverter.BitmapSourceFromImage(Images.straightST_); } }
        public static ImageSource StraightPT { get { return ImagesConverter.BitmapSourceFromImage(Images.straightPT); } }
        public static ImageSource DisabledStraightPT { get { return ImagesConverter.BitmapSourceFromImage(Images.straightPT_); } }

        public static ImageSource AngledTT { get { return ImagesConverter.BitmapSourceFromImage(Images.angledTT); } }
        public static ImageSource DisabledAngledTT { get { return ImagesConverter.BitmapSourceFromImage(Images.angledTT_); } }

        public static ImageSource AngledContTT { get { return ImagesConverter.BitmapSourceFromImage(Images.angledContTT); } }
        public static ImageSource DisabledAngledContTT { get { return ImagesConverter.BitmapSourceFromImage(Images.angledContTT_); } }

        public static ImageSource AngledCircledTT { get { return ImagesConverter.BitmapSourceFromImage(Images.angledCircledTT); } }
        public static ImageSource DisabledAngledCircledTT { get { return ImagesConverter.BitmapSourceFromImage(Images.angledCircledTT_); } }

        public static ImageSource Truss3TT { get { return ImagesConverter.BitmapSourceFromImage(Images.truss3TT); } }
        public static ImageSource DisabledTruss3TT { get { return ImagesConverter.BitmapSourceFromImage(Images.truss3TT_); } }
        public static ImageSource Truss4TT { get { return ImagesConverter.BitmapSourceFromImage(Images.truss4TT); } }
        public static ImageSource DisabledTruss4TT { get { return ImagesConverter.BitmapSourceFromImage(Images.truss4TT_); } }

        /// <summary>
        /// Sets up no state, since every member declared here is static.
        /// </summary>
        public ImagesSources()
        {
        }
    }
}
