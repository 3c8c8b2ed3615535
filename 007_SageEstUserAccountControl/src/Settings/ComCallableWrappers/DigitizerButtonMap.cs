using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A digitizer layout's button mapping: the map text, whether it overrides the Wintab
	/// settings, the device type and the number of buttons.
	/// </summary>
	[ComVisible(true)]
	public class DigitizerButtonMap
	{
		public string Map;
		public bool OverrideWintabSettings;
		public int DeviceType;
		public int NumButtons;

		/// <summary>
		/// A new empty map on each read.
		/// </summary>
		public static DigitizerButtonMap Empty
		{
			get { return new DigitizerButtonMap { Map = string.Empty }; }
		}
	}
}
