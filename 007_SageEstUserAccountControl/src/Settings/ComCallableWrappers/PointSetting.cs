/*
 * Converts a point between its stored "X,Y" text and two integers. Missing or non-numeric parts
 * read as 0, so "5" gives X 5 and Y 0.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A point, stored as "X,Y".
	/// </summary>
	[ComVisible(true)]
	public class PointSetting
	{
		public int X;
		public int Y;

		public static PointSetting Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			PointSetting point = new PointSetting();
			point.X = SettingsText.Int( parts, 0 );
			point.Y = SettingsText.Int( parts, 1 );
			return point;
		}

		public static string Convert( PointSetting point )
		{
			return SettingsText.Join( point.X, point.Y );
		}
	}
}
