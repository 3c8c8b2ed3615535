/*
 * Converts a colour between its stored comma-separated text and three integer channels, using the
 * shared SettingsText rules for splitting, parsing and joining.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A colour, stored as "R,G,B"; for example "0,0,128" is navy.
	/// </summary>
	[ComVisible(true)]
	public class ColorSettings
	{
		public int Red;
		public int Green;
		public int Blue;

		public static ColorSettings Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			ColorSettings color = new ColorSettings();
			// A missing or non-numeric channel reads as 0; for example "255,x" gives 255,0,0.
			color.Red = SettingsText.Int( parts, 0 );
			color.Green = SettingsText.Int( parts, 1 );
			color.Blue = SettingsText.Int( parts, 2 );
			return color;
		}

		public static string Convert( ColorSettings color )
		{
			return SettingsText.Join( color.Red, color.Green, color.Blue );
		}
	}
}
