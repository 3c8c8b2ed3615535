/*
 * Tests the help provider on a live form. F1 help resolves a page from the controls under the
 * mouse and hands it to the compiled help viewer. What's This popups load a page written to disk,
 * size themselves from it, stay on screen, and close on a key, on deactivation or when replaced.
 * The helpers write a help folder beside the test binaries, pump the message loop until a
 * condition holds or five seconds pass, feed key messages through the application's message
 * filters, and close not-found message boxes on a timer while recording their captions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sage.UI.Help;
using Sage.UI.WindowsAPI;
using Xunit;

namespace SageUIHelp.Tests
{
    public class HelpProviderTests
    {
        /// <summary>
        /// Win32 message numbers. A key-down message carries the key code in wParam; an activate
        /// message carries 1 for active and 0 for inactive.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_ACTIVATE = 0x0006;

        /// <summary>A form as 006's: a panel holding a text box, and a label beside it.</summary>
        private class HostForm : Form
        {
            /// <summary>
            /// The text box is a child of the panel, not of the form. A page set on the panel can
            /// therefore serve the text box, while the label, a direct child of the form, gets
            /// nothing from it.
            /// </summary>
            public readonly Panel Panel = new Panel { Location = new Point(10, 10), Size = new Size(200, 60) };
            public readonly TextBox Field = new TextBox { Location = new Point(10, 10) };
            public readonly Label Note = new Label { Location = new Point(10, 100), Text = "note" };
            public readonly Sage.UI.Help.HelpProvider Help = new Sage.UI.Help.HelpProvider();

            public HostForm()
            {
                Panel.Controls.Add(Field);
                Controls.Add(Panel);
                Controls.Add(Note);
                Help.FormHelpFile = "tsPath://Help/Orders.chm";
                Help.FormHelpTopicPage = "orders.htm";
                Help.Parent = this;
                // Showing the form and pumping once gives it and its controls handles, which
                // PointToScreen in PressF1Over needs to report real positions.
                Show();
                Application.DoEvents();
            }

            /// <summary>What WinForms does on F1 with the mouse over the control.</summary>
            public HelpEventArgs PressF1Over(Control control)
            {
                // The point sits two pixels inside the control's top-left corner in screen
                // coordinates, so it lands on that control and not a neighbour. The returned
                // arguments let the caller read Handled.
                var arguments = new HelpEventArgs(control.PointToScreen(new Point(2, 2)));
                OnHelpRequested(arguments);
                return arguments;
            }
        }

        private static string WriteHelp(string chm, string page, string html)
        {
            // Writes Help/<chm>.chm as an empty file and Help/<chm>/<page> as the HTML, under the
            // test's base folder, and returns only the file name. For example, WriteHelp("Wide",
            // "wide.htm", …) writes Help/Wide.chm and Help/Wide/wide.htm and returns "Wide.chm".
            string help = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
            Directory.CreateDirectory(Path.Combine(help, chm));
            File.WriteAllText(Path.Combine(help, chm + ".chm"), "");
            File.WriteAllText(Path.Combine(help, chm, page), "<html><body>" + html + "</body></html>");
            return chm + ".chm";
        }

        private static void Pump(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            // Gives up after five seconds, so a condition that never holds ends in the caller's
            // assertion instead of hanging. The sleep keeps the loop from spinning hard.
            while (!done() && clock.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>The popup shown last, once its page has loaded and it has been placed.</summary>
        private static PopupHelpWindow ShownPopup()
        {
            PopupHelpWindow popup = null;
            Pump(() => (popup = Application.OpenForms.OfType<PopupHelpWindow>().LastOrDefault()) != null && popup.Left > -1000);
            Assert.NotNull(popup);
            return popup;
        }

        private static void Press(Form popup, Keys key)
        {
            // The key-down is offered to the application's message filters rather than sent to the
            // window, so a filter has to act on it. DoEvents then lets any close it triggers run.
            Message message = Message.Create(popup.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
            Application.FilterMessage(ref message);
            Application.DoEvents();
        }

        /// <summary>Closes message boxes (as a user would), noting their captions.</summary>
        private static System.Windows.Forms.Timer CloseMessageBoxes(List<string> captions)
        {
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                // Only boxes with this caption are closed, leaving popups and other forms alone.
                // ToList copies the open-forms list first, because closing a form changes it.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Help Topic Not Found").ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            // A Windows Forms timer ticks on the UI thread, including inside a modal message box's
            // loop, so it can close a box while the code that opened it is still waiting.
            closer.Start();
            return closer;
        }

        [Fact]
        public void FormHelp_F1OverControlWithPage_FormTopicAndContents_GoToCompiledHelpViewer()
        {
            using (var form = new HostForm())
            {
                form.Help.SetHelpPage(form.Field, "orders.htm#1909_1");

                // hhctrl.ocx exists only on Windows: each job reaches it and stops there.
                HelpEventArgs arguments = null;
                var f1 = Assert.Throws<DllNotFoundException>(() => arguments = form.PressF1Over(form.Field));
                Assert.Contains("hhctrl.ocx", f1.Message);
                Assert.Contains("hhctrl.ocx", Assert.Throws<DllNotFoundException>(() => form.Help.ShowFormHelp()).Message);
                Assert.Contains("hhctrl.ocx", Assert.Throws<DllNotFoundException>(() => form.Help.ShowHelpPageTOC(form, form.Help.FormHelpFile)).Message);
            }
        }

        [Fact]
        public void FormHelp_F1_TakesPagesOnlyFromControlsUnderTheMouse()
        {
            using (var form = new HostForm())
            {
                // The panel's page serves the text box inside it, which has none of its own.
                form.Help.SetHelpPage(form.Panel, "panel.htm");
                Assert.Throws<DllNotFoundException>(() => form.PressF1Over(form.Field));

                // Over the label nothing under the mouse has a page: no help, and the request stays unhandled.
                Assert.False(form.PressF1Over(form.Note).Handled);

                // Removing the page leaves nothing to show over the text box either.
                form.Help.SetHelpPage(form.Panel, null);
                Assert.False(form.PressF1Over(form.Field).Handled);
            }
        }

        [Fact]
        public void WhatsThis_OpensPopupAtThePointSizedFromThePage_AndAKeyClosesIt()
        {
            string chm = WriteHelp("WhatsThis", "field.htm", "<p>The order's number.</p><p>Its customer.</p>");
            var provider = new Sage.UI.Help.HelpProvider();

            // A bare file name is looked for in tsPath://Help.
            provider.ShowWhatsThisHelp(100, 120, chm, "field.htm");
            PopupHelpWindow popup = ShownPopup();
            // The requested point fits on screen, so the popup keeps it as its location.
            Assert.Equal(new Point(100, 120), popup.Location);
            Assert.InRange(popup.Width, 40, 300);
            // Two short paragraphs stay well under the 300-pixel wrap width, so the height stays
            // between two and six text lines.
            Assert.InRange(popup.Height, 2 * popup.Font.Height, 6 * popup.Font.Height);

            // F1 leaves it open; any other key closes it.
            Press(popup, Keys.F1);
            Assert.True(popup.Visible);
            // Escape counts as "any other key". Disposal is awaited by pumping because the close
            // may finish on a later message.
            Press(popup, Keys.Escape);
            Pump(() => popup.IsDisposed);
            Assert.True(popup.IsDisposed);
        }

        [Fact]
        public void WhatsThis_WrapsAWidePageAt300_AndMovesThePopupBackOntoTheScreen()
        {
            // Sixty copies of one word make a single line far wider than 300 pixels, forcing the
            // wrap that the width and height checks below measure.
            string chm = WriteHelp("Wide", "wide.htm", string.Join(" ", Enumerable.Repeat("quantity", 60)));
            var provider = new Sage.UI.Help.HelpProvider();
            // This is the working area of the screen holding the origin. A popup asked for ten
            // pixels from its bottom-right corner must be moved back inside it.
            Rectangle screen = Screen.GetWorkingArea(Point.Empty);

            // A tsPath:// file name is resolved.
            var captions = new List<string>();
            using (CloseMessageBoxes(captions))
            {
                provider.ShowWhatsThisHelp(screen.Right - 10, screen.Bottom - 10, "tsPath://Help/" + chm, "wide.htm");
            }
            Assert.Empty(captions);
            PopupHelpWindow popup = ShownPopup();
            Assert.Equal(305, popup.Width);
            Assert.True(popup.Height > 4 * popup.Font.Height);
            // Right and Bottom equal the working area's edges, so the popup was shifted back by
            // exactly its overhang.
            Assert.Equal(screen.Right, popup.Right);
            Assert.Equal(screen.Bottom, popup.Bottom);
            // This test sends no key or activation, so the popup is closed directly.
            popup.CloseWindow();
        }

        [Fact]
        public void WhatsThis_ClosesWhenDeactivatedOrReplaced()
        {
            string chm = WriteHelp("Close", "a.htm", "First page");
            WriteHelp("Close", "b.htm", "Second page");
            var provider = new Sage.UI.Help.HelpProvider();

            provider.ShowWhatsThisHelp(10, 10, chm, "a.htm");
            PopupHelpWindow first = ShownPopup();
            // A second request while the first popup is open disposes the first one and opens a
            // new form rather than reusing it.
            provider.ShowWhatsThisHelp(10, 10, chm, "b.htm");
            PopupHelpWindow second = ShownPopup();
            Pump(() => first.IsDisposed);
            Assert.True(first.IsDisposed);
            Assert.NotSame(first, second);

            // Activated, then another window taking the activation, closes it (as a window manager would tell it).
            new Win32Window(second.Handle).PostMessage(WM_ACTIVATE, 1, 0);
            // Pumping between the two posts delivers the activation before the deactivation
            // arrives, so the popup sees them in that order.
            Application.DoEvents();
            new Win32Window(second.Handle).PostMessage(WM_ACTIVATE, 0, 0);
            Pump(() => second.IsDisposed);
            Assert.True(second.IsDisposed);
        }

        [Fact]
        public void WhatsThis_MissingHelpFile_SaysSoAndShowsNoPopup()
        {
            var captions = new List<string>();
            // The timer exists before the call and is disposed right after it. Exactly one
            // recorded caption therefore shows the box was shown and closed while
            // ShowWhatsThisHelp was still running.
            var closer = CloseMessageBoxes(captions);
            // Counts popups left open by earlier tests, so the final check looks for no new popup
            // rather than none at all.
            int popups = Application.OpenForms.OfType<PopupHelpWindow>().Count();

            new Sage.UI.Help.HelpProvider().ShowWhatsThisHelp(10, 10, "Missing.chm", "a.htm");
            closer.Dispose();
            Assert.Equal(new[] { "Help Topic Not Found" }, captions);
            Assert.Equal(popups, Application.OpenForms.OfType<PopupHelpWindow>().Count());
        }
    }
}
