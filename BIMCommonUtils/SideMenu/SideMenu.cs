using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace BIMCommonUtils.SideMenu
{
    /// <summary>
    /// Left navigation panel: a column of groups, each holding its elements. One element at a
    /// time is selected across the menus.
    /// </summary>
    public class SideMenu : UserControl
    {
        static readonly List<SideMenu> menus = new List<SideMenu>();

        readonly StackPanel panel = new StackPanel();

        public SideMenu()
        {
            Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            menus.Add(this);
        }

        public void ClearMenu()
        {
            panel.Children.Clear();
        }

        public void InsertMenuGroup(SideMenuGroup group)
        {
            var oldPanel = group.Parent as Panel;
            if (oldPanel != null)
            {
                oldPanel.Children.Remove(group);
            }
            panel.Children.Add(group);
        }

        IEnumerable<SideMenuElement> Elements
        {
            get { return panel.Children.OfType<SideMenuGroup>().SelectMany(g => g.Elements); }
        }

        /// <summary>
        /// Selects an element: the element itself, or the one whose Tag or text equals the given name.
        /// </summary>
        public static void SelectItem(object item)
        {
            SideMenuElement element = item as SideMenuElement;
            if (element == null && item != null)
            {
                string name = item.ToString();
                element = menus.SelectMany(m => m.Elements)
                    .FirstOrDefault(e => (e.Tag != null && e.Tag.ToString() == name) || e.MenuElementText == name);
            }
            if (element != null)
            {
                OnItemSelected(element);
            }
        }

        /// <summary>
        /// Marks the element as the selected one and clears the selection of all others.
        /// </summary>
        public static void OnItemSelected(object item)
        {
            foreach (SideMenuElement element in menus.SelectMany(m => m.Elements).ToList())
            {
                element.IsSelected = ReferenceEquals(element, item);
            }
            var selected = item as SideMenuElement;
            if (selected != null)
            {
                selected.IsSelected = true;
            }
        }
    }
}
