using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CommonControls.Containers
{
    /// <summary>
    /// A Windows Forms window that shows one WPF element.
    /// </summary>
    public class WPFHost<T> : Form where T : UIElement
    {
        private readonly T hostedControl;

        public WPFHost(T control, string title, Icon icon)
        {
            hostedControl = control;
            Text = title;
            // A null icon keeps the form's default icon.
            if (icon != null)
            {
                Icon = icon;
            }
            // Docked to fill, the host resizes the WPF element along with the form.
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = control });
        }

        public T HostedControl
        {
            get { return hostedControl; }
        }
    }
}
