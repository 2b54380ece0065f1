/*
 * Shows one ComponentDefinition as a selectable tile. When the DataContext changes, the item is
 * cached, its connection description becomes the tooltip and its logo becomes the image. A
 * mouse-up on the border calls Selected(true, true), which swaps the panel and border styles and
 * raises OnItemControlSelected with the item and this control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WoodConnections.BusinessObjects;
using BaseConnectionModule;

namespace WoodConnections.Controls.Dashboard
{
    /// <summary>
    /// Interaction logic for ConnectionItemControl.xaml
    /// </summary>
    public partial class ConnectionItemControl : UserControl
    {
        private ComponentDefinition _item;

        public ConnectionItemControl()
        {
            InitializeComponent();
            // Listening here keeps _item in step whenever the bound context is replaced.
            DataContextChanged += new DependencyPropertyChangedEventHandler(ConnectionItemControl_DataContextChanged);
            // Stretch.None draws the logo at its own pixel size.
            img.Stretch = Stretch.None;
        }

        private void ConnectionItemControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast yields null for any other context type, so Item becomes null while the
            // tooltip and image keep their previous values.
            _item = DataContext as ComponentDefinition;
            if (_item != null)
            {
                ToolTip.Text = _item.Connection.ConnectionDescription;
                img.Source = _item.Logo;
            }
        }

        public ComponentDefinition Item
        {
            get
            {
                return _item;
            }
        }

        private void ITEM_BORDER_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A click selects only when there is an item and at least one listener, so with no
            // subscriber the styles stay unchanged.
            if (Item != null)
            {
                if (OnItemControlSelected != null)
                {
                    Selected(true, true);
                }
            }
        }

        public event ItemControlSelected OnItemControlSelected;

        public void Selected(bool value, bool raiseEvent)
        {
            Selected(value, raiseEvent, null);
        }

        public void Selected(bool value, bool raiseEvent, BaseConnection module)
        {
            // FindResource throws if a key is not found in scope, so all four styles must exist in
            // the resources.
            Style unselectedPanelStyle = FindResource(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3016)) as Style;
            Style selectedPanelStyle = FindResource(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3046)) as Style;
            Style unselectedBorderStyle = FindResource(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3092)) as Style;
            Style selectedBorderStyle = FindResource(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3120)) as Style;
            if (value)
            {
                ITEM_PANEL.Style = selectedPanelStyle;
                ITEM_BORDER.Style = selectedBorderStyle;
                // Passing raiseEvent false changes only the look, without notifying listeners.
                if (raiseEvent)
                {
                    // The module is assigned before the event so handlers see the new connection,
                    // which needs Item to be non-null.
                    if (module != null)
                        Item.Connection = module;
                    if (OnItemControlSelected != null)
                        OnItemControlSelected(Item, this);
                }
            }
            else
            {
                ITEM_PANEL.Style = unselectedPanelStyle;
                ITEM_BORDER.Style = unselectedBorderStyle;
            }
        }

        public delegate void ItemControlSelected(ComponentDefinition def, ConnectionItemControl item);
    }
}
