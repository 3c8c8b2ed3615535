/*
 * Declares two event delegate types in the standard sender-plus-arguments shape, one per
 * event-args class.
 */
using System.Windows.Forms;



namespace Sage.EstUserAccountControl.Setup
{
	#region DatabaseScannedEventHandler
	public delegate void DatabaseScannedEventHandler(object sender, DatabaseScannedEventArgs e);
	#endregion
	

	#region DatabaseMovedEventHandler
	public delegate void DatabaseMovedEventHandler(object sender, DatabaseMovedEventArgs e);
	#endregion
}
