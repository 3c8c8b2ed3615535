/*
 * Turns a window's show command and normal rectangle into comma-separated settings text and back.
 * Parse fills any missing or unreadable part with 0, so empty text gives an all-zero placement.
 */
using System.Runtime.InteropServices;
using Sage.PInvoke;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// The parts of a Win32 WINDOWPLACEMENT that are kept: the show command and the normal
	/// position, stored as "showCmd,left,top,right,bottom".
	/// </summary>
	[ComVisible(true)]
	public class WindowPlacementSetting
	{
		public uint showCmd;
		public Rect rcNormalPosition;

		public static WindowPlacementSetting Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			WindowPlacementSetting placement = new WindowPlacementSetting();
			placement.showCmd = ( uint )SettingsText.Int( parts, 0 );
			placement.rcNormalPosition.left = SettingsText.Int( parts, 1 );
			placement.rcNormalPosition.top = SettingsText.Int( parts, 2 );
			placement.rcNormalPosition.right = SettingsText.Int( parts, 3 );
			placement.rcNormalPosition.bottom = SettingsText.Int( parts, 4 );
			return placement;
		}

		public static string Convert( WindowPlacementSetting placement )
		{
			Rect rc = placement.rcNormalPosition;
			// The fields are written in the order Parse reads them, using the invariant culture,
			// so the text reads back the same: show command 1 with edges 10, 20, 300, 400 gives
			// "1,10,20,300,400".
			return SettingsText.Join( placement.showCmd, rc.left, rc.top, rc.right, rc.bottom );
		}
	}
}
