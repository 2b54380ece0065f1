/*
 * A lookless WPF control whose entire appearance comes from a default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace WoodConnections.Controls
{
    public class testcustomcontrol : Control
    {
        static testcustomcontrol()
        {
            // Without this override the control would keep Control's style key and would not pick
            // up its own theme template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(testcustomcontrol), new FrameworkPropertyMetadata(typeof(testcustomcontrol)));
        }
    }
}
