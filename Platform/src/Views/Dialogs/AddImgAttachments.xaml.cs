namespace Platform.Views.Dialogs
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using Microsoft.Win32;
    using Platform.Assets.Resources;

    /// <summary>
    /// Define view window of AddImgAttachment class
    /// </summary>
    internal partial class AddImgAttachments : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddImgAttachments"/> class.
        /// </summary>
        /// <param name="ownerWindow">ownerWindow</param>
        internal AddImgAttachments(Window ownerWindow)
            : this()
        {
            // Runs after the parameterless constructor. Setting Owner keeps this dialog above its
            // owner window.
            this.Owner = ownerWindow;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddImgAttachments"/> class.
        /// </summary>
        internal AddImgAttachments()
        {
            this.InitializeComponent();
            this.Loaded += this.AddImgAttachments_Loaded;
        }

        /// <summary>
        /// Gets or sets the full path of the selected file.
        /// </summary>
        public string SelectedFileFullPath
        {
            get;
            set;
        }

        /// <summary>
        /// Opens the file dialog and stores the selected file.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OpenFileDialogButton_Click(object sender, RoutedEventArgs e)
        {
            ResourceProvider resorceProvider = new ResourceProvider();

            FileStream myStream = null;

            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

            dialog.DefaultExt = "*.pdf;*.mov;*.jpg;,*.png;"; // Default file extension
            // The filter is built as "label (patterns)|patterns" pairs joined by '|'. Every entry
            // needs both halves, or the dialog rejects the string. The first pair, all files, is
            // the one selected by default.
            dialog.Filter = resorceProvider.Labels["Filter_AllFiles"].ToString() + " (*.*)|*.*";

            dialog.Filter = dialog.Filter + "|" + resorceProvider.Labels["Filter_ImageFiles"].ToString() + " (*.jpg, *.png, *.bmp, *.gif)|*.jpg;*.png;*.bmp;*.gif";

            dialog.Filter = dialog.Filter + "|" + resorceProvider.Labels["Filter_DocumentFiles"].ToString() + " (*.pdf, *.txt, *.doc, *.docx, *.xls, *.xlsx, *.ppt, *.pptx, *.rtf)|*.pdf;*.txt;*.doc;*.docx;*.xls;*.xlsx;*.ppt;*.pptx;*.rtf";

            // This label is fixed text, not taken from the resources.
            dialog.Filter = dialog.Filter + "| CAD  (*.dwg, *.rvt, *.rfa, *.rtd,)|*.dwg;*.rvt;*.rfa;*.rtd";

            dialog.Filter = dialog.Filter + "|" + resorceProvider.Labels["Filter_MediaFiles"].ToString() + " (*.mov, *.avi, *.mp4, *.mp3)|*.mov;*.avi;*.mp4;*.mp3";

            // Show open file dialog box
            if (dialog.ShowDialog().Value)
            {
                try
                {
                    // The file is opened read-only only to check that it can be read. The using
                    // block closes it at once, and only its path is kept.
                    if ((myStream = dialog.OpenFile() as FileStream) != null)
                    {
                        using (myStream)
                        {
                            // The full path is kept for the caller; the text box shows only the
                            // file name.
                            this.SelectedFileFullPath = myStream.Name;

                            this.FileSelectedTbox.Text = System.IO.Path.GetFileName(myStream.Name);
                        }
                    }
                }
                catch (Exception)
                {
                    // On any open failure, SelectedFileFullPath keeps its previous value.
                    new NorvaRoMessageBox(Labels.MessageBox_CouldnotReadFile, Labels.MessageBox_FileNotFoundCapion, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Handles the Loaded event of the AddImgAttachments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddImgAttachments_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceProvider resources = new ResourceProvider();
            this.MainWindow.Title = resources.Labels["AddImgAttachments_DialogTitle"];
        }

        /// <summary>
        /// Handles the Click event of the okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog, and ShowDialog returns true.
            this.DialogResult = true;
        }

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false.
            this.Close();
        }
    }
}
