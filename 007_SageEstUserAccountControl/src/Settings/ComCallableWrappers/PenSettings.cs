/*
 * Converts a pen between its stored text and a style, width and colour. The last three numbers are
 * read straight into the embedded ColorSettings.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A pen, stored as "Style,Width,R,G,B".
	/// </summary>
	[ComVisible(true)]
	public class PenSettings
	{
		public int Style;
		public int Width;
		/// <summary>
		/// Starts as a new ColorSettings, so Parse can set its channels directly and a new pen has
		/// the colour 0,0,0.
		/// </summary>
		public ColorSettings Color = new ColorSettings();

		public static PenSettings Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			PenSettings pen = new PenSettings();
			pen.Style = SettingsText.Int( parts, 0 );
			pen.Width = SettingsText.Int( parts, 1 );
			pen.Color.Red = SettingsText.Int( parts, 2 );
			pen.Color.Green = SettingsText.Int( parts, 3 );
			pen.Color.Blue = SettingsText.Int( parts, 4 );
			return pen;
		}

		public static string Convert( PenSettings pen )
		{
			return SettingsText.Join( pen.Style, pen.Width, pen.Color.Red, pen.Color.Green, pen.Color.Blue );
		}
	}
}
