namespace Platform.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Platform.ViewModel;

    /// <summary>
    /// Projects tree view definition.
    /// </summary>
    internal partial class ProjectsTreeview : UserControl
    {      
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectsTreeview"/> class.
        /// </summary>
        public ProjectsTreeview()
        {
            // Loads the XAML layout; the named elements of this control exist only after this
            // call.
            this.InitializeComponent();
        }
    }
}
