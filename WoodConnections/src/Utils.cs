using System.Windows;

namespace WoodConnections
{
    /// <summary>
    /// The program's helpers, besides those of the connection module.
    /// </summary>
    public class Utils : BaseConnectionModule.Utils
    {
        /// <summary>
        /// A second running instance of the program only shows the database: the control is
        /// disabled there.
        /// </summary>
        public static void RestrictControl(FrameworkElement control)
        {
            if (!ProcessHelper.IsTheFirstInstance())
                control.IsEnabled = false;
        }
    }
}
