using Sage.PInvoke;

namespace Sage.EstUserAccountControl.FileDialogs.Internal
{
	/// <summary>
	/// The OPENFILENAME flag sets the estimating save dialogs pass to UACSaveFileDlg.SetFlags.
	/// </summary>
	internal enum EstimatingSaveFileDlgSetting : uint
	{
		SaveFile = (uint)(OPENFILENAMEFlags.OFN_HIDEREADONLY | OPENFILENAMEFlags.OFN_PATHMUSTEXIST | OPENFILENAMEFlags.OFN_OVERWRITEPROMPT)
	}
}
