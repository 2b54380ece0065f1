/*
 * A WPF user control that shows one component group's logo and name and creates a child item
 * control for each component definition in each of the group's shapes, stacking them in the ITEMS
 * panel. A child's selection event is re-raised as OnItemSelected with this group control
 * attached, so a parent can tell which group the pick came from. SelectDefault and
 * SelectConnection walk the same item list, selecting matches, deselecting the rest and reporting
 * whether anything matched.
 */
namespace WoodConnections.Controls.Dashboard
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using WoodConnections.BusinessObjects;

    public partial class ConnectionGroupControl : UserControl
    {
        /// <summary>
        /// Holds the created items in creation order; the same instances sit in the ITEMS panel, so
        /// the selection methods reach every displayed item through this list.
        /// </summary>
        private List<ConnectionItemControl> _items;

        public event ItemSelected OnItemSelected;

        public List<ConnectionItemControl> Definitions
        {
            get
            {
                return this._items;
            }
        }

        public bool Expanded
        {
            set
            {
                this.GROUPDEF_EXPANDER.IsExpanded = value;
            }
        }

        public ConnectionGroupControl()
        {
            this._items = new List<ConnectionItemControl>();
            this.InitializeComponent();
        }

        /// <summary>
        /// Items are appended without clearing first, so a second call adds another full set to
        /// both the list and the panel.
        /// </summary>
        public void SetGroup(ComponentGroup group)
        {
            this.GroupImage.Source = group.Logo;
            this.GroupName.Text = group.GroupName;
            foreach (ComponentShape shape in group.GroupShapes)
            {
                foreach (ComponentDefinition definition in shape)
                {
                    ConnectionItemControl item = new ConnectionItemControl();
                    item.OnItemControlSelected += new ConnectionItemControl.ItemControlSelected(this._smfItemSelected);
                    item.DataContext = definition;
                    this._items.Add(item);
                    this.ITEMS.Children.Add(item);
                }
            }
        }

        private void _smfItemSelected(ComponentDefinition e, ConnectionItemControl item)
        {
            // Copying the event to a local before the null check means a handler removed between
            // the check and the call cannot cause a null invocation.
            ItemSelected handler = this.OnItemSelected;
            if (handler != null)
            {
                handler(this, e, item);
            }
        }

        /// <summary>
        /// Every default item is selected, not just the first one, and any other item is
        /// deselected; false means no item was a default.
        /// </summary>
        internal bool SelectDefault()
        {
            bool isDefault = false;
            foreach (ConnectionItemControl item in this._items)
            {
                if (item.Item.IsDefault)
                {
                    item.Selected(true, true);
                    isDefault = true;
                }
                else
                {
                    item.Selected(false, false);
                }
            }
            return isDefault;
        }

        internal bool SelectConnection(BaseConnectionModule.BaseConnection e)
        {
            bool found = false;
            foreach (ConnectionItemControl item in this._items)
            {
                // A CompareTo result of 0 counts as a match, and each matching item also receives
                // the connection.
                if (item.Item.Connection.CompareTo(e) == 0)
                {
                    item.Selected(true, true, e);
                    found = true;
                }
                else
                {
                    item.Selected(false, false);
                }
            }
            return found;
        }

        public delegate void ItemSelected(ConnectionGroupControl groupControl, ComponentDefinition def, ConnectionItemControl item);
    }
}
