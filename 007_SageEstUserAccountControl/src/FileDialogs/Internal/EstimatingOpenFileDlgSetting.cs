/*
 * Names the OPENFILENAME flag sets used by the estimating open dialogs. Each value is the OR of
 * several flags. Several members share one value, so as enum values they compare equal.
 */
using Sage.PInvoke;

namespace Sage.EstUserAccountControl.FileDialogs.Internal
{
	/// <summary>
	/// The OPENFILENAME flag sets the estimating open dialogs pass to UACOpenFileDlg.SetFlags.
	/// </summary>
	internal enum EstimatingOpenFileDlgSetting : uint
	{
		OpenFile = (uint)(OPENFILENAMEFlags.OFN_HIDEREADONLY | OPENFILENAMEFlags.OFN_PATHMUSTEXIST | OPENFILENAMEFlags.OFN_FILEMUSTEXIST),
		/// <summary>
		/// Same checks as OpenFile, plus OFN_NOCHANGEDIR.
		/// </summary>
		OpenLocalFile = OpenFile | (uint)OPENFILENAMEFlags.OFN_NOCHANGEDIR,
		OpenMIMFile = OpenFile,
		/// <summary>
		/// Drops the file-must-exist flag, so a path to a file not yet created passes.
		/// </summary>
		EnableCheckPaths = (uint)(OPENFILENAMEFlags.OFN_HIDEREADONLY | OPENFILENAMEFlags.OFN_PATHMUSTEXIST),
		EnableCheckFileExists = (uint)(OPENFILENAMEFlags.OFN_HIDEREADONLY | OPENFILENAMEFlags.OFN_FILEMUSTEXIST),
		EnableCheckFileMustExist = OpenFile,
		IncludeItemsFromSubfoldersCheckbox = OpenFile,
		EnableIncludeItemsFromSubfoldersCheckbox = OpenFile,
		/// <summary>
		/// OpenFile with multiple selection allowed.
		/// </summary>
		DeleteEstimatesSetting = OpenFile | (uint)OPENFILENAMEFlags.OFN_ALLOWMULTISELECT
	}
}
