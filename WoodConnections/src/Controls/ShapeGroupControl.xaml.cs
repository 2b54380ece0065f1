/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content, with
 * missing-documentation warning 1591 suppressed through the file.
 */
#pragma warning disable 1591

namespace WoodConnections.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// ShapeGroupControl
    /// </summary>
    public partial class ShapeGroupControl : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// ShapeGroupControl Constructor
        /// </summary>
        public ShapeGroupControl() {
            // InitializeComponent builds the element tree from the markup and must run before any
            // named child element is touched.
            this.InitializeComponent();
        }
    }
}
#pragma warning restore 1591
