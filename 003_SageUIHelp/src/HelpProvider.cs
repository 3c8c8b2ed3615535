using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Win32=Sage.UI.WindowsAPI;
using System.Runtime.InteropServices;
using Sage.Configuration;

namespace Sage.UI.Help
{
	///<summary>Provides HtmlHelp handling for forms and controls.</summary>
	[
	Guid("e1dfb642-858e-4781-8554-52960dd13b20"),
	ClassInterface( ClassInterfaceType.None ),
	ProgId("Sage.UI.Help.HelpProvider"),
	ToolboxBitmap(typeof(HelpProvider),"Res.Help.ico"),
	ProvideProperty("HelpFile", typeof(Control)),
	ProvideProperty("HelpPage", typeof(Control))
	]
	public class HelpProvider : Component, IExtenderProvider, IWhatsThisHelpProvider
	{
		/// <summary>
		/// Set only by FormHelpFile. Control "what's this" help that has no file of its own uses
		/// this name.
		/// </summary>
		private String _formHelpFile;
		private String _formContextHelpFile;
		private String _formHelpTopicPage;
		private Form _parent;
		private Hashtable _helpFiles = new Hashtable();
		private Hashtable _whatsThisHelpTopicPages = new Hashtable();
		private PopupHelpWindow _popup;
		private System.ComponentModel.Container components;
		[DllImport("hhctrl.ocx", SetLastError=true)] 
		private static extern IntPtr HtmlHelp(IntPtr hWndCaller, String helpFile, uint command, int data); 

		/// <summary>
		/// Command values passed to the hhctrl.ocx HtmlHelp call below.
		/// </summary>
		private const uint HTML_TOPIC_HELP = 0;
		private const uint HTML_TABLE_OF_CONTENTS = 1;

