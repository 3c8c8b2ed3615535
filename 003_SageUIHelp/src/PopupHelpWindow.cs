using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Sage.UI.WindowsAPI;
using AxSHDocVw;
using mshtml;
using System.Reflection;
using System.Drawing.Imaging;

namespace Sage.UI.Help
{
	/// <summary>
	/// Summary description for Popup help window.
	/// </summary>
	[ComVisible(false)]
	public class PopupHelpWindow : Form
	{
		private const int AUTO_CLOSE_INTERVAL = 10000;

		private const int DROP_SHADOW_SIZE = 5;
		private const int DROP_SHADOW_OFFSET = 8;
		private const int DROP_SHADOW_DRAWING_OFFSET = DROP_SHADOW_SIZE - 2;
		private const int DROP_SHADOW_ALPHA_LEVEL = 8;

		private const int FINAL_SIZE_ADJUSTMENT = 2;
		private const int SIZE_ADJUSTMENTS_COMPLETE = DROP_SHADOW_SIZE - FINAL_SIZE_ADJUSTMENT;

		private const int OFF_SCREEN_COORDINANT = -3000;
		private const int MAX_WINDOW_WIDTH = 300;

		private Point _position;

		private string _helpFile;
		private string _helpPage;

		private bool _loaded = false;

		private WindowsHooks _hooks = new WindowsHooks();

		private AxWebBrowser _browser;

		private System.ComponentModel.Container components;

