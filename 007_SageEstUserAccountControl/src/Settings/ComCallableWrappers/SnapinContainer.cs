/*
 * Converts the snap-in holder's splitter positions between stored text and four integers, read by
 * position through the shared SettingsText split, parse and join.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// The snap-in holder's splitter positions, stored as "MainSplitter,RightSplitter,TopBottomSplitter,validxx1".
	/// </summary>
	[ComVisible(true)]
	public class SnapinContainer
	{
		public int MainSplitter;
		public int RightSplitter;
		public int TopBottomSplitter;
		public int validxx1;

		public static SnapinContainer Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			SnapinContainer container = new SnapinContainer();
			container.MainSplitter = SettingsText.Int( parts, 0 );
			container.RightSplitter = SettingsText.Int( parts, 1 );
			container.TopBottomSplitter = SettingsText.Int( parts, 2 );
			// The fourth part goes into validxx1 just like the others. An empty or null text gives
			// all four values as 0.
			container.validxx1 = SettingsText.Int( parts, 3 );
			return container;
		}

		public static string Convert( SnapinContainer container )
		{
			return SettingsText.Join( container.MainSplitter, container.RightSplitter, container.TopBottomSplitter, container.validxx1 );
		}
	}
}
