using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A grid window's edges and show style, stored as a Window is.
	/// </summary>
	[ComVisible(true)]
	public class Grid : Window
	{
	}
}