		public PopupHelpWindow(Point position, string helpFile, string helpPage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Starting narrow makes scrollWidth report the content's own width rather than the
			// control's default width, once wrapping is turned off.
			_browser.Size = new Size(10,_browser.Size.Height);

			_position = position;
			_helpFile = helpFile;
			_helpPage = helpPage;

			_hooks.KeyboardInvoked += new KeyboardHookEventHandler(OnKeyboardEvent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupHelpWindow));
			this._browser = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this._browser)).BeginInit();
			this.SuspendLayout();
			// 
			// _browser
			// 
			resources.ApplyResources(this._browser, "_browser");
			this._browser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_browser.OcxState")));
			// 
			// PopupHelpWindow
			// 
			this.BackColor = System.Drawing.Color.DimGray;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this._browser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PopupHelpWindow";
			this.ShowInTaskbar = false;
			this.TransparencyKey = System.Drawing.Color.DimGray;
			this.Deactivate += new System.EventHandler(this.PopupHelpWindow_Deactivate);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PopupHelpWindow_Paint);
			this.Load += new System.EventHandler(this.PopupHelpWindow_Load);
			((System.ComponentModel.ISupportInitialize)(this._browser)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region events
		private void PopupHelpWindow_Deactivate(object sender, EventArgs e)
		{
			CloseWindow();
		}

		private void PopupHelpWindow_Load(object sender, EventArgs e)
		{
			// Make sure this window isn't dispalyed to the user
			Location = new Point(OFF_SCREEN_COORDINANT, OFF_SCREEN_COORDINANT);

			// Install an event handler to receive document complete events
			_browser.DocumentComplete += new DWebBrowserEvents2_DocumentCompleteEventHandler(OnDocumentComplete);

			// Load the help topic into the browser window
			DisplayHelpTopic(BuildHelpTopicURL());
		}

		private string BuildHelpTopicURL()
		{
			string url = Sage.Configuration.PathRegistrar.ResolveUrl(_helpPage);
			if(_helpFile != null)
			{
				// For example "ms-its:C:\Help\Orders.chm::/field.htm". Without a file, the
				// resolved page itself is the URL.
				url = string.Format("ms-its:{0}::/{1}", _helpFile, Sage.Configuration.PathRegistrar.ResolveUrl(_helpPage));
			}
			return url;
		}

		private void DisplayHelpTopic (string URL)
		{
			object missing = Missing.Value;
			object varURL = (object)URL;
			_browser.Navigate2(ref varURL, ref missing, ref missing, ref missing, ref missing);
		}

		private void PopupHelpWindow_Paint(object sender, PaintEventArgs e)
		{
			Color dropShadow = Color.FromArgb(DROP_SHADOW_ALPHA_LEVEL, Color.DarkGray);

			Pen dropShadowColor = new Pen(dropShadow,DROP_SHADOW_SIZE);

			// A 5-pixel pen centred 3 pixels in from the edge fills the bottom and right strips
			// that the browser leaves uncovered. Starting at 8 offsets the shadow from the corner.
			e.Graphics.DrawLine(dropShadowColor,new Point(8, Size.Height - DROP_SHADOW_DRAWING_OFFSET), new Point(Size.Width,Size.Height - DROP_SHADOW_DRAWING_OFFSET));
			e.Graphics.DrawLine(dropShadowColor,new Point(Size.Width - DROP_SHADOW_DRAWING_OFFSET, 8), new Point(Size.Width - DROP_SHADOW_DRAWING_OFFSET,Size.Height)); 

			// Release the ressource
			dropShadowColor.Dispose();

		}

		private void OnDocumentComplete(object sender, DWebBrowserEvents2_DocumentCompleteEvent args)
		{
			// Grab the document component
			IHTMLDocument2 headee = (IHTMLDocument2)_browser.Document;
			if(headee != null)
			{
				// Disable scrollbars and text wrapping
                headee.body.setAttribute("SCROLL", "no", 0);

				// Allow browser object to calculate proper width
				headee.body.setAttribute("NOWRAP", true, 0);

                // Get width and height to use
				IHTMLElement2 body = (IHTMLElement2)headee.body;
				// With NOWRAP set, this is the width of the longest unbroken line.
				int width = body.scrollWidth;

				// Fix issue where browsers word-breaks lines longer than
                // our maximum without using white-space
				if (width > MAX_WINDOW_WIDTH)
				{
					// Text that is too wide is wrapped again at 300 px, and the browser is resized
					// first so the height read below reflects the wrapped text. For example, 450
					// px of content gives a width of 300 and a taller body.
					headee.body.setAttribute("NOWRAP", false, 0);
					width = MAX_WINDOW_WIDTH;
					_browser.Size = new Size(width,body.scrollHeight);
				}

				int height = body.scrollHeight;

				// Size this window
				Size = new Size(width + DROP_SHADOW_SIZE, height + DROP_SHADOW_SIZE);

				// Size the browser control
				_browser.Size = new Size(width,height);

				// Display the window
				Location = OptimalWindowPosition;
				Invalidate();
				// Set only after sizing and placing, so CloseWindow does nothing while the page is
				// still loading.
				_loaded = true;
			}
		}

		private Point OptimalWindowPosition
		{
			get
			{
				const bool fullyOnScreen = true;

				// Overflow past the right or bottom of the working area moves the popup back by
				// that amount. If that would put it at or before 0, it is pinned to 0. For
				// example, X 1800, width 305 and right edge 1920 give X 1615. This getter also
				// updates _position.
				Rectangle screen = Screen.GetWorkingArea(_position);

				int delXPos;
				if (_position.X + Size.Width > screen.Right)
				{
					delXPos = (_position.X + Size.Width) - screen.Right;
					if ((_position.X - delXPos > 0) && fullyOnScreen)
					{
						_position.X -= delXPos;
					}
					else
					{
						_position.X = 0;
					}
				}

				int delYPos;
				if (_position.Y + Size.Height > screen.Bottom)
				{
					delYPos = (_position.Y + Size.Height) - screen.Bottom;
					if ((_position.Y - delYPos > 0) && fullyOnScreen)
					{
						_position.Y -= delYPos;
					}
					else
					{
						_position.Y = 0;
					}
				}

				return _position;
			}
		}

		private void OnKeyboardEvent(object sender, KeyboardHookEventArgs arguments)
		{
			// Any key except F1 closes the popup; F1 leaves it open.
			if (arguments.VirtualKey != Keys.F1)
			{
				CloseWindow();
			}
		}
	
		// Note that this method causes the application to allow an accelerator key to be
		// pressed (or mouse click) and the following click (or mouse click) to cancel the whatsthis topic.
		public void CloseWindow()
		{
			// The _loaded check makes the teardown run at most once. WM_CLOSE is posted, so the
			// form closes later from the message loop rather than inside this call.
			lock (this)
			{
				if (_loaded)
				{
					_loaded = false;
					_hooks.KeyboardInvoked -= new KeyboardHookEventHandler(OnKeyboardEvent);
					_hooks.Dispose();

					Win32Window win = new Win32Window(Handle);
					win.PostMessage(Win32Const.WM_CLOSE, 0, 0);
				}
			}
		}
		#endregion
	}
}
