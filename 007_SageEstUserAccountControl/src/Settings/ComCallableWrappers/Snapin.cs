using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Where a snap-in sits, stored as "Anchored,AnchoredSlot,Available,DockLocation,Visible" with
	/// 1/0 for the flags.
	/// </summary>
	[ComVisible(true)]
	public class Snapin
	{
		public bool Anchored;
		public int AnchoredSlot;
		public bool Available;
		public int DockLocation;
		public bool Visible;

		/// <summary>
		/// A new all-zero snap-in on each read.
		/// </summary>
		public static Snapin Empty
		{
			get { return new Snapin(); }
		}

		public static Snapin Parse( string text )
		{
			string[] parts = SettingsText.Split( text );
			Snapin snapin = new Snapin();
			snapin.Anchored = SettingsText.Int( parts, 0 ) != 0;
			snapin.AnchoredSlot = SettingsText.Int( parts, 1 );
			snapin.Available = SettingsText.Int( parts, 2 ) != 0;
			snapin.DockLocation = SettingsText.Int( parts, 3 );
			snapin.Visible = SettingsText.Int( parts, 4 ) != 0;
			return snapin;
		}

		public static string Convert( Snapin snapin )
		{
			return SettingsText.Join( snapin.Anchored ? 1 : 0, snapin.AnchoredSlot, snapin.Available ? 1 : 0, snapin.DockLocation, snapin.Visible ? 1 : 0 );
		}
	}
}
