namespace Platform.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Platform.Assets.Resources;
    using Platform.ViewModel;

    /// <summary>
    /// User control for manipulating with tags.
    /// </summary>
    internal partial class TagSelectorSave : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagSelectorSave"/> class.
        /// </summary>
        public TagSelectorSave()
        {
            // Loads the XAML layout; the named elements of this control exist only after this
            // call.
            this.InitializeComponent();
        }
    }
}
