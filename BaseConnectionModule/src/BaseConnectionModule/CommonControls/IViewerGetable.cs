/*
 * Pairs an interface that returns a WPF UserControl viewer with an enum whose explicit values run
 * from 0 to 5, ending with NotSet.
 */
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls
{
    public interface IViewerGetable
    {
        UserControl GetViewer();
    }

    public enum ViewerTypeEnum
    {
        Straight2Bar = 0,
        Angle2Bar = 1,
        AngleCircled2Bar = 2,
        Angle3Bar = 3,
        Angle4Bar = 4,
        NotSet = 5,
    }
}
