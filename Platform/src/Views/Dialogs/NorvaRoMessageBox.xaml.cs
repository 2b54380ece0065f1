/*
 * A themed message box window. Each public constructor chains to the private one, which builds the
 * XAML controls, and then sets the title and text, reveals one button panel and loads an icon
 * image. The constructor with defaults replaces an empty caption or text with a localized
 * unknown-error label, while the three-argument one always shows OK/Cancel and uses the strings as
 * given. In this code only the OK click handler sets DialogResult to true.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using Platform.Assets.Resources;

namespace Platform.Views.Dialogs
{
    public partial class NorvaRoMessageBox : Window
    {
        private NorvaRoMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A call with only strings and an icon binds here rather than to the overload with
        /// defaults, so no empty-string fallback applies.
        /// </summary>
        public NorvaRoMessageBox(string messageBoxText, string caption, MessageBoxImage icon)
            : this() 
        {
            this.Title = caption;
            tb_message.Text = messageBoxText;

            SetMessageButtons(MessageBoxButton.OKCancel);

            SetMessageIcon(icon);
        }
        
        public NorvaRoMessageBox(string messageBoxText, string caption, 
                                    MessageBoxButton messageButtons = MessageBoxButton.OKCancel, 
                                    MessageBoxImage icon = MessageBoxImage.Exclamation)
            : this()
        {
            ResourceProvider rp = new ResourceProvider();
            this.Title = string.IsNullOrEmpty(caption) 
                         ? rp.Labels["Common_UnknownError"] 
                         : caption;

            tb_message.Text = string.IsNullOrEmpty(messageBoxText) 
                              ? rp.Labels["Common_UnknownError"] 
                              : messageBoxText;

            SetMessageButtons(messageButtons);

            SetMessageIcon(icon);
        }

        /// <summary>
        /// Exactly one panel is made visible. Any unlisted value falls back to the OK panel.
        /// </summary>
        private void SetMessageButtons(MessageBoxButton messageButtons)
        {
            switch(messageButtons)
            {
                case MessageBoxButton.OK:
                    sp_OK.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.OKCancel:
                    sp_OKCancel.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNo:
                    sp_YesNo.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNoCancel:
                    sp_YesNoCancel.Visibility = Visibility.Visible;
                    break;
                default:
                    sp_OK.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void SetMessageIcon(MessageBoxImage icon)
        {

            // A pack-style relative path into the PlatformWPF assembly's image folder.
            string iconRelativePath = "/PlatformWPF;component/Assets/Images/gnu/";

            switch(icon)
            {
                // MessageBoxImage values share numbers (Error equals Hand and Stop, Warning equals
                // Exclamation, Information equals Asterisk). So the default Exclamation shows
                // dialog_warning.png, and None falls to the default case.
                case MessageBoxImage.Error:
                    iconRelativePath = iconRelativePath + "dialog_error.png";
                    break;
                case MessageBoxImage.Information:
                    iconRelativePath = iconRelativePath + "document_properties.png";
                    break;
                case MessageBoxImage.Warning:
                    iconRelativePath = iconRelativePath + "dialog_warning.png";
                    break;
                case MessageBoxImage.Question:
                    iconRelativePath = iconRelativePath + "help_browser.png";
                    break;

                default:
                    iconRelativePath = iconRelativePath + "list_remove.png";
                    break;
             }

            BitmapImage bi = new BitmapImage();
            // UriSource must be set between BeginInit and EndInit, and the image is loaded when
            // EndInit runs.
            bi.BeginInit();
            bi.UriSource = new System.Uri(iconRelativePath, System.UriKind.RelativeOrAbsolute);
            bi.EndInit();
            msgIcon.Source = bi;
        }


        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }
    }
}
