/*
 * Converts a font between its stored text and LOGFONT-style fields. Parse reads the thirteen
 * numbers by position and takes everything after them as the face name. Convert writes the fields
 * back in the same order, with the face name last. Parsing and joining go through the shared
 * SettingsText rules, so the numbers are read and written with the invariant culture.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A font as the LOGFONT fields, stored as the thirteen numbers followed by the face name; for
	/// example "-13,0,0,0,700,255,0,0,0,3,2,1,34,Arial" is bold italic Arial.
	/// </summary>
	[ComVisible(true)]
	public class FontSettings
	{
		public int lfHeight;
		public int lfWidth;
		public int lfEscapement;
		public int lfOrientation;
		public int lfWeight;
		public byte lfItalic;
		public byte lfUnderline;
		public byte lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;
		public string lfFaceName = string.Empty;

		public static FontSettings Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			FontSettings font = new FontSettings();
			// Missing trailing numbers read as 0. For example, the text "-13" sets only the
			// height; every other number becomes 0 and the face name is empty.
			font.lfHeight = SettingsText.Int( parts, 0 );
			font.lfWidth = SettingsText.Int( parts, 1 );
			font.lfEscapement = SettingsText.Int( parts, 2 );
			font.lfOrientation = SettingsText.Int( parts, 3 );
			font.lfWeight = SettingsText.Int( parts, 4 );
			font.lfItalic = ( byte )SettingsText.Int( parts, 5 );
			font.lfUnderline = ( byte )SettingsText.Int( parts, 6 );
			font.lfStrikeOut = ( byte )SettingsText.Int( parts, 7 );
			font.lfCharSet = ( byte )SettingsText.Int( parts, 8 );
			font.lfOutPrecision = ( byte )SettingsText.Int( parts, 9 );
			font.lfClipPrecision = ( byte )SettingsText.Int( parts, 10 );
			font.lfQuality = ( byte )SettingsText.Int( parts, 11 );
			font.lfPitchAndFamily = ( byte )SettingsText.Int( parts, 12 );
			// The face name is the rest, commas and all.
			font.lfFaceName = parts.Length > 13 ? string.Join( ",", parts, 13, parts.Length - 13 ) : string.Empty;
			return font;
		}

		public static string Convert( FontSettings font )
		{
			// The byte fields are written as plain numbers and the face name is written last,
			// unchanged, so a name containing commas reads back whole through Parse.
			return SettingsText.Join( font.lfHeight, font.lfWidth, font.lfEscapement, font.lfOrientation, font.lfWeight,
				font.lfItalic, font.lfUnderline, font.lfStrikeOut, font.lfCharSet, font.lfOutPrecision,
				font.lfClipPrecision, font.lfQuality, font.lfPitchAndFamily, font.lfFaceName );
		}
	}
}
