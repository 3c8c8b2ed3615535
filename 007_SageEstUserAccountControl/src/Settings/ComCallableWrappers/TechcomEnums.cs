/*
 * Declares three COM-visible enumerations. The first holds bit flags for text attributes to
 * ignore, the second holds window show states whose values match the Win32 ShowWindow commands,
 * and the third, in a second namespace, lists web link choices.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// TextIgnoreFlag
	//-------------------------------------------------------------------------
	[ComVisible(true)]
	public enum TextIgnoreFlag
	{
		/// <summary>
		/// The values are powers of two, so they combine with bitwise OR. For example, Fore | Font
		/// is 5, and None means no bit is set.
		/// </summary>
		None	= 0x00,
		Fore	= 0x01,
		Back	= 0x02,
		Font	= 0x04
	}
	
	//-------------------------------------------------------------------------
	// WindowShowStyle
	//-------------------------------------------------------------------------
	[ComVisible(true)]
	public enum WindowShowStyle : uint
	{
		Hide				= 0,
		ShowNormal			= 1,
		/// <summary>
		/// Alias names share values, so Maximize, ShowMaximized and SW_MAXIMIZE are all 3, and
		/// casting 3 back cannot tell which one was meant.
		/// </summary>
		SW_NORMAL			= ShowNormal,
		ShowMinimized		= 2,
		ShowMaximized		= 3,
		Maximize			= 3,
		SW_MAXIMIZE			= Maximize,
		ShowNormalNoActivate	= 4,
		ShowWindow			= 5,
		Minimize			= 6,
		ShowMinNoActivate	= 7,
		ShowNoActivate		= 8,
		Restore				= 9,
		ShowDefault			= 10,
		ForceMinimized		= 11
	}
}

namespace Sage.EstUserAccountControl.Techcom.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// SolvinorURL
	//-------------------------------------------------------------------------
	[ComVisible(true)]
	public enum SolvinorURL
	{
		/// <summary>
		/// No values are given, so members number from 0 in order. Inserting a member would shift
		/// every later value that COM clients may have stored.
		/// </summary>
		SolvinorHome,
		HelpServices,
		KnowledgeBase,
		SolvinorUniversity,
		WebChat,
		TUGS,
		News
	}
}
