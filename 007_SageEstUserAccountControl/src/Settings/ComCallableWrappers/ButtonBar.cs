using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// The database editor's button bar, stored as "GroupID,IsTree,Width,CurrentWindow" with 1/0
	/// for IsTree; the window name comes last and may hold commas.
	/// </summary>
	[ComVisible(true)]
	public class ButtonBar
	{
		public string CurrentWindow;
		public int GroupID;
		public bool IsTree;
		public int Width;

		public static ButtonBar Parse( string text )
		{
			string[] parts = ( text ?? string.Empty ).Split( new[] { ',' }, 4 );
			ButtonBar bar = new ButtonBar();
			bar.GroupID = SettingsText.Int( parts, 0 );
			bar.IsTree = SettingsText.Int( parts, 1 ) != 0;
			bar.Width = SettingsText.Int( parts, 2 );
			bar.CurrentWindow = parts.Length > 3 ? parts[3] : string.Empty;
			return bar;
		}

		public static string Convert( ButtonBar bar )
		{
			return SettingsText.Join( bar.GroupID, bar.IsTree ? 1 : 0, bar.Width, bar.CurrentWindow );
		}
	}
}
