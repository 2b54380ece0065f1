/*
 * Base for view models: raises PropertyChanged by name and requires each subclass to supply a
 * PlatformProxy.
 */
using System.ComponentModel;
using BIM.PlatformAccessLayer;

namespace Platform.ViewModel
{
	public abstract class BaseViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			// A local copy keeps an unsubscribe from racing the null check.
			var e = this.PropertyChanged;
			if (e != null)
			{
				e(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		internal abstract PlatformProxy GetProxy();
	}
}
