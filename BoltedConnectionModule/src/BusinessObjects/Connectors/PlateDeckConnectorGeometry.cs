/*
 * Adds two Range values, A32 and A42, to connector geometry. Each setter stores the value and then
 * raises NotifyPropertyChanged with the property's name, even when the value is unchanged.
 */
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

		public Range A32
		{
			get
			{
				return _a32;
			}
			set
			{
				_a32 = value;

				// The string passed must match the property name, or listeners bound to A32 miss
				// the change.
				NotifyPropertyChanged("A32");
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
				// Raises "A42".
				NotifyPropertyChanged("A42");
			}
		}

		private Range _a32;



		private Range _a42;

		#endregion
	}
}
