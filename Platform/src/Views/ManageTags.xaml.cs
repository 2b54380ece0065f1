/*
 * User control that lists tags held in its own AllTags collection and lets the user add new ones.
 * It binds to itself, so the XAML reads AllTags directly. A new name is inserted at the top unless
 * a tag with exactly that name exists, in which case an info message is shown instead.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Platform.ViewModel;

namespace Platform.Views
{
	/// <summary>
	/// Interaction logic for ManageTags.xaml
	/// </summary>
	public partial class ManageTags : UserControl
	{
		internal ObservableCollection<TagViewModel> AllTags { get; set; }

		internal ManageTags()
		{
			this.InitializeComponent();

			// Fixed sample names, several repeated, so the list starts with duplicates even though
			// AddTagButton refuses them.
			AllTags = new ObservableCollection<TagViewModel>();
			AllTags.Add(new TagViewModel("First"));
			AllTags.Add(new TagViewModel("Sec"));
			AllTags.Add(new TagViewModel("First 2 "));
			AllTags.Add(new TagViewModel("First32  2"));
			AllTags.Add(new TagViewModel("First eeee"));
			AllTags.Add(new TagViewModel("Double"));
			AllTags.Add(new TagViewModel("First"));
			AllTags.Add(new TagViewModel("Sec"));
			AllTags.Add(new TagViewModel("First 2 "));
			AllTags.Add(new TagViewModel("First32  2"));
			AllTags.Add(new TagViewModel("First eeee"));
			AllTags.Add(new TagViewModel("Double"));
			AllTags.Add(new TagViewModel("First"));
			AllTags.Add(new TagViewModel("Sec"));
			AllTags.Add(new TagViewModel("First 2 "));
			AllTags.Add(new TagViewModel("First32  2"));
			AllTags.Add(new TagViewModel("First eeee"));
			AllTags.Add(new TagViewModel("Double"));
			AllTags.Add(new TagViewModel("Double"));
			AllTags.Add(new TagViewModel("First"));
			AllTags.Add(new TagViewModel("Sec"));
			AllTags.Add(new TagViewModel("First 2 "));
			AllTags.Add(new TagViewModel("First32  2"));
			AllTags.Add(new TagViewModel("First eeee"));
			AllTags.Add(new TagViewModel("Double"));
			// Set after filling, since the AllTags property itself raises no change notification.
			this.DataContext = this;
		}

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
		}

		private void CheckBoxTarget_Initialized(object sender, EventArgs e)
		{
			// Hands the checkbox itself to the shared "test" resource as its DataContext before
			// refreshing the binding.
			CheckBox cb = (CheckBox)sender;
			((FrameworkElement)cb.FindResource("test")).DataContext = sender;
			//Updating view after binding to be able to change checkbox when assigned by Bind defined in xaml
			cb.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
		}

		private void AddTagButton_Click(object sender, RoutedEventArgs e)
		{
			tb_infoMsg.Visibility = Visibility.Collapsed;
			var newTag = tb_newTagName.Text;
			// Comparison is exact and case-sensitive: "first" or "First 2" (no trailing space)
			// would be added alongside "First" and "First 2 ".
			var alreadyExist = AllTags.Where(t => t.TagName.Equals(newTag)).Count() > 0;
			if (alreadyExist == false)
			{
				AllTags.Insert(0, new TagViewModel(newTag));
			}
			else
			{
				tb_infoMsg.Visibility = Visibility.Visible;
			}
		}
	}
}
