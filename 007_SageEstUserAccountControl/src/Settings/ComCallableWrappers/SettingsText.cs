using System.Globalization;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Reads and writes the comma-separated text the setting value classes are stored as. A
	/// missing or unreadable part reads as 0, so an unset setting parses to zeros.
	/// </summary>
	internal static class SettingsText
	{
		internal static string[] Split( string text )
		{
			return ( text ?? string.Empty ).Split( ',' );
		}

		internal static int Int( string[] parts, int index )
		{
			int value;
			return ( index < parts.Length && int.TryParse( parts[index].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value ) ) ? value : 0;
		}

		internal static string Join( params object[] values )
		{
			return string.Join( ",", System.Array.ConvertAll( values, v => System.Convert.ToString( v, CultureInfo.InvariantCulture ) ) );
		}
	}
}
