using System.Windows;
using System.Windows.Controls;

namespace WoodConnections.Controls
{
    /// <summary>
	/// Interaction logic for GroupControl.xaml
	/// </summary>
	public partial class GroupControl : UserControl
	{
		/// <summary>
		/// Clears any inherited context so bindings resolve only against what the control itself
		/// sets.
		/// </summary>
		public GroupControl()
		{
			this.DataContext = null;
			this.InitializeComponent();
		}
	}
}
