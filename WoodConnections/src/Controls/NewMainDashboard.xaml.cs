using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Logger;
using WoodConnections.BusinessObjects;
using WoodConnectionsUtils;
using WoodConnections.Controls.Dashboard;
using WoodConnections.Resources;
using Strings = WoodConnections.Resources.Strings;
using WoodConnections.Properties;
using Settings = WoodConnections.Properties.Settings;
using MessageBox = System.Windows.MessageBox;
using BaseConnectionModule.BusinessObjects;

namespace WoodConnections.Controls
{
    /// <summary>
    /// Interaction logic for NewMainDashboard.xaml
    /// </summary>
    public partial class NewMainDashboard : UserControl
    {
        /// <summary>
        /// // Add delegate for selected connection
        /// </summary>
        public delegate void DashboardItemSelectedEventHandler(object sender, SelectedDashboardItemEventArgs e);

        /// <summary>
        /// Delegate for a changed norm
        /// </summary>
        public delegate void NormChangedventHandler(object sender, Norm e);

        
        BaseConnection _currentSelectedConnection;

        List<ConnectionGroupControl> _connectionItems;

        /// <summary>
        /// // Add event to trigger when selection has changed
        /// </summary>
        public event DashboardItemSelectedEventHandler OnSelectionChanged;

        /// <summary>
        /// Event triggered when the selected norm has changed
        /// </summary>
        public event NormChangedventHandler OnNormChanged;

        public NewMainDashboard()
        {
            _connectionItems = new List<ConnectionGroupControl>();

            InitializeComponent();
        }

        /// <summary>
        /// Shows one group control per available group, in the order CommandStart lists them,
        /// in place of the groups shown before.
        /// </summary>
        internal void Initialize(CommandStart commandStart)
        {
            _connectionItems.Clear();
            this.DASHBOARD.Children.Clear();
            foreach (var cg in commandStart.AvailableConnectionGroups)
            {
                ConnectionGroupControl cItem = new ConnectionGroupControl();
                cItem.OnItemSelected += new ConnectionGroupControl.ItemSelected(ConnectionItemSelected);
                _connectionItems.Add(cItem);
                cItem.SetGroup(cg);

                this.DASHBOARD.Children.Add(cItem);
            }
        }

        void ConnectionItemSelected(ConnectionGroupControl sender, ComponentDefinition item, ConnectionItemControl selectedItem)
        {
            if (item == null)
                return;

            // An unavailable type stops here, before the log is cleared or the data is touched,
            // and the groups are reset to the default layout.
            if (!item.IsAvailable)
            {
                MessageBox.Show(Strings.ConnectionTypeUnavailable, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Hand);
                SelectDefaultItem();
                return;
            }

            Logger Lgg = new Logger();
            Lgg.Clear(true, -1);

            // Data is set up only the first time a connection is picked, so data entered on an
            // earlier selection is kept.
            if (item.Connection.Data == null)
                item.Connection.InitializeData();

            // Exactly one group stays expanded, the one that raised the event, and only the
            // clicked item in it stays selected. Every other group is collapsed and has all its
            // items deselected.
            foreach (var g in _connectionItems)
            {
                if (g == sender)
                {
                    foreach (var i in g.Definitions)
                    {
                        i.Selected(i == selectedItem, false);
                    }

                    sender.Expanded = true;
                }
                else
                {
                    // Collapse all groups except the group where the selected item resides
                    g.Expanded = false;

                    foreach (var i in g.Definitions)
                    {
                        i.Selected(false,false);
                    }
                }
            }

            // The sender is passed as null, so listeners get the connection only from the event
            // args.
            if (OnSelectionChanged != null)
                OnSelectionChanged(null, new SelectedDashboardItemEventArgs(item.Connection));
        }

        public void SelectDefaultItem()
        {
            // set selection of default item
            foreach (var g in _connectionItems)
            {
                if (g.SelectDefault())
                {
                    g.Expanded = true;
                }
                else
                {
                    g.Expanded = false;
                }
            }
        }

        /// <summary>
        /// Expands the group holding the connection and selects its tile, which takes the given
        /// connection and raises OnSelectionChanged with it.
        /// </summary>
        public void SelectItem(BaseConnection componentToSelect)
        {
            foreach (var g in _connectionItems)
            {
                if (g.SelectConnection(componentToSelect))
                {
                    g.Expanded = true;
                }
                else
                {
                    g.Expanded = false;
                }
            }
        }

        /// <summary>
        /// Saves and forwards the chosen norm only when someone has subscribed to OnNormChanged.
        /// With no subscriber the new choice is neither stored in Settings nor reported.
        /// </summary>
        void CMBNormName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (OnNormChanged != null)
            {
                //Settings
                Settings.Default.CurrentNorm = ((Norm)CMBNormName.SelectedItem).ToString();
                // The setting is saved before the host is told, so the stored norm already matches
                // when the host reacts.
                Settings.Default.Save();

                OnNormChanged(sender, (Norm)CMBNormName.SelectedItem);
            }
        }
    }
}
