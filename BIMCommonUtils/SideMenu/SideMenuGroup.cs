using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace BIMCommonUtils.SideMenu
{
    /// <summary>
    /// Expandable group of the side menu.
    /// </summary>
    public class SideMenuGroup : UserControl
    {
        readonly Expander expander = new Expander();
        readonly StackPanel panel = new StackPanel();

        public SideMenuGroup()
        {
            expander.Content = panel;
            Content = expander;
        }

        public string MenuGroupText
        {
            // Null when the header holds anything but a string.
            get { return expander.Header as string; }
            set { expander.Header = value; }
        }

        public bool IsExpanded
        {
            get { return expander.IsExpanded; }
            set { expander.IsExpanded = value; }
        }

        internal IEnumerable<SideMenuElement> Elements
        {
            // Only direct SideMenuElement children; other content is skipped.
            get { return panel.Children.OfType<SideMenuElement>(); }
        }

        public void InsertMenuElement(SideMenuElement element)
        {
            // Appended at the end; WPF rejects an element that already has another parent.
            panel.Children.Add(element);
        }

        public SideMenuElement GetFirstElement()
        {
            // Null for an empty group.
            return Elements.FirstOrDefault();
        }
    }
}
