/*
 * Asks for a new name, optionally prefilled with an old title. OK rejects empty or whitespace-only
 * text by showing an error block; otherwise it stores the text in NewName and returns a true
 * dialog result. Cancel just closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Platform.Assets.Resources;

namespace Platform.Views.Dialogs
{
    internal partial class CreateDuplicateRename : Window
    {
        /// <summary>
        /// Stays "default" unless OK succeeds, so callers should check the dialog result before
        /// reading it.
        /// </summary>
        public string NewName = "default";

        public CreateDuplicateRename()
        {
            InitializeComponent();
            Loaded += CreateDuplicateRename_Loaded;
        }

        public CreateDuplicateRename(string oldTitle)
        {
            InitializeComponent();
            Loaded += CreateDuplicateRename_Loaded;
            // The prefill must come after InitializeComponent, which creates the text box.
            newNameTextBox.Text = oldTitle;
        }

        void CreateDuplicateRename_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceProvider rProvider = new ResourceProvider();
            MainWindow.Title = rProvider.Labels["CreateDuplicateRename_DialogTitle"];
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Hidden first so a valid retry clears an earlier error.
            ErrorInfoTextBlock.Visibility = Visibility.Hidden;
            if (string.IsNullOrWhiteSpace(newNameTextBox.Text))
            {
                ErrorInfoTextBlock.Visibility = Visibility.Visible;
                return;
            }
            NewName = newNameTextBox.Text;
            // For a window opened with ShowDialog, this closes it and makes ShowDialog return
            // true.
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
