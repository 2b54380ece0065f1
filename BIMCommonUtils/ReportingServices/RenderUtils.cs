using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BIMCommonUtils.ReportingServices
{
    public static class RenderUtils
    {
        /// <summary>
        /// PNG image of the element at its (measured) size; the stream is at its start.
        /// </summary>
        public static Stream ExportToPng(FrameworkElement element)
        {
            // An element never laid out has zero size; it is measured at its natural size first.
            if (element.ActualWidth <= 0 || element.ActualHeight <= 0)
            {
                element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                element.Arrange(new Rect(element.DesiredSize));
                element.UpdateLayout();
            }
            // At least 1 pixel each way, as RenderTargetBitmap needs a positive size; e.g. 120.4
            // wide gives 121.
            int width = (int)System.Math.Ceiling(System.Math.Max(1, element.ActualWidth));
            int height = (int)System.Math.Ceiling(System.Math.Max(1, element.ActualHeight));
            // 96 DPI gives one pixel per device-independent unit.
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            var stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
