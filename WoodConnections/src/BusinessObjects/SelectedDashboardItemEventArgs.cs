using BaseConnectionModule;
using System.Linq;

namespace WoodConnections.BusinessObjects
{
    /// <summary>
    /// This class is a container used to pass information of the selected item from the dashboard
    /// </summary>
	public class SelectedDashboardItemEventArgs
	{
		/// <summary>
		/// Set once in the constructor and never changed afterwards; it may hold null if the caller
		/// passes null.
		/// </summary>
		private BaseConnection _selectedConnection;
		/// <summary>
		/// Gets a reference to the connection from which to get the information
		/// </summary>
		public BaseConnection SelectedConnection
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			get
			{
				return this._selectedConnection;
			}
		}
		/// <summary>
		/// Wraps the connection picked on the dashboard so it can be handed to the main screen.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public SelectedDashboardItemEventArgs(BaseConnection connection)
		{
			this._selectedConnection = connection;
		}
	}
}
