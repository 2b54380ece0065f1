using System.Windows.Media;
using BaseConnectionModule.Resources;
using BIMCommonUtils;

namespace NailedConnectionModule.Resources
{
    /// <summary>
    /// Menu pictures of the nailed connections; each read converts the bitmap again.
    /// </summary>
    public class ImagesSources : CommonImagesSources
    {
        public static ImageSource DisabledStraightTT { get { return ImagesConverter.BitmapSourceFromImage(Images.straightTT_); } }
        public static ImageSource DisabledStraightST { get { return ImagesConverter.BitmapSourceFromImage(Images.straightST_); } }
        public static ImageSource DisabledStraightPT { get { return ImagesConverter.BitmapSourceFromImage(Images.straightPT_); } }
    }
}