		//===========================================================================
        // constructor
        public HelpProvider(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public HelpProvider() {
			InitializeComponent();
		}

		private void InitializeComponent () {
			components = new System.ComponentModel.Container();
		}

		//===========================================================================
		// implements IExtenderProvider

		public bool CanExtend(Object extendee)
		{
			bool result = false;

			// Forms are not extended. Form-level help comes from FormHelpFile, FormHelpTopicPage
			// and Parent.
			if ( extendee is Control && !(extendee is Form) ) 
			{
				result = true;
			}

			return result;
		}

		//===========================================================================
		// public properties

		/// <summary>
		/// HTML Help file name
		/// </summary>
		[Category("Help"), 
		Description("The name of the form's associated help file.")] 
		public String FormHelpFile
		{
			get { return _formHelpFile; }
			set 
			{
				// Null clears both names, so later control popups without their own file get no
				// file either.
				if (value == null)
				{
					_formHelpFile = null;
					_formContextHelpFile = null;		
				}
				else
				{
					_formHelpFile = PathRegistrar.ResolveUrl(value);

					// The sibling context file name, e.g. "C:\Help\Orders.chm" gives
					// "C:\Help\OrdersContext.chm". It is used only if it exists on disk; otherwise
					// context help uses the main file.
					String fileName = String.Format("{0}\\{1}Context{2}", Path.GetDirectoryName(_formHelpFile),
							Path.GetFileNameWithoutExtension(_formHelpFile),
							Path.GetExtension(_formHelpFile));

					if (File.Exists(fileName))
					{
						_formContextHelpFile = fileName;
					}
					else
					{
						_formContextHelpFile = _formHelpFile;
					}
				}
			}
		}

		/// <summary>
		/// Name of HTMLHelp Topic Page
		/// </summary>
		[Category("Help"), 
		Description("The name of the help topic page for the form.")] 
		public String FormHelpTopicPage
		{
			get { return _formHelpTopicPage; }
			set { _formHelpTopicPage = value; }
		}

		[Browsable(false)]
		public Form Parent
		{
			get { return _parent; }
			set 
			{ 
				// Uninstall the existing help event handler
				if (_parent != null)  
				{
					// The handler is removed from the old form before it is added to the new one.
					// Assigning the same form again therefore still leaves exactly one handler.
					_parent.HelpRequested -= new HelpEventHandler(OnHelpRequested);
				}

				// Set the new parent and install the help event handler
				if (value != null)
				{
					value.HelpRequested += new HelpEventHandler(OnHelpRequested);
				}

				_parent = value;
			}
		}
		//===========================================================================
		// exteneded properties

		[ExtenderProvidedProperty, 
		Category("Help"), 
		Description("The name of this control's associated help file")] 
		public String GetHelpFile (Control extendee) 
		{
			return (String) _helpFiles[extendee];
		}

		[Category("Help"), 
		Description("The name of this control's associated help file")] 
		public void SetHelpFile (Control extendee, Object value) 
		{
			if (value == null)
			{
				_helpFiles.Remove(extendee);
			}
			else
			{
				// Any non-string value throws InvalidCastException here.
				_helpFiles[extendee] = (String) value;
			}
		}

		//===========================================================================
		//===========================================================================
		/// <summary>
		/// '?' (What's this) popup help topic string.
		/// </summary>
		[Category("Help"), 
		Description("The name 'What's this' help page for a control")]
		public String GetHelpPage(Control extendee) 
		{
			return (String) _whatsThisHelpTopicPages[extendee];
		}
		
		/// <summary>
		/// '?' (What's this) popup help topic string.
		/// </summary>
		[Category("Help"), 
		Description("The name 'What's this' help page for a control")]
		public void SetHelpPage(Control extendee, Object value) 
		{
			if (value == null)
			{
				_whatsThisHelpTopicPages.Remove(extendee);

				if (!DesignMode)
				{
					//If we're removing this, make sure we don't keep extraneous event handlers around
					extendee.HelpRequested -= new HelpEventHandler(OnHelpRequested);
				}
			}
			else
			{
				// If we're adding the event and it doesn't exist, we need to add the
				// event handler for the control so that we'll receive the event.
				bool bAddEventHandler = !_whatsThisHelpTopicPages.Contains(extendee);

				_whatsThisHelpTopicPages[extendee] = (String) value;

				if (!DesignMode && bAddEventHandler)
				{
					extendee.HelpRequested += new HelpEventHandler(OnHelpRequested);
				}
			}
		}

		public void ShowFormHelp()
		{
			ShowHelpPage(_parent, _formHelpFile, _formHelpTopicPage);
		}

		public  void ShowHelpPage(Control parent, String helpFile, String helpPage)
		{
			_ShowHelpAccordingToNavigator(helpFile, helpPage, HelpNavigator.Topic);
		}

		public void ShowHelpPageTOC(Control parent, String helpFile)
		{
			_ShowHelpAccordingToNavigator(helpFile, null, HelpNavigator.TableOfContents);
		}

		//Get full path to a help file
		//See if we were passed a good help file name.  If it was just the name of the file, then
		//use our internal formula to build a good help file name
		private string GetFullHelpFileName(string helpFile)
		{
			helpFile = PathRegistrar.ResolveUrl(helpFile);
			string helpFileDir = Path.GetDirectoryName(helpFile);
			if(string.IsNullOrEmpty(helpFileDir))
			{
				helpFileDir = PathRegistrar.ResolveUrl(@"tsPath://Help");
				helpFile = Path.Combine(helpFileDir,helpFile);
			}

			return helpFile;
		}

		private void _ShowHelpAccordingToNavigator(String helpFile, String helpPage, HelpNavigator helpNavCommand)
		{
			// Help windows already opened by this process are closed first, so only one topic
			// window is shown at a time.
			HtmlHelpWrapper.CloseAllOpenHtmlHelpFiles(IntPtr.Zero);

			helpFile = GetFullHelpFileName(helpFile);
			
			if(IsValidHelpFile(helpFile))
			{
				if (helpNavCommand == HelpNavigator.Topic)
				{
					// "file.chm::/page.htm" addresses one topic inside the compiled file, e.g.
					// "C:\Help\Orders.chm::/new_order.htm".
					HtmlHelp(IntPtr.Zero, helpFile + "::/" + helpPage, HTML_TOPIC_HELP, 0);
				}
				else if (helpNavCommand == HelpNavigator.TableOfContents)
				{
					HtmlHelp(IntPtr.Zero, helpFile, HTML_TABLE_OF_CONTENTS, 0);
				}
			}
		}

		/// <summary>
		/// Calls to this method are removed from non-DEBUG builds, so release users never see the
		/// searched path.
		/// </summary>
		[Conditional("DEBUG")]
		private static void _AddDebugInfoToHelpNotFoundMsg(ref string msg, string helpFile)
		{
			msg += Environment.NewLine + Environment.NewLine + "Looking for Help File:  " + helpFile;
		}


		//===========================================================================
		/// <summary>
		/// For Popup (What's this) help, display result.
		/// </summary>
		/// <param name="position">Point to display help near</param>
		/// <param name="helpFile">Help file name</param>
		/// <param name="helpPage">Help page within file</param>
		public void ShowWhatsThisHelp(Point position, String helpFile, String helpPage)
		{
			// Only one popup exists at a time; the previous one is closed before the file is
			// checked.
			if(_popup != null)
			{
				_popup.CloseWindow();
			}

			helpFile = GetFullHelpFileName(helpFile);
				
			if(IsValidHelpFile(helpFile))
			{
				_popup = new PopupHelpWindow(position, helpFile, helpPage);
				_popup.Show();
			}
		}

		/// <summary>
		/// For Popup (What's this) help, display result.
		/// </summary>
		/// <param name="xPos">X Coord</param>
		/// <param name="yPos">Y Coord</param>
		/// <param name="helpFile">Help file name</param>
		/// <param name="helpPage">Help page within file</param>
		public void ShowWhatsThisHelp(int xPos, int yPos, String helpFile, String helpPage)
		{
			Point popupPos = new Point(xPos, yPos);

			helpFile = GetFullHelpFileName(helpFile);
			
			ShowWhatsThisHelp(popupPos, helpFile, helpPage);
		}


		//===========================================================================
		// handled events

		private void OnHelpRequested(Object sender, HelpEventArgs arguments)
		{
			Control control = (sender as Control);

			// Get the control and its help topic from the point the user requested it
			Control parent = control;

			String helpPage = null;
			String helpFile = null;
			// This walks from the control that raised the event down through the child under the
			// mouse at each level. Later matches overwrite earlier ones, so the deepest control
			// with a page wins. Its own file is preferred over the form's context file.
			// GetChildAtPoint returns null when no child lies under the point, which ends the
			// loop.
			while (parent != null)
			{
				if (_whatsThisHelpTopicPages.ContainsKey(parent))
				{
					// Get the topic associated with the parent control
					helpPage = (String) _whatsThisHelpTopicPages[parent];
					if (_helpFiles.Contains(parent))
					{
						helpFile = (String) _helpFiles[parent];
					}
					else
					{
						helpFile = _formContextHelpFile;
					}
				}
				parent = parent.GetChildAtPoint(parent.PointToClient(arguments.MousePos));
			}

			if (helpPage != null)
			{
				// Display it if we can find one
				ShowHelpPage((sender as Control), helpFile, helpPage);
				// An unhandled HelpRequested bubbles up to the parent control. Marking it handled
				// stops the form's handler from showing help a second time.
				arguments.Handled = true;
			}
		}

		private static bool IsValidHelpFile(string fullHelpFileName)
		{
			// A missing or empty name shows a message box and returns false, so callers simply
			// show nothing.
			if(string.IsNullOrEmpty(fullHelpFileName) || !File.Exists(fullHelpFileName))
			{
				string errMsg = "No Help topic is associated with this item.";

				_AddDebugInfoToHelpNotFoundMsg(ref errMsg,fullHelpFileName);

				MessageBox.Show(errMsg, "Help Topic Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
				
				return false;
			}

			return true;
		}
	}
}
