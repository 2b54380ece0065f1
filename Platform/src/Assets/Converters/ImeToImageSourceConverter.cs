/*
 * Maps a file extension string to the path of an icon image inside the PlatformWPF assembly, for
 * one-way use in bindings. Matching is exact and case-sensitive, so any extension not listed falls
 * back to a generic document icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Platform.Assets.Converters
{
    class ImeToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null here, and a switch on null matches no
            // case, so it reaches the default icon.
            string extension = value as string;
            var stringUri = "";

            // Case labels include the leading dot, so ".PNG" or "png" both miss and take the
            // default branch, as does an empty string.
            switch (extension)
            {
                case ".jpg":
                case ".gif":
                case ".png":
                case ".bmp":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/picture.png";
                    break;
                case ".mov":
                case ".mp4":
                case ".avi":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/film.png";
                    break;
                case ".mp3":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/document_music.png";
                    break;
                case ".doc":
                case ".docx":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/document_word.png";
                    break;
                case ".xls":
                case ".xlsx":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/document_word.png";
                    break;
                case ".ppt":
                case ".pptx":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/document_powerpoint.png";
                    break;
                case ".pdf":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/document_pdf_text.png";
                    break;
                case ".rtd":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/auto_robot_sm.png";
                    break;
                case ".rvt":
                case ".rfa":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/auto_revit_sm.png";
                    break;
                case ".dwg":
                    stringUri = "/PlatformWPF;component/Assets/Images/files/auto_autocad_sm.png";
                    break;
                default:
                    stringUri = "/PlatformWPF;component/Assets/Images/files/document_hf.png";
                    break;
            }

            // The result is a relative component path string, not an ImageSource object.
            return stringUri;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse conversion is refused because one icon path stands for many extensions, so
            // the extension cannot be recovered.
            throw new NotSupportedException();
        }
    }
}
