using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace BIMCommonUtils
{
    public class ImagesConverter
    {
        /// <summary>
        /// WPF bitmap of a GDI+ image (through a PNG stream); null for no image.
        /// </summary>
        public static BitmapSource BitmapSourceFromImage(System.Drawing.Image image)
        {
            if (image == null)
            {
                return null;
            }
            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
