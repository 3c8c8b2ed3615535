using System;
using System.Runtime.InteropServices;

namespace Sage.UI.Help
{
	/// <summary>
	/// Summary description for IWhatsThisHelpProvider.
	/// </summary>
	[
	Guid("51aada8d-5de0-43f9-8f12-ceb69ca70824"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	ComVisible(true)
	]
	public interface IWhatsThisHelpProvider
	{
		/// <summary>
		/// Display related the related HTMLHelp at the specified location
		/// </summary>
		/// <param name="xPos">X Coord</param>
		/// <param name="yPos">Y Coord</param>
		/// <param name="helpFile">Help file name</param>
		/// <param name="helpPage">Help page within file</param>
		void ShowWhatsThisHelp(int xPos, int yPos, string helpFile, string helpPage);
	}
}
