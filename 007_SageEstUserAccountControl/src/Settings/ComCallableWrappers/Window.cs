using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A window's edges and show style, stored as "Left,Top,Right,Bottom,Style" with the style's
	/// number; for example "100,50,900,650,3" is a maximized window.
	/// </summary>
	[ComVisible(true)]
	public class Window
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
		public WindowShowStyle Style;

		public static Window Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			Window window = new Window();
			window.Left = SettingsText.Int( parts, 0 );
			window.Top = SettingsText.Int( parts, 1 );
			window.Right = SettingsText.Int( parts, 2 );
			window.Bottom = SettingsText.Int( parts, 3 );
			window.Style = ( WindowShowStyle )SettingsText.Int( parts, 4 );
			return window;
		}

		public static string Convert( Window window )
		{
			return SettingsText.Join( window.Left, window.Top, window.Right, window.Bottom, ( uint )window.Style );
		}
	}
}
