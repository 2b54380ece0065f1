namespace BIM.PlatformAccessLayer.Properties
{
	/// <summary>
	/// Settings of the platform access layer. PlatformAddress is the SOAP endpoint of the platform
	/// service that PlatformProxy connects to; it points at this machine, where the platform
	/// stand-in (stubs/PlatformServer) listens.
	/// </summary>
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/soap")]
		public string PlatformAddress
		{
			get
			{
				return ((string)(this["PlatformAddress"]));
			}
		}
	}
}
