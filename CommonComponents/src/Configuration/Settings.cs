/*
 * Holds the application's configuration as one shared object that also serves as its license,
 * communication and common app settings through the implemented interfaces. Callers get it through
 * Instance, which builds it once through a nested holder class and returns that same object on
 * every call. Most properties are plain field-backed values tagged with default values, and many
 * are marked DoNotSave. WorkingFolderName and VersionInfo compute their values on each read and
 * ignore writes.
 */
namespace CommonComponents.Configuration
{
	using CommonComponents.Data;
	using CommonControls.Configuration;
	using CommunicationComponents.Configuration;
	using CommunicationComponents.Configuration.CommonCommunicationSettings;
	using CommunicationComponents.Configuration.CommonLicenseSettings;
	using System;
	using System.ComponentModel;
	using System.Reflection;

	public class Settings : AppSettings, ICommonLicenseSettings, ICommonCommunicationSettings, ICommonAppSettings
	{
		private bool _showTipWindow;
		private string _chmFilenamePL;
		private string _chmFilenameEN;
		private string _chmFilenameFR;
		private string _contactAddress;
		private string _offlineContactFile;
		private DateTime _contactLastTimeValue;
		private DateTime _updateLastTimeValue;
		private string _updatesAddress;
		private string _serverAddress;
		private ProtectionMode _protMode;
		private string _registerTrialAddress;
		private string _activateTrialAddress;
		private string _activateNodelockedAddress;
		private string _updateLicenseAddress;
		private string _trialLicenseOrderNumber;
		private string _trialLicenseFolder;
		private string _licenseFolder;
		private string _trialLicenseFilename;
		private string _licenseFilename;

		/// <summary>
		/// Private, so the only Settings object comes from Nested and code outside this class
		/// cannot create another.
		/// </summary>
		private Settings()
		{
		}

		#region Public Properties

		/// <summary>
		/// DefaultValue is metadata only: the attribute alone does not assign _showTipWindow, so
		/// the field starts as false until something sets it, and likewise for the other fields
		/// here.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowTipWindow
		{
			get { return _showTipWindow; }
			set { _showTipWindow = value; }
		}

		[DefaultValue("EC5.chm")]
		[DoNotSave]
		public string ChmFilenamePL
		{
			get { return _chmFilenamePL; }
			set { _chmFilenamePL = value; }
		}

		[DoNotSave]
		[DefaultValue("EC5.chm")]
		public string ChmFilenameEN
		{
			get { return _chmFilenameEN; }
			set { _chmFilenameEN = value; }
		}

		[DoNotSave]
		[DefaultValue("EC5.chm")]
		public string ChmFilenameFR
		{
			get { return _chmFilenameFR; }
			set { _chmFilenameFR = value; }
		}

		[DefaultValue("http://www.vendor.example/communication/master_ec5_2012/contact/")]
		[DoNotSave]
		public string ContactAddress
		{
			get { return _contactAddress; }
			set { _contactAddress = value; }
		}

		[DefaultValue("contact.mht")]
		[DoNotSave]
		public string OfflineContactFile
		{
			get { return _offlineContactFile; }
			set { _offlineContactFile = value; }
		}

		[DefaultValue(-1)]
		public DateTime ContactLastTimeValue
		{
			get { return _contactLastTimeValue; }
			set { _contactLastTimeValue = value; }
		}

		[DefaultValue(-1)]
		public DateTime UpdateLastTimeValue
		{
			get { return _updateLastTimeValue; }
			set { _updateLastTimeValue = value; }
		}

		/// <summary>
		/// The pattern keeps two placeholders, {0} and {1}, for a caller to fill, for example with
		/// String.Format; UpdateLicenseAddress defaults to the same pattern.
		/// </summary>
		[DefaultValue("http://www.vendor.example/updates/index.php?ver={0}&app=MasterEC5TimberConnections&lang={1}")]
		[DoNotSave]
		public string UpdatesAddress
		{
			get { return _updatesAddress; }
			set { _updatesAddress = value; }
		}

