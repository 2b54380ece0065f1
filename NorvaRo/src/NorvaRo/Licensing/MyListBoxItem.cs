/*
 * Holds a color and a text message together as one mutable object, set at construction and
 * readable or replaceable later through plain properties.
 */
using System.Drawing;

namespace NorvaRo.Licensing
{
    public class MyListBoxItem
    {
        private Color itemColor;
        private string message;

        /// <summary>
        /// Neither argument is checked, so a null text is stored unchanged and Message then returns
        /// null.
        /// </summary>
        public MyListBoxItem(Color color, string text)
        {
            ItemColor = color;
            Message = text;
        }

        public Color ItemColor
        {
            get
            {
                return itemColor;
            }

            set
            {
                itemColor = value;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }
    }
}
