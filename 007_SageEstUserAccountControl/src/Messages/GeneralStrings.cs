/*
 * Strongly typed access to the general task-dialog texts. The resource manager is created on first
 * use and kept in a static field. Each property looks up the key with the same name under the
 * shared Culture, which is null unless set. Each dialog has a group of keys: a window title, main
 * instruction and content, and for some dialogs also expanded information or a footer.
 */
namespace Sage.EstUserAccountControl.Messages
{
	/// <summary>
	///   A strongly-typed resource class for the texts of the general task dialogs
	///   (GeneralStrings.resx).
	/// </summary>
	internal class GeneralStrings {
		
		/// <summary>
		/// Null until ResourceManager is first read. After that, every lookup reuses this one
		/// instance.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		
		/// <summary>
		/// Null means ResourceManager uses the current UI culture for each lookup.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// The base name must match the embedded resource's name. If it doesn't, lookups
				// throw MissingManifestResourceException when they find no resources.
				if (object.ReferenceEquals(resourceMan, null)) {
					resourceMan = new global::System.Resources.ResourceManager("Sage.EstUserAccountControl.Messages.GeneralStrings", typeof(GeneralStrings).Assembly);
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		/// Static and shared, so setting it changes the language of every later lookup in this
		/// class.
		/// </summary>
		internal static global::System.Globalization.CultureInfo Culture {
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}
		
		/// <summary>
		/// The address book selection dialog has three texts: window title, main instruction and
		/// content.
		/// </summary>
		internal static string AddressBookSelectionTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("AddressBookSelectionTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string AddressBookSelectionTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("AddressBookSelectionTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string AddressBookSelectionTaskDlg_Content {
			get { return ResourceManager.GetString("AddressBookSelectionTaskDlg_Content", resourceCulture); }
		}
		
		/// <summary>
		/// Texts for the dialog asking for a reinstall when an executable is bad.
		/// </summary>
		internal static string BadExeReinstallTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("BadExeReinstallTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string BadExeReinstallTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("BadExeReinstallTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string BadExeReinstallTaskDlg_Content {
			get { return ResourceManager.GetString("BadExeReinstallTaskDlg_Content", resourceCulture); }
		}
		
		/// <summary>
		/// Texts for the dialog shown when a component cannot be created.
		/// </summary>
		internal static string CreateComponentFailedTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("CreateComponentFailedTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string CreateComponentFailedTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("CreateComponentFailedTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string CreateComponentFailedTaskDlg_Content {
			get { return ResourceManager.GetString("CreateComponentFailedTaskDlg_Content", resourceCulture); }
		}
		
		/// <summary>
		/// Launch failure dialog. It is the first group here to add an expanded-information text.
		/// </summary>
		internal static string LaunchProgramFailedTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("LaunchProgramFailedTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string LaunchProgramFailedTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("LaunchProgramFailedTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string LaunchProgramFailedTaskDlg_Content {
			get { return ResourceManager.GetString("LaunchProgramFailedTaskDlg_Content", resourceCulture); }
		}
		
		/// <summary>
		/// GetString returns null when no culture in the fallback chain has this key, so callers
		/// get null rather than an exception.
		/// </summary>
		internal static string LaunchProgramFailedTaskDlg_ExpandedInformation {
			get { return ResourceManager.GetString("LaunchProgramFailedTaskDlg_ExpandedInformation", resourceCulture); }
		}
		
		/// <summary>
		/// Texts for the dialog shown when a registry key is missing.
		/// </summary>
		internal static string MissingRegistryKeyTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("MissingRegistryKeyTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string MissingRegistryKeyTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("MissingRegistryKeyTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string MissingRegistryKeyTaskDlg_Content {
			get { return ResourceManager.GetString("MissingRegistryKeyTaskDlg_Content", resourceCulture); }
		}
		
		/// <summary>
		/// Texts for the regional settings dialog.
		/// </summary>
		internal static string RegionalSettingsTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("RegionalSettingsTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string RegionalSettingsTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("RegionalSettingsTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string RegionalSettingsTaskDlg_Content {
			get { return ResourceManager.GetString("RegionalSettingsTaskDlg_Content", resourceCulture); }
		}
		
		/// <summary>
		/// This group has only a main instruction and content, with no window title key of its own.
		/// </summary>
		internal static string RequiresAdminOrElevationGeneralTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("RequiresAdminOrElevationGeneralTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string RequiresAdminOrElevationGeneralTaskDlg_Content {
			get { return ResourceManager.GetString("RequiresAdminOrElevationGeneralTaskDlg_Content", resourceCulture); }
		}
		
		/// <summary>
		/// Texts for the dialog that requires an administrator, including expanded information.
		/// </summary>
		internal static string RequiresAdminTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("RequiresAdminTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string RequiresAdminTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("RequiresAdminTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string RequiresAdminTaskDlg_Content {
			get { return ResourceManager.GetString("RequiresAdminTaskDlg_Content", resourceCulture); }
		}
		
		internal static string RequiresAdminTaskDlg_ExpandedInformation {
			get { return ResourceManager.GetString("RequiresAdminTaskDlg_ExpandedInformation", resourceCulture); }
		}
		
		/// <summary>
		/// Texts for the dialog that requires elevation, with the same four parts as the
		/// administrator group.
		/// </summary>
		internal static string RequiresElevationTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("RequiresElevationTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string RequiresElevationTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("RequiresElevationTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string RequiresElevationTaskDlg_Content {
			get { return ResourceManager.GetString("RequiresElevationTaskDlg_Content", resourceCulture); }
		}
		
		internal static string RequiresElevationTaskDlg_ExpandedInformation {
			get { return ResourceManager.GetString("RequiresElevationTaskDlg_ExpandedInformation", resourceCulture); }
		}
		
		/// <summary>
		/// The settings validation dialog is the only group with a footer text.
		/// </summary>
		internal static string SettingsValidationTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("SettingsValidationTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string SettingsValidationTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("SettingsValidationTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string SettingsValidationTaskDlg_Content {
			get { return ResourceManager.GetString("SettingsValidationTaskDlg_Content", resourceCulture); }
		}
		
		internal static string SettingsValidationTaskDlg_Footer {
			get { return ResourceManager.GetString("SettingsValidationTaskDlg_Footer", resourceCulture); }
		}
		
		/// <summary>
		/// Texts for the dialog shown when type library registration fails.
		/// </summary>
		internal static string TypeLibRegistrationFailedTaskDlg_WindowTitle {
			get { return ResourceManager.GetString("TypeLibRegistrationFailedTaskDlg_WindowTitle", resourceCulture); }
		}
		
		internal static string TypeLibRegistrationFailedTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("TypeLibRegistrationFailedTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string TypeLibRegistrationFailedTaskDlg_Content {
			get { return ResourceManager.GetString("TypeLibRegistrationFailedTaskDlg_Content", resourceCulture); }
		}
	}
}
