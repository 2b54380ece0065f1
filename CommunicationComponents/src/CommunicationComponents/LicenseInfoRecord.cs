/*
 * Carries license details between subscribers of LicenseInfo's event and its caller; each property
 * just stores what it is given, with no checks.
 */
namespace CommunicationComponents
{
	public class LicenseInfoRecord
	{
		private string _HostId;

		private string[] _HostIdTable;

		private string _ServerHostId;

		private string _OrderId;

		private bool _Handled;

		public string TextInfo
		{
			get;
			set;
		}

		public string HostId
		{
			get
			{
				return _HostId;
			}
			set
			{
				_HostId = value;
			}
		}

		public string[] HostIdTable
		{
			get
			{
				return _HostIdTable;
			}
			set
			{
				_HostIdTable = value;
			}
		}

		public string ServerHostId
		{
			get
			{
				return _ServerHostId;
			}
			set
			{
				_ServerHostId = value;
			}
		}

		public string OrderId
		{
			get
			{
				return _OrderId;
			}
			set
			{
				_OrderId = value;
			}
		}

		public bool Handled
		{
			get
			{
				return _Handled;
			}
			set
			{
				_Handled = value;
			}
		}

		/// <summary>
		/// GetLicenseInfo uses this; values stay null or false until a subscriber sets them.
		/// </summary>
		public LicenseInfoRecord()
		{
		}

		/// <summary>
		/// Order id comes before server id here; HostIdTable, TextInfo and Handled keep their
		/// defaults.
		/// </summary>
		public LicenseInfoRecord(string hostid, string orderid, string serverid)
		{
			_HostId = hostid;
			_OrderId = orderid;
			_ServerHostId = serverid;
		}
	}
}
