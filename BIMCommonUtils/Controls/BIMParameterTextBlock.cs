using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace BIMCommonUtils.Controls
{
    /// <summary>
    /// Symbol of a parameter: MainText (in MainTextFont) followed by BottomText as a subscript.
    /// Without MainText the plain Text is shown.
    /// </summary>
    public class BIMParameterTextBlock : TextBlock
    {
        string mainText;
        string bottomText;
        FontFamily mainTextFont;

        public string MainText
        {
            get { return mainText; }
            set { mainText = value; SetStyles(); }
        }

        public string BottomText
        {
            get { return bottomText; }
            set { bottomText = value; SetStyles(); }
        }

        public FontFamily MainTextFont
        {
            get { return mainTextFont; }
            set { mainTextFont = value; SetStyles(); }
        }

        /// <summary>
        /// Rebuilds the symbol from MainText, BottomText and MainTextFont.
        /// </summary>
        public void SetStyles()
        {
            if (string.IsNullOrEmpty(mainText) && string.IsNullOrEmpty(bottomText))
            {
                return;
            }
            Inlines.Clear();
            var main = new Run(mainText ?? string.Empty);
            if (mainTextFont != null)
            {
                main.FontFamily = mainTextFont;
            }
            Inlines.Add(main);
            if (!string.IsNullOrEmpty(bottomText))
            {
                Inlines.Add(new Run(bottomText) { BaselineAlignment = BaselineAlignment.Subscript, FontSize = FontSize * 0.75 });
            }
        }
    }
}
