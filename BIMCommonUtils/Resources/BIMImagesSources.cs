using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BIMCommonUtils.Resources
{
    /// <summary>
    /// Language flags. The art is missing: each is a blank 16x16 placeholder.
    /// </summary>
    public static class BIMImagesSources
    {
        public static ImageSource PlIco { get { return Blank(); } }

        public static ImageSource EnIco { get { return Blank(); } }

        public static ImageSource FrIco { get { return Blank(); } }

        internal static ImageSource Blank()
        {
            var bitmap = BitmapSource.Create(16, 16, 96, 96, PixelFormats.Bgra32, null, new byte[16 * 16 * 4], 16 * 4);
            bitmap.Freeze();
            return bitmap;
        }
    }
}
