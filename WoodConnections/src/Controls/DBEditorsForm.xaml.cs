/*
 * Hosts tabs whose contents may implement ITSdUnitOfCommand and lets the outgoing content veto a
 * tab switch, in which case the previous tab is reselected and InTabRefresh makes the handler skip
 * the change that reselection causes.
 */
using System.Windows;
using System.Windows.Controls;
using WoodConnections.Controls.DBEditors;

namespace WoodConnections.Controls
{
	/// <summary>
	/// Interaction logic for DBEditorsForm.xaml
	/// </summary>
	public partial class DBEditorsForm : UserControl, ITSdUnitOfCommand
	{
		/// <summary>
		/// Set just before restoring the previous tab; the next SelectionChanged clears it.
		/// </summary>
		bool InTabRefresh;

		public DBEditorsForm()
		{
			InitializeComponent();

			this.TABS.SelectionChanged += new SelectionChangedEventHandler(TABS_SelectionChanged);
		}

		void TABS_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			e.Handled = true;

			if (InTabRefresh) //refreshing previous Tab
			{
				InTabRefresh = false; //refreshing completed
				return;
			}

			bool CanLeave = true;
			ITSdUnitOfCommand ITSdUnitOfCommand_Prev = null;

			if (e.RemovedItems.Count > 0)
			{
				ITSdUnitOfCommand_Prev = GetITSdUnp(e.RemovedItems[0]);
				if (ITSdUnitOfCommand_Prev != null)
					CanLeave = ITSdUnitOfCommand_Prev.UnSelected();
			}

			if (CanLeave == false)
			{
				InTabRefresh = true; //refreshing previous Tab
				// Reselecting raises SelectionChanged again, which the flag swallows.
				TABS.SelectedItem = e.RemovedItems[0];
				return;
			}

			if (e.AddedItems.Count > 0)
			{
				ITSdUnitOfCommand ITSdUnitOfCommand_New = GetITSdUnp(e.AddedItems[0]);
				if (ITSdUnitOfCommand_New != null)
					ITSdUnitOfCommand_New.Selected(CanLeave);
			}
		}

		/// <summary>
		/// Null when the item is not a TabItem or its content lacks ITSdUnitOfCommand.
		/// </summary>
		ITSdUnitOfCommand GetITSdUnp(object x)
		{
			ITSdUnitOfCommand ITSdUnp = null;

			TabItem Tab = x as TabItem;
			if (Tab != null)
				ITSdUnp = Tab.Content as ITSdUnitOfCommand;

			return ITSdUnp;
		}

		#region ITSdUnitOfCommand Members

		/// <summary>
		/// Jumps to the first tab and refreshes only that tab's content.
		/// </summary>
		public void Refresh()
		{
			TABS.SelectedIndex = 0;

			TabItem Tab = TABS.SelectedItem as TabItem;
			if (Tab != null)
			{
				ITSdUnitOfCommand ITSdUnitOfCommand_Prev = GetITSdUnp(Tab);
				if (ITSdUnitOfCommand_Prev != null)
					ITSdUnitOfCommand_Prev.Refresh();
			}
		}

		public void Selected(bool reload)
		{
			
		}

		/// <summary>
		/// Always lets a parent switch away from this form.
		/// </summary>
		public bool UnSelected()
		{
			return true;
		}

		#endregion

	}
}
