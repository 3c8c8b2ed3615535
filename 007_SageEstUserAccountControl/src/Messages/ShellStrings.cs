/*
 * Exposes the shell task dialog texts as static properties. Each property looks up its resource
 * name through one lazily created ResourceManager and the optional culture override.
 */
namespace Sage.EstUserAccountControl.Messages
{
	/// <summary>
	///   A strongly-typed resource class for the texts of the shell task dialogs
	///   (ShellStrings.resx).
	/// </summary>
	internal class ShellStrings {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					// Created on first use and then reused for every lookup; it reads the
					// ShellStrings resources embedded in this assembly.
					resourceMan = new global::System.Resources.ResourceManager("Sage.EstUserAccountControl.Messages.ShellStrings", typeof(ShellStrings).Assembly);
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		/// When left null, each lookup uses the current UI culture. Setting it makes every property
		/// below read that culture instead.
		/// </summary>
		internal static global::System.Globalization.CultureInfo Culture {
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}
		
		internal static string FavoritesUpdatedTaskDlg {
			get { return ResourceManager.GetString("FavoritesUpdatedTaskDlg", resourceCulture); }
		}
		
		internal static string FavoritesUpdatedTaskDlg_MainInstruction {
			get { return ResourceManager.GetString("FavoritesUpdatedTaskDlg_MainInstruction", resourceCulture); }
		}
		
		internal static string FavoritesUpdatedTaskDlg_Content {
			get { return ResourceManager.GetString("FavoritesUpdatedTaskDlg_Content", resourceCulture); }
		}
	}
}