		[DefaultValue("")]
		public string ServerAddress
		{
			get { return _serverAddress; }
			set { _serverAddress = value; }
		}

		[DefaultValue(ProtectionMode.None)]
		public ProtectionMode ProtMode
		{
			get { return _protMode; }
			set { _protMode = value; }
		}

		[DefaultValue("http://www.vendor.example/communication/master_ec5_2012/registertrial/")]
		[DoNotSave]
		public string RegisterTrialAddress
		{
			get { return _registerTrialAddress; }
			set { _registerTrialAddress = value; }
		}

		[DefaultValue("http://www.vendor.example/communication/master_ec5_2012/activatetrial/")]
		[DoNotSave]
		public string ActivateTrialAddress
		{
			get { return _activateTrialAddress; }
			set { _activateTrialAddress = value; }
		}

		[DefaultValue("http://www.vendor.example/communication/master_ec5_2012/activatenodelocked/")]
		[DoNotSave]
		public string ActivateNodelockedAddress
		{
			get { return _activateNodelockedAddress; }
			set { _activateNodelockedAddress = value; }
		}

		[DefaultValue("http://www.vendor.example/updates/index.php?ver={0}&app=MasterEC5TimberConnections&lang={1}")]
		[DoNotSave]
		public string UpdateLicenseAddress
		{
			get { return _updateLicenseAddress; }
			set { _updateLicenseAddress = value; }
		}

		[DefaultValue("XXXXX-XXXXX-XXXXX-XXXXX")]
		[DoNotSave]
		public string TrialLicenseOrderNumber
		{
			get { return _trialLicenseOrderNumber; }
			set { _trialLicenseOrderNumber = value; }
		}

		[DefaultValue("TrialLicenses")]
		[DoNotSave]
		public string TrialLicenseFolder
		{
			get { return _trialLicenseFolder; }
			set { _trialLicenseFolder = value; }
		}

		[DefaultValue("Licenses")]
		[DoNotSave]
		public string LicenseFolder
		{
			get { return _licenseFolder; }
			set { _licenseFolder = value; }
		}

		[DefaultValue("TrialLicense.lic")]
		[DoNotSave]
		public string TrialLicenseFilename
		{
			get { return _trialLicenseFilename; }
			set { _trialLicenseFilename = value; }
		}

		[DefaultValue("StandaloneLicense.lic")]
		[DoNotSave]
		public string LicenseFilename
		{
			get { return _licenseFilename; }
			set { _licenseFilename = value; }
		}

		[DoNotSave]
		public string WorkingFolderName
		{
			get { return DataHelper.WorkingFolderName; }
			// The empty setter discards any assigned value, so reads always return DataHelper's
			// current folder name.
			set { }
		}

		[DoNotSave]
		public string VersionInfo
		{
			get
			{
				// Splits the entry assembly's version at each dot; for version 5.2.1234.0 the
				// parts are 5, 2, 1234 and 0, which format as v5.2 (b1234.0). Indexing up to [3]
				// requires a version with four parts.
				string[] version = Assembly.GetEntryAssembly().GetName().Version.ToString().Split(new[] { '.' });
				return String.Format("v{0}.{1} (b{2}.{3})", version[0], version[1], version[2], version[3]);
			}
			// Writes are ignored; the text is rebuilt from the assembly version on every read.
			set { }
		}

		#endregion

		#region Other Public Methods

		public static Settings Instance()
		{
			// Each call stores the shared instance in the inherited ThisReference before returning
			// it, so repeated calls assign the same reference again.
			Nested.instance.ThisReference = Nested.instance;
			return Nested.instance;
		}

		public override string GetConfPath()
		{
			return base.GetConfPath();
		}

		#endregion

		private class Nested
		{
			internal static readonly Settings instance;

			/// <summary>
			/// Runs the first time Nested is touched, which is the first Instance call; the runtime
			/// runs a static constructor only once, so concurrent first callers still share a
			/// single Settings.
			/// </summary>
			static Nested()
			{
				instance = new Settings();
			}

			public Nested()
			{
			}
		}
	}
}
