namespace Platform.Views.Dialogs
{
    using System.Collections.Generic;
    using System.Windows;
    using Microsoft.Win32;

    /// <summary>
    /// Dialog for writing a comment (title and text) and choosing the files attached to it.
    /// </summary>
    internal partial class AddComments : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddComments"/> class.
        /// </summary>
        internal AddComments()
        {
            this.InitializeComponent();
            this.ContentPaths = new List<string>();
        }

        /// <summary>
        /// Gets the full paths of the files chosen for the comment.
        /// </summary>
        public List<string> ContentPaths { get; private set; }

        private void AddFileButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Multiselect = true };
            if (dialog.ShowDialog(this) == true)
            {
                this.ContentPaths.AddRange(dialog.FileNames);
                this.lb_files.Items.Clear();
                this.ContentPaths.ForEach(path => this.lb_files.Items.Add(System.IO.Path.GetFileName(path)));
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
