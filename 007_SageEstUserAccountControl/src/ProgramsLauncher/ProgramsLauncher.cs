/*
 * Starts each estimating program for a COM caller and returns whether a process was started. Every
 * public launch method works out the program's full path, either in the installation folder or
 * from that program's settings, builds its command line, and hands both to Launch. Launch checks
 * that the file exists and, when notify is set, lets the user browse for a missing program. It
 * then starts the process directly rather than through the shell, and with notify set it reports a
 * failed start in a task dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sage.Configuration;
using Sage.EstUserAccountControl.FileDialogs.Internal;
using Sage.EstUserAccountControl.Internal;
using Sage.EstUserAccountControl.ProgramsLauncher.ComCallableWrappers;
using Sage.EstUserAccountControl.Settings;
using Sage.UserInteraction.TaskDialog;

namespace Sage.EstUserAccountControl.ProgramsLauncher
{
	/// <summary>
	/// Starts the estimating programs: those with settings from the path their settings give, the
	/// others from the installation folder. When notify is set, a missing program offers to browse
	/// for it and a failed start is reported.
	/// </summary>
	[ComVisible(true)]
	[ProgId("Sage.EstimatingProgramsLauncher")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5E7C2B1A-8F3D-4C61-9A0E-2D4B6F8A1C37")]
	public class ProgramsLauncher : IProgramsLauncher
	{
		#region IProgramsLauncher

		public bool LaunchFileTools(IntPtr hwnd, string workingDirectory, bool notify)
		{
			// Only this launch takes a working directory from the caller; the others start in the
			// program's own folder.
			return Launch(hwnd, InstallationItem(Strings.FileToolsEXE), null, workingDirectory, Strings.FileToolsName, notify);
		}

		public bool LaunchSSV(IntPtr hwnd, bool notify)
		{
			return Launch(hwnd, InstallationItem(Strings.SSVEXE), null, null, Strings.SSVName, notify);
		}

		public bool LaunchEstimatingTools(IntPtr hwnd, EstimatingToolsAction action, LaunchDataOptions ldoptions, bool notify)
		{
			string arguments = Arguments(ldoptions);
			// The action's enum name becomes a leading switch. With a file the result is /Action
			// "path"; with no file, Trim removes the space that the empty argument leaves, giving
			// just /Action.
			if (action != EstimatingToolsAction.None)
				arguments = ("/" + action + " " + arguments).Trim();
			return Launch(hwnd, SettingsExe(EstimatingDataRegistryKey.Utilities), arguments, null, Strings.EstimatingToolsName, notify);
		}

		public bool LaunchMetricon(IntPtr hwnd, bool notify)
		{
			return Launch(hwnd, SettingsExe(EstimatingDataRegistryKey.MetriconDataPath), null, null, Strings.MetriconName, notify);
		}

		public bool LaunchReportManager(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify)
		{
			return Launch(hwnd, SettingsExe(EstimatingDataRegistryKey.ReportManager), Arguments(ldoptions), null, Strings.ReportManagerName, notify);
		}

		public bool LaunchEstimating(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify)
		{
			return Launch(hwnd, SettingsExe(EstimatingDataRegistryKey.PeWin), Arguments(ldoptions), null, Strings.EstimatingStdName, notify);
		}

		public bool LaunchBuyout(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify)
		{
			return Launch(hwnd, SettingsExe(EstimatingDataRegistryKey.BoWin), Arguments(ldoptions), null, Strings.BuyoutName, notify);
		}

		public bool LaunchDatabaseEditor(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify)
		{
			return Launch(hwnd, SettingsExe(EstimatingDataRegistryKey.KeyDbe), Arguments(ldoptions), null, Strings.DatabaseEditorName, notify);
		}

		public bool LaunchDigitizer(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify)
		{
			return Launch(hwnd, SettingsExe(EstimatingDataRegistryKey.Pdwin), Arguments(ldoptions), null, Strings.DigitizerName, notify);
		}

		public bool LaunchAddressBook(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify)
		{
			return Launch(hwnd, InstallationItem(Strings.AddressBookEXE), Arguments(ldoptions), null, Strings.AddressBookName, notify);
		}

		public bool LaunchPEP(IntPtr hwnd, bool notify)
		{
			return Launch(hwnd, InstallationItem(Strings.PEPEXE), null, null, Strings.PEPName, notify);
		}

		public bool LaunchOstIntegrator(IntPtr hwnd, bool notify)
		{
			return Launch(hwnd, InstallationItem(Strings.OstIntegratorEXE), null, null, Strings.OstIntegratorName, notify);
		}

		#endregion

		#region Private Methods

		private static string InstallationItem(string exeName)
		{
			return Paths.Estimating.InstallationFolderItem(exeName);
		}

		private static string SettingsExe(EstimatingDataRegistryKey key)
		{
			// Looks up the program's settings by key and takes its full executable path. For a key
			// that no settings class covers, this comes from plain legacy settings for that key.
			return EstimatingSettings.Settings.GetSettingsByKey(key).GetFullPathExe();
		}

		/// <summary>The file or folder to open, quoted; nothing when none is given.</summary>
		private static string Arguments(LaunchDataOptions ldoptions)
		{
			// Quotes the path so that spaces in it stay one argument; for example C:\Jobs\My Job
			// becomes "C:\Jobs\My Job".
			return string.IsNullOrEmpty(ldoptions.FullPathFileOrFolder) ? string.Empty : "\"" + ldoptions.FullPathFileOrFolder + "\"";
		}

		private static bool Launch(IntPtr hwnd, string fullPathExe, string arguments, string workingDirectory, string programName, bool notify)
		{
			// A zero handle means no owner, so the dialogs then show without a parent window.
			IWin32Window owner = hwnd == IntPtr.Zero ? null : new ParentWindowWrapper(hwnd);
			if (!File.Exists(fullPathExe))
			{
				// Without notify, a missing program fails silently. With notify, the launch
				// carries on only when the browse ends on an existing file, and fullPathExe is
				// replaced by that choice.
				if (!notify || !BrowseForProgram(owner, programName, ref fullPathExe))
					return false;
			}
			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo(fullPathExe, arguments ?? string.Empty);
				// The executable is started directly, without the shell, so fullPathExe has to
				// name a runnable program file.
				startInfo.UseShellExecute = false;
				// Falls back to the executable's own folder when no working directory is given.
				startInfo.WorkingDirectory = string.IsNullOrEmpty(workingDirectory) ? Path.GetDirectoryName(fullPathExe) : workingDirectory;
				// A null result from Process.Start counts as a failure; exceptions thrown while
				// starting land in the catch below.
				return Process.Start(startInfo) != null;
			}
			catch (Exception ex)
			{
				// The error dialog shows the exception message as its content. Without notify, the
				// failure is only returned.
				if (notify)
				{
					TaskDialogSetup setup = new TaskDialogSetup(owner);
					setup.WindowTitleText = programName;
					setup.MainInstructionText = string.Format(Strings.FailedToLaunch, programName);
					setup.ContentText = ex.Message;
					setup.MainIcon = TaskDialogIcon.Error;
					setup.CommonButtons = TaskDialogCommonButtons.Close;
					TaskDialogIndirect.Show(setup);
				}
				return false;
			}
		}

		/// <summary>Tells that the program is missing and, on Yes, lets the user find it.</summary>
		private static bool BrowseForProgram(IWin32Window owner, string programName, ref string fullPathExe)
		{
			TaskDialogSetup setup = new TaskDialogSetup(owner);
			setup.WindowTitleText = Strings.ProgramNotFoundDlgTitle;
			setup.MainInstructionText = string.Format(Strings.FileNotFoundException, programName, fullPathExe);
			setup.ContentText = string.Format(Strings.FileNotFoundBrowse, programName);
			setup.MainIcon = TaskDialogIcon.Warning;
			setup.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
			// Any answer other than Yes, including closing the dialog, ends without browsing.
			if (TaskDialogIndirect.Show(setup) != TaskDialogResult.Yes)
				return false;

			// The browse dialog opens in the folder where the program was expected, with the
			// expected file name preselected.
			string initialFolder = Path.GetDirectoryName(fullPathExe);
			string selectedProgram = Path.GetFileName(fullPathExe);
			if (!EstimatingOpenFileDlgMgr.ShowOpenProgramsDlg(programName, ref initialFolder, ref selectedProgram, owner))
				return false;
			fullPathExe = selectedProgram;
			// The chosen program is used only when that file exists.
			return File.Exists(fullPathExe);
		}

		#endregion

	}
}
