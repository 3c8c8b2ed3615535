using Microsoft.Win32;
using System.Diagnostics;

using Sage.Diagnostics;
using Sage.PInvoke;

namespace Sage.EstUserAccountControl.Shell
{
	/// <summary>
	/// Windows Explorer
	/// </summary>
	public static class Explorer
	{
		/// <summary>
		/// Vector Explorer To Path.
		/// </summary>
		/// <param name="fullPath">Full Path.</param>
		public static void VectorExplorerToPath(string fullPath)
		{
			// Explorer receives the path as a raw argument. The path is wrapped in quotes so a
			// path containing spaces stays one argument.
			ProcessStartInfo si = new ProcessStartInfo();
			si.FileName = "explorer.exe";
			si.Arguments = "\"" + fullPath + "\"";
			Process.Start(si);
		}

        /// <summary>
        /// Checks for but does not create a program/app association for a file extension.
        /// </summary>
        /// <param name="extension">File extension, eg ".est".</param>
        /// <returns>True if the file associate exists or false if it does not.</returns>
		public static bool IsExtensionAssociated(string extension)
		{
			ArgumentValidator.ValidateNonEmptyString(extension, "extension", "Explorer");
			// An extension counts as associated if its key exists under HKEY_CLASSES_ROOT. The
			// contents of the key are not checked.
			return !(Registry.ClassesRoot.OpenSubKey(extension, false) == null);
		}

		/// <summary>
		/// Try check for but does not create a program/app association for a file extension.
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		/// <returns>Returns true if the file associate exists or false if it does not or there was an exception.</returns>
		public static bool TryIsExtensionAssociated(string extension)
		{
			// Any failure, including an empty extension or denied registry access, is reported as
			// "not associated".
			try
			{
				return IsExtensionAssociated(extension);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Create an registry entry that associates a program/app with a file extension.
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		/// <param name="progId">Application to associate with the file extension with the progid.</param>
		/// <param name="application">Application path/name.</param>
		/// <param name="description">Description.</param>
		/// <param name="icon">Icon location</param>
		public static void CreateFileAssociation(string extension, string progId, string application, string description, string icon)
		{
			ArgumentValidator.ValidateNonEmptyString(extension, "extension", "Explorer");
			ArgumentValidator.ValidateNonEmptyString(progId, "progId", "Explorer");
			ArgumentValidator.ValidateNonEmptyString(application, "application", "Explorer");
				
			// Writing to HKEY_CLASSES_ROOT can need elevated rights. Without them, CreateSubKey
			// throws here.
			RegistryKey appRoot = Registry.ClassesRoot.CreateSubKey(extension);
			// The extension's default value points at the progId key. Explorer follows it to find
			// the icon and open command.
			appRoot.SetValue("", progId);
			//Write out the helper data:
			if (string.IsNullOrEmpty(progId) == false)
			{
                using (RegistryKey estProgID = Registry.ClassesRoot.CreateSubKey(progId))
                {
                    //Only set if non null:
                    if (string.IsNullOrEmpty(description) == false)
                    {
                        estProgID.SetValue("", description);
                    }

                    if (string.IsNullOrEmpty(icon) == false)
                    {
                        // Short 8.3 paths avoid spaces in the stored icon location.
                        estProgID.CreateSubKey("DefaultIcon").SetValue("", Kernel32.GetShortPathName(icon));
                    }
                    if (string.IsNullOrEmpty(application) == false)
                    {
                        // The short path keeps the command free of spaces without quoting. /dde
                        // makes the program wait for the ddeexec open request below.
                        estProgID.CreateSubKey(@"shell\open\command").SetValue("", Kernel32.GetShortPathName(application) + " /dde");
                        // Explorer sends this command over DDE, with %1 replaced by the file being
                        // opened.
                        estProgID.CreateSubKey(@"shell\open\ddeexec").SetValue("", "[open(\"%1\")]");
                    }
                }
			}
		}

		/// <summary>
		/// Try create an registry entry that associates a program/app with a file extension.
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		/// <param name="progId">Application to associate with the file extension with the progid.</param>
		/// <param name="application">Application path/name.</param>
		/// <param name="description">Description.</param>
		/// <param name="icon">Icon location</param>
		public static void TryCreateFileAssociation(string extension, string progId, string application, string description, string icon)
		{
			// Failures are ignored, so the caller cannot tell whether the association was written.
			try
			{
				CreateFileAssociation(extension, progId, application, description, icon);
			}
			catch
			{
				//Do nothing on failure, file may not be writable
			}
		}

		/// <summary>
		/// Remove the registry extension file association key.
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		public static void RemoveExtensionFileAssociation(string extension)
		{
			ArgumentValidator.ValidateNonEmptyString(extension, "extension", "Explorer");
			
			RegistryKey classRoot = Registry.ClassesRoot;
			// DeleteSubKeyTree throws on a missing key, so the key's existence is checked first.
			if (classRoot.OpenSubKey(extension) != null)
			{
				classRoot.DeleteSubKeyTree(extension);
			}
		}

		/// <summary>
		/// Remove the Explorer File extension registry for a given "extension", 
		/// to support Explorer Refresh and Delete unknown file type.
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		public static void RemoveExplorerFileExtension(string extension)
		{
			ArgumentValidator.ValidateNonEmptyString(extension, "extension", "Explorer");
			
            // This is the per-user Explorer record for the extension. It is removed so Explorer
            // stops showing the old file type.
            string extensionPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + extension;
            // Check that the subkey exists
            if (Registry.CurrentUser.OpenSubKey(extensionPath) != null)
            {
                // Remove the extension key and all its sub keys.
                Registry.CurrentUser.DeleteSubKeyTree(extensionPath);
            }
		}

		/// <summary>
		/// Remove the Explorer History File extension registry for a given "extension", 
		/// to support Explorer Refresh and Remove the file from the recent file menu.
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		public static void RemoveRecentDocsFileAssociation(string extension)
		{
			ArgumentValidator.ValidateNonEmptyString(extension, "extension", "Explorer");
			
			// Recent-document entries for the extension are under HKEY_CURRENT_USER, so only the
			// current user's list is cleared.
			string extensionPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\RecentDocs\" + extension;
			//Check that the subkey exists
			if (Registry.CurrentUser.OpenSubKey(extensionPath) != null)
			{
				//Remove the extension key and 1 level of keys only (no sub keys).
				Registry.CurrentUser.DeleteSubKey(extensionPath, false);
			}
		}

		/// <summary>
		/// Remove the File association for a file type
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		public static void RemoveFileAssociation(string extension)
		{
			// These run in order and stop at the first exception. Use TryRemoveFileAssociation to
			// attempt all three regardless.
			RemoveExtensionFileAssociation(extension);
			RemoveExplorerFileExtension(extension);
			RemoveRecentDocsFileAssociation(extension);
		}

		/// <summary>
		/// Try remove the File association for a file type
		/// </summary>
		/// <param name="extension">File extension, eg ".est".</param>
		public static void TryRemoveFileAssociation(string extension)
		{
			//Remove as much, and ignore security failures
			try
			{
				// Each removal has its own try, so a failure in one still lets the others run.
				RemoveExtensionFileAssociation(extension);
			}
			catch{}
			try
			{
				RemoveExplorerFileExtension(extension);
			}
			catch{}
			try
			{
				RemoveRecentDocsFileAssociation(extension);
			}
			catch{}
		}
	}
}
