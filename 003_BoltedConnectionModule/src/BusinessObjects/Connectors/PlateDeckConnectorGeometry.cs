using System;
using BaseConnectionModule.BusinessObjects.Connectors;

namespace BoltedConnectionModule.BusinessObjects.Connectors
{
	public class PlateDeckConnectorGeometry : ConnectorGeometry
	{
		public PlateDeckConnectorGeometry(string elementIndex)
			: base(elementIndex)
		{
		}

		#region A3

		/// <summary>
		/// Setting this raises a change notice for "A", not for its own name, so bindings to A32
		/// itself are not told.
		/// </summary>
		public Range A32
		{
			get
			{
				return _a32;
			}
			set
			{
				_a32 = value;

				NotifyPropertyChanged("A");
			}
		}

		public Range A42
		{
			get
			{
				return _a42;
			}
			set
			{
				_a42 = value;
				// Raises "B" rather than "A42".
				NotifyPropertyChanged("B");
			}
		}

		private Range _a32;



		private Range _a42;

		#endregion
	}
}
