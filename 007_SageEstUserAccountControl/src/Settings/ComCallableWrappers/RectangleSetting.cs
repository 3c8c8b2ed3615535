using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A rectangle's edges, stored as "Left,Top,Right,Bottom".
	/// </summary>
	[ComVisible(true)]
	public class RectangleSetting
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		/// <summary>
		/// A new all-zero rectangle on each read, so changing it never changes another caller's.
		/// </summary>
		public static RectangleSetting Empty
		{
			get { return new RectangleSetting(); }
		}

		public static RectangleSetting Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			RectangleSetting rectangle = new RectangleSetting();
			rectangle.Left = SettingsText.Int( parts, 0 );
			rectangle.Top = SettingsText.Int( parts, 1 );
			rectangle.Right = SettingsText.Int( parts, 2 );
			rectangle.Bottom = SettingsText.Int( parts, 3 );
			return rectangle;
		}

		public static string Convert( RectangleSetting rectangle )
		{
			return SettingsText.Join( rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom );
		}
	}
}
