/*
 * Declares a WPF view source: get its element, prepare it with left and top offsets and a scale,
 * and refresh it.
 */
using System.Windows;

namespace BaseConnectionModule.CommonControls
{
    public interface IFrameworkElementGetable
    {
        FrameworkElement GetViewConnection();

        void RaportViewerPrepare(double offsetLeft, double offsetTop, double scale);

        void Refresh();
    }
}
