/*
 * Holds one tag's name with visibility and selection flags; only IsSelected notifies bindings, and
 * strings convert implicitly to and from tags.
 */
namespace Platform.ViewModel
{
	internal class TagViewModel : BaseViewModel
	{
		public string TagName { get; set; }

		public bool IsVisible { get; private set; }

		private bool _isSelected;

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				// Raised on every set, even when the value is unchanged.
				OnPropertyChanged("IsSelected");
			}
		}

		/// <summary>
		/// Omitted flags default to true, so a tag built from a name alone, including through the
		/// string conversion, starts visible and selected.
		/// </summary>
		internal TagViewModel(string name)
		{
			this.TagName = name;
			this.IsVisible = true;
			this.IsSelected = true;
		}

		internal TagViewModel(string name, bool isVisible)
		{
			this.TagName = name;
			this.IsVisible = isVisible;
			this.IsSelected = true;
		}

		internal TagViewModel(string name, bool isVisible, bool isSelected)
		{
			this.TagName = name;
			this.IsVisible = isVisible;
			this.IsSelected = isSelected;
		}

		public static implicit operator string(TagViewModel model)
		{
			return model.TagName;
		}

		public static implicit operator TagViewModel(string name)
		{
			return new TagViewModel(name);
		}

		internal override BIM.PlatformAccessLayer.PlatformProxy GetProxy()
		{
			return null; //not used here
		}
	}
}
