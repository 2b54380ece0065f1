namespace Platform.Assets.Resources
{
	/// <summary>
	/// Localized labels of the platform dialogs (Labels.resx).
	/// </summary>
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Labels
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Labels()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Platform.Assets.Resources.Labels", typeof(Labels).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string AddDocument_AddingTaskName
		{
			get
			{
				return ResourceManager.GetString("AddDocument_AddingTaskName", resourceCulture);
			}
		}

		internal static string AddDocument_AddingUniqueTaskName
		{
			get
			{
				return ResourceManager.GetString("AddDocument_AddingUniqueTaskName", resourceCulture);
			}
		}

		internal static string MessageBox_CouldnotReadFile
		{
			get
			{
				return ResourceManager.GetString("MessageBox_CouldnotReadFile", resourceCulture);
			}
		}

		internal static string MessageBox_FileNotFoundCapion
		{
			get
			{
				return ResourceManager.GetString("MessageBox_FileNotFoundCapion", resourceCulture);
			}
		}

		internal static string PlatformBrowserVM_LastMonth
		{
			get
			{
				return ResourceManager.GetString("PlatformBrowserVM_LastMonth", resourceCulture);
			}
		}

		internal static string PlatformBrowserVM_LastWeek
		{
			get
			{
				return ResourceManager.GetString("PlatformBrowserVM_LastWeek", resourceCulture);
			}
		}

		internal static string PlatformBrowserVM_LastYear
		{
			get
			{
				return ResourceManager.GetString("PlatformBrowserVM_LastYear", resourceCulture);
			}
		}

		internal static string PlatformBrowserVM_SelectTimeRange
		{
			get
			{
				return ResourceManager.GetString("PlatformBrowserVM_SelectTimeRange", resourceCulture);
			}
		}

		internal static string RemoveDocDialog_AreYouSure
		{
			get
			{
				return ResourceManager.GetString("RemoveDocDialog_AreYouSure", resourceCulture);
			}
		}

		internal static string RemoveDocDialog_FailedToRemove
		{
			get
			{
				return ResourceManager.GetString("RemoveDocDialog_FailedToRemove", resourceCulture);
			}
		}

		internal static string RemoveDocDialog_RemoveDocInfo
		{
			get
			{
				return ResourceManager.GetString("RemoveDocDialog_RemoveDocInfo", resourceCulture);
			}
		}

		internal static string RemoveDocDialog_RemoveDocument
		{
			get
			{
				return ResourceManager.GetString("RemoveDocDialog_RemoveDocument", resourceCulture);
			}
		}

		internal static string RemoveDocDialog_TryItLater
		{
			get
			{
				return ResourceManager.GetString("RemoveDocDialog_TryItLater", resourceCulture);
			}
		}
	}
}
