/*
 * Dialog code-behind that keeps an observable list of tags and binds the window to itself. It lets
 * the user add a new tag at the top of that list only when no tag with exactly the same name
 * exists. The title is taken from localized labels once the window has loaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Platform.ViewModel;
using Platform.Assets.Resources;

namespace Platform.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ManageTags.xaml
    /// </summary>
    internal partial class ManageTags : Window
    {
        /// <summary>
        /// Contains all tags related to selected file.
        /// </summary>
        public ObservableCollection<TagViewModel> AllTags { get; set; }
        
        internal ManageTags()
        {
            InitializeComponent();

            // The list starts with fixed names, several of them repeated; the duplicate check
            // below guards only new additions, not these.
            AllTags = new ObservableCollection<TagViewModel> {
                new TagViewModel("First"),
                new TagViewModel("Sec"),
                new TagViewModel("First 2 "),
                new TagViewModel("First32  2"),
                new TagViewModel("First eeee"),
                new TagViewModel("Double"),
                new TagViewModel("First"),
                new TagViewModel("Sec"),
                new TagViewModel("First 2 "),
                new TagViewModel("First32  2"),
                new TagViewModel("First eeee"),
                new TagViewModel("Double"),
                new TagViewModel("First"),
                new TagViewModel("Sec"),
                new TagViewModel("First 2 "),
                new TagViewModel("First32  2"),
                new TagViewModel("First eeee"),
                new TagViewModel("Double"),
                new TagViewModel("Double"),
                new TagViewModel("First"),
                new TagViewModel("Sec"),
                new TagViewModel("First 2 "),
                new TagViewModel("First32  2"),
                new TagViewModel("First eeee"),
                new TagViewModel("Double")
               
            };
            
            // With the window itself as DataContext, XAML bindings can reach AllTags.
            DataContext = this;
            Loaded += ManageTags_Loaded;
        }

        private void ManageTags_Loaded(object sender, RoutedEventArgs e)
        {
            var resourceProvider = new ResourceProvider();
            MainWindow.Title = resourceProvider.Labels["ManageTags_DialogTitle"];
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void CheckBoxTarget_Initialized(object sender, EventArgs e)
        {
            var checkbox = (CheckBox)sender;

            // FindResource throws when no resource named "test" is reachable from the checkbox,
            // and the cast requires that resource to be a FrameworkElement.
            var t = (FrameworkElement)checkbox.FindResource("test");

            t.DataContext = sender;
            // After the resource's DataContext is pointed at this checkbox, the IsChecked binding
            // is refreshed from its source. GetBindingExpression returns null if IsChecked is not
            // bound, and this call then throws.
            checkbox.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
        }


        private void AddTagButton_Click(object sender, RoutedEventArgs e)
        {
            // The message is hidden first so it reflects only this attempt, and blank input
            // returns with the message still hidden.
            tb_infoMsg.Visibility = Visibility.Hidden;
            string newTagName = tb_newTagName.Text;

            if (string.IsNullOrWhiteSpace(newTagName))
            {
                return;
            }

            // Equals is case-sensitive and keeps spaces, so "first" or "First " counts as new next
            // to "First".
            bool sameTagsCount = AllTags.Where(t => t.TagName.Equals(newTagName)).Count() > 0; 
            if (!sameTagsCount)
            {
                // Index 0 puts the new tag at the top of the list.
                AllTags.Insert(0, new TagViewModel(newTagName));
            }
            else
            {
                tb_infoMsg.Visibility = Visibility.Visible;
            }
            


        }

    }
}
