using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BIMCommonUtils.SideMenu
{
    /// <summary>
    /// Entry of a side menu group: icon and text. A click selects it and raises MenuElementClick.
    /// </summary>
    public class SideMenuElement : UserControl
    {
        readonly Image image = new Image { Width = 16, Height = 16, Margin = new Thickness(2) };
        readonly TextBlock text = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 2, 2, 2) };
        bool isSelected;
        bool isSubItem;
        bool isCompleted;

        public event MouseButtonEventHandler MenuElementClick;

        public SideMenuElement(bool isSubItem)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(image);
            panel.Children.Add(text);
            Content = panel;
            Cursor = Cursors.Hand;
            // Set through the property so the indent applies from the start.
            IsSubItem = isSubItem;
        }

        public string MenuElementText
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        public ImageSource MenuElementImageSource
        {
            get { return image.Source; }
            set { image.Source = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                // Selected uses the system highlight colours; unselected clears the background.
                Background = value ? SystemColors.HighlightBrush : Brushes.Transparent;
                text.Foreground = value ? SystemColors.HighlightTextBrush : SystemColors.ControlTextBrush;
            }
        }

        public bool IsSubItem
        {
            get { return isSubItem; }
            set
            {
                isSubItem = value;
                // Sub-items are indented 16 pixels on the left.
                Padding = new Thickness(value ? 16 : 0, 0, 0, 0);
            }
        }

        public bool IsCompleted
        {
            get { return isCompleted; }
            set
            {
                isCompleted = value;
                // Unfinished entries show semi-bold; the flag starts false, but the font stays
                // normal until the setter first runs.
                text.FontWeight = value ? FontWeights.Normal : FontWeights.SemiBold;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // Selection is updated before the handlers run, so they see this element selected.
            SideMenu.OnItemSelected(this);
            if (MenuElementClick != null)
            {
                MenuElementClick(this, e);
            }
        }
    }
}
