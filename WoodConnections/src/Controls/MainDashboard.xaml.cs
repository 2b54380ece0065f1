/*
 * Builds a three-level tree of groups, shapes and connections from a catalog, keeps track of the
 * chosen connection, and raises events when the user picks a connection or a norm. InitializeData
 * rebuilds the tree and then calls SelectItem with a catalog default, and SelectItem and
 * SelectDefaultItem both walk the same three levels to select a leaf and expand its parents.
 * NewTree_SelectedItemChanged loads a chosen connection's data on first use before raising
 * OnSelectionChanged, or shows an error and falls back to the default when the connection is
 * unavailable. The norm handler saves the chosen norm to settings before raising OnNormChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WoodConnections.BusinessObjects;
using WoodConnections.Catalog;
using Strings = WoodConnections.Resources.Strings;
using WoodConnections.Properties;
using U = BaseConnectionModule.Utils;


namespace WoodConnections.Controls
{
    /// <summary>
    /// Interaction logic for MainDashboard.xaml
    /// </summary>
    public partial class MainDashboard : UserControl
    {
        /// <summary>
        /// Last connection chosen by SelectItem, SelectDefaultItem or the tree selection handler.
        /// </summary>
        BaseConnectionModule.BaseConnection selectedConnection = null;
        #region Events

        /// <summary>
        /// Event is fired when the user changes item in the dashboard
        /// </summary>
        public event DashboardItemSelectedEventHandler OnSelectionChanged;

        /// <summary>
        /// Event is fired when the user changes norm
        /// </summary>
        public event NormChangedventHandler OnNormChanged;

        #endregion


        #region Delegates

        public delegate void DashboardItemSelectedEventHandler(object sender, SelectedDashboardItemEventArgs e);

        public delegate void NormChangedventHandler(object sender, BaseConnectionModule.BusinessObjects.Norm e);

        #endregion


        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public MainDashboard()
        {
            // Runs before InitializeComponent, so it acts on the control before its XAML content
            // is loaded.
            U.MultilinguismTools.SetLanguage(this);
            InitializeComponent();
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Updates the treeview with the normative specific data given in parameter <see cref="ComponentCatalog"/>. 
        /// </summary>
        /// <param name="connectionLibrary">Normative specific data</param>
        internal void InitializeData(ComponentCatalog connectionLibrary)
        {
            TreeViewItem componentItem;
            TreeViewItem shapeItem;
            TreeViewItem connectionItem;
            // If several definitions are marked default, the last one met wins: with defaults in
            // the first and third groups, the third group's connection is selected.
            BaseConnectionModule.BaseConnection connectionToSelect = null;

            // Clearing first makes a repeated call replace the tree instead of appending a second
            // copy.
            NewTree.Items.Clear();
            foreach (var componentGroup in connectionLibrary.Groups)
            {
                componentItem = new TreeViewItem();
                componentItem.DataContext = componentGroup;
                componentItem.Header = new GroupControl();
                foreach (var componentShape in componentGroup.GroupShapes)
                {
                    shapeItem = new TreeViewItem();
                    shapeItem.DataContext = componentShape;
                    shapeItem.Header = new ShapeGroupControl();
                    // Each entry of a shape is a ComponentDefinition, which later code casts
                    // DataContext back to.
                    foreach (var programmedConnection in componentShape)
                    {
                        if (programmedConnection.IsDefault)
                        {
                            connectionToSelect = programmedConnection.Connection;
                        }
                        connectionItem = new TreeViewItem();
                        connectionItem.DataContext = programmedConnection;
                        // The header gets the availability flag, and a leaf stays in the tree
                        // whether or not it is available.
                        connectionItem.Header = new ItemControl(programmedConnection.IsAvailable);
                        shapeItem.Items.Add(connectionItem);
                    }

                    componentItem.Items.Add(shapeItem);
                }
                NewTree.Items.Add(componentItem);
            }
            // Selection happens only after the whole tree is built, because SelectItem searches
            // NewTree.Items.
            if (connectionToSelect != null)
            {
                SelectItem(connectionToSelect);
            }
        }

        /// <summary>
        /// Fires the <see cref="OnSelectionChanged"/> to select the default <see cref="TreeViewItem"/>.
        /// </summary>
        public void SelectDefaultItem()
        {
            // The found flag carries the inner break out through both outer loops, so only the
            // first default in tree order is selected, unlike InitializeData, which keeps the last
            // default.
            bool found = false;
            foreach (TreeViewItem tvI in NewTree.Items)
            {
                foreach (TreeViewItem tvI2 in tvI.Items)
                {
                    foreach (TreeViewItem tvI3 in tvI2.Items)
                    {
                        // Leaves built by InitializeData always carry a ComponentDefinition, so
                        // the cast holds for them.
                        if (((ComponentDefinition)tvI3.DataContext).IsDefault)
                        {
                            selectedConnection = ((ComponentDefinition)tvI3.DataContext).Connection;
                            tvI3.IsSelected = true;
                            tvI2.IsExpanded = true;
                            found = true;
                            break;
                        }             
                    }
                    // The shape item was already expanded, so its group is expanded too before
                    // leaving the middle loop.
                    if (found) { tvI.IsExpanded = true; break; }
                }
                if (found) break;
            }
        }

        /// <summary>
        /// Fires the <see cref="OnSelectionChanged"/> to select the <see cref="TreeViewItem"/> corresponding to the given connection.
        /// </summary>
        public void SelectItem(BaseConnectionModule.BaseConnection componentToSelect)
        {
            bool found = false;

            foreach (TreeViewItem tvI in NewTree.Items)
            {
                foreach (TreeViewItem tvI2 in tvI.Items)
                {
                    foreach (TreeViewItem tvI3 in tvI2.Items)
                    {                        
                        // A CompareTo result of zero counts as a match, so an equal but distinct
                        // connection object also selects the leaf, and the tree's own instance is
                        // the one stored.
                        if (componentToSelect.CompareTo(((ComponentDefinition)tvI3.DataContext).Connection) == 0)
                        {
                            selectedConnection = ((ComponentDefinition)tvI3.DataContext).Connection;
                            tvI3.IsSelected = true;
                            tvI2.IsExpanded = true;
                            found = true;
                            break;
                        }
                    }
                    // Expands the group once a match exists, so the matched leaf is visible.
                    if (found) tvI.IsExpanded = true;
                }
                if (found) break;
            }
        }
        #endregion


        #region Private methods

        void NewTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (NewTree.SelectedItem == null) return;
            // Group and shape items carry a group or shape as DataContext, so the as-cast yields
            // null for them and only leaves go on.
            ComponentDefinition programmedConnection = (NewTree.SelectedItem as TreeViewItem).DataContext as ComponentDefinition;
            if (programmedConnection != null)
            {               
                if (programmedConnection.IsAvailable)
                {
                    // Connection data is loaded lazily, the first time an available connection is
                    // chosen, and kept for later selections.
                    if (programmedConnection.Connection.Data == null)
                    {
                        programmedConnection.Connection.InitializeData();
                    }

                    selectedConnection = programmedConnection.Connection;


                    OnSelectionChanged(sender, new SelectedDashboardItemEventArgs(programmedConnection.Connection));
                }
                else
                {
                    System.Windows.MessageBox.Show(Strings.ConnectionTypeUnavailable, BaseConnectionModule.Resources.CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                    // Moves the selection back to the default connection after the error message.
                    SelectDefaultItem();
                }
            }
        }

        #endregion


        #region EventHandlers

        /// <summary>
        /// Event handler for the SelectionChanged event of the norm combo box
        /// </summary>
        void CMBNormName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no subscriber the chosen norm is neither saved nor reported.
            if (OnNormChanged != null)
            {
                // The norm is persisted as its ToString text, so it is saved before subscribers
                // are told.
                WoodConnections.Properties.Settings.Default.CurrentNorm = ((BaseConnectionModule.BusinessObjects.Norm)CMBNormName.SelectedItem).ToString();
                Settings.Default.Save();

                OnNormChanged(sender, (BaseConnectionModule.BusinessObjects.Norm)CMBNormName.SelectedItem);
            }
        }

        #endregion

    }
}
