/*
 * Legacy WinHelp support. WinHelpProvider ties itself to a parent control and reads that control's
 * Tag as a 16-bit major ID. It hooks HelpRequested so that F1 on a control shows a context popup
 * centred on that control. Calls reach WinHelp either through Win32WinHelp or through
 * WinHelpWrapper, a thin wrapper over user32 WinHelp. HelpCommands only holds WinHelp command
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Sage.UI.Help
{
	#region Obsolete code *****************************

	/// <summary>
	/// Summary description for WinHelp.
	/// </summary>
	[ObsoleteAttribute("All Sage Solvinor WinHelp is being converted to HTMLHelp.  This class should no longer be in use.")]
	public class WinHelpProvider
	{
		public WinHelpProvider(Control parentControl, String helpFile)
		{
			m_parentControl = parentControl;
			SetPopupHelpHandler(parentControl);
			m_helpFile = helpFile;
			// Tag must be a string or null. The cast throws on other types, and Convert.ToUInt16
			// turns null into 0 but throws on non-numeric text or values above 65535.
			string strTag = (string)m_parentControl.Tag;
			m_majorID = Convert.ToUInt16(strTag);
		}
	
        // This will not by default set the parent control to respond to F1 key help requests.
		public WinHelpProvider(Control parentControl, String helpFile, bool provideHelpForParent)
		{
			m_parentControl = parentControl;
			// With false, the parent's own F1 requests are not hooked. Child controls must be
			// registered with SetPopupHelpHandler.
			if (provideHelpForParent)
			{
				SetPopupHelpHandler(parentControl);
			}
			m_helpFile = helpFile;
			string strTag = (string)m_parentControl.Tag;
			m_majorID = Convert.ToUInt16(strTag);
		}

		public ushort MajorID
		{
			get{return m_majorID;}
			set{m_majorID = value;}
		}

		private string FullHelpFile
		{
			get
			{
				// The resolved path is built on first read and then cached. While the file name is
				// empty, the result stays empty.
				if (m_helpFileFullPath == string.Empty && m_helpFile != string.Empty)
				{
					m_helpFileFullPath = Sage.Configuration.PathRegistrar.ResolveUrl(@"tsPath://Help/" + m_helpFile);
				}
				return m_helpFileFullPath;
			}
		}
		
		public void SetPopupHelpHandler(Control ctl)
		{
			ctl.HelpRequested += new HelpEventHandler(helpForControl);
		}

		private void helpForControl(Object sender, HelpEventArgs hlpevent)
		{
			// Forms are skipped, but the event is still marked handled below.
			if (!((sender as Control) is Form))
			{
				Control control;
				Control parent;
				Point childCenter;
				Point parentRelativeCenter;

				control = (Control)sender;
				// Without a parent, the method returns before setting Handled, so the request is
				// not marked handled.
				parent = control.Parent;
				/* Make sure the control has a parent */
				if (parent == null)
				{
					return ;
				}
				// Left, Right, Top and Bottom are in parent coordinates. For example, 10, 50, 20
				// and 40 give a centre of (30,30), which PointToScreen then converts to screen
				// coordinates.
				childCenter = new Point((control.Left + control.Right) / 2, (control.Top + control.Bottom) / 2);
				parentRelativeCenter = parent.PointToScreen(childCenter); 

				SetPopupPos((ushort)parentRelativeCenter.X, (ushort)parentRelativeCenter.Y);

				/* Show the help */
				ShowPopupHelp(Convert.ToUInt16((string)control.Tag));
			}

			hlpevent.Handled = true;
		}

		public void ShowHelp()
		{
			// The suffix uses WinHelp's file>window syntax to open the topic in that named window.
			string strHelpFile = FullHelpFile + ">(w95sec)";
			Sage.UI.WindowsAPI.Win32WinHelp.ShowHelp(m_parentControl.Handle, strHelpFile, Sage.UI.WindowsAPI.Win32WinHelp.HELP_CONTEXT,
							m_majorID, (ushort)0);

		}

		public void ShowPopupHelp(ushort minorID)
		{
			Sage.UI.WindowsAPI.Win32WinHelp.ShowHelp(m_parentControl.Handle, FullHelpFile,
					Sage.UI.WindowsAPI.Win32WinHelp.HELP_CONTEXTPOPUP, m_majorID, minorID);
		}

	
		public void SetPopupPos(ushort x, ushort y)
		{
			uint coords;
			//   x and y must be relative to the screen coordinates
			coords = Sage.UI.WindowsAPI.Macros.MAKELONG(x, y);
			WinHelpWrapper.CallWinHelp(m_parentControl.Handle, FullHelpFile,
				Sage.UI.WindowsAPI.Win32WinHelp.HELP_SETPOPUP_POS, coords);
		}

		public void ShowKeywordHelp(String keyword)
		{
			Sage.UI.WindowsAPI.Win32WinHelp.ShowKeywordHelp(m_parentControl.Handle, FullHelpFile, keyword);		
		}

		private string m_helpFile;
		private string m_helpFileFullPath = string.Empty;
		private ushort m_majorID;
		private Control m_parentControl;
	}
	#endregion

	#region Supporting Code ***************************

	/// <summary>
	/// Summary description for HelpCommands.
	/// </summary>
	[ComVisible(false)]
	public class HelpCommands
	{
		public const uint HELP_CONTEXT = 0x0001;
		public const uint HELP_QUIT = 0x0002;
		public const uint HELP_INDEX = 0x0003;
		/// <summary>
		/// INDEX and CONTENTS share 3, and SETINDEX and SETCONTENTS share 5, so they act as
		/// aliases.
		/// </summary>
		public const uint HELP_CONTENTS = 0x0003;
		public const uint HELP_HELPONHELP = 0x0004;
		public const uint HELP_SETINDEX = 0x0005;
		public const uint HELP_SETCONTENTS = 0x0005;
		public const uint HELP_CONTEXTPOPUP = 0x0008;
		public const uint HELP_FORCEFILE = 0x0009;
		public const uint HELP_KEY = 0x0101;
		public const uint HELP_COMMAND = 0x0102;
		public const uint HELP_PARTIALKEY = 0x0105;
		public const uint HELP_MULTIKEY = 0x0201;
		public const uint HELP_SETWINPOS = 0x0203;
		public const uint HELP_FINDER = 0x000b;

		public HelpCommands()
		{
		}
	}

	/// <summary>
	/// Summary description for WinHelpWrapper.
	/// </summary>
	[ObsoleteAttribute("All Sage Solvinor WinHelp is being converted to HTMLHelp.  This class should no longer be in use.")]
	[ComVisible(false)]
	public class WinHelpWrapper
	{
		[DllImport("user32.dll")]
		private static extern bool WinHelp(IntPtr hWndMain, string lpszHelp, uint uCommand, uint dwData);

		public static bool CallWinHelp(IntPtr OwnerWindowHandle, string path, uint command, uint data)
		{
			// The arguments pass through unchanged, and WinHelp's success flag is returned as is.
			return WinHelp(OwnerWindowHandle,path,command,data);
		}

		public WinHelpWrapper() {}
	}

	#endregion
}
