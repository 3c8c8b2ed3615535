/*
 * Thin static wrapper over the HtmlHelp entry point in hhctrl.ocx. Three private overloads differ
 * only in how the data argument is marshalled: a query object, a long by reference, or a raw
 * pointer. Initialize stores the cookie HtmlHelp returns in a static field, and Uninitialize hands
 * it back, so Initialize must run first.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.UI.Help
{
	/// <summary>
	/// Summary description for HtmlHelpWrapper.
	/// </summary>
	[ComVisible(false)]
	public class HtmlHelpWrapper
	{
		/// <summary>
		/// The private constructor blocks instances, so the type is used only through its static
		/// methods.
		/// </summary>
		private HtmlHelpWrapper()
		{
		}

		#region HtmlHelp Wrappers
		[DllImport("hhctrl.ocx", CharSet=CharSet.Auto)]
		private static extern int HtmlHelp(IntPtr hwndCaller, [MarshalAs(UnmanagedType.LPTStr)]string pszFile, int uCommand, HH_FTS_QUERY dwData);
		[DllImport("hhctrl.ocx", CharSet=CharSet.Auto)]
		private static extern int HtmlHelp(IntPtr hwndCaller, [MarshalAs(UnmanagedType.LPTStr)]string pszFile, int uCommand, ref long dwData);
		[DllImport("hhctrl.ocx", CharSet=CharSet.Auto)]
		private static extern int HtmlHelp(IntPtr hwndCaller, [MarshalAs(UnmanagedType.LPTStr)]string pszFile, int uCommand, IntPtr dwData);

		//Close all open html help windows
		public static void CloseAllOpenHtmlHelpFiles(IntPtr owningWindowHandle)
		{
			// A bare null can't convert to IntPtr or to a ref long, so this call binds to the
			// HH_FTS_QUERY overload and passes a null data pointer.
			HtmlHelp(owningWindowHandle, null, HH_CLOSE_ALL, null);
		}
		
		public static void Initialize()
		{
			// HtmlHelp writes the cookie through the reference into the static field that
			// Uninitialize later reads.
			HtmlHelp(IntPtr.Zero, null, HH_INITIALIZE, ref Cookie);
		}

		public static void Uninitialize()
		{
			HtmlHelp(IntPtr.Zero, null, HH_UNINITIALIZE, new IntPtr(Cookie));
		}
		#endregion

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		private class HH_FTS_QUERY
		{
			internal int cbStruct;
			internal bool fUniCodeStrings;
			[MarshalAs(UnmanagedType.LPStr)]
			internal string pszSearchQuery;
			internal int iProximity;
			internal bool fStemmedSearch;
			internal bool fTitleOnly;
			internal bool fExecute;
			[MarshalAs(UnmanagedType.LPStr)]
			internal string pszWindow;
		}
		
		//Constants
		private const int HH_CLOSE_ALL = 18;
		private const int HH_INITIALIZE = 28;
		private const int HH_UNINITIALIZE = 29;

		// Cookie used by HTML Help. Note that each .NET AppDomain requires its own cookie.
		private static long Cookie = 0;
	}
}
