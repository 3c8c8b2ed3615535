/*
 * Builds the sample order form for the verb, shows it, and sends one help request through its help
 * provider. The request is F1 over a named control, the form's help, the help file's contents, or
 * a what's-this popup. Main accepts only the exact argument counts listed in the usage text. The
 * first three verbs return right after their call, while whatsthis runs a message loop until its
 * popup closes. A missing help viewer library surfaces as DllNotFoundException and exits with 1.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Sage.UI.Help;

namespace SageUIHelp.Example
{
    /// <summary>
    /// Calls 003's jobs as a host form does, one verb each.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            string verb = args.Length > 0 ? args[0] : "";
            // The counts include the verb: f1 needs 4, help 3, contents 2, and whatsthis 3 or 5,
            // so giving x without y is rejected.
            if (!(verb == "f1" && args.Length == 4 || verb == "help" && args.Length == 3 || verb == "contents" && args.Length == 2
                  || verb == "whatsthis" && (args.Length == 3 || args.Length == 5)))
            {
                Console.WriteLine("usage: f1 <helpFile> <topic> <customer|group|note>     F1 with the mouse over that control");
                Console.WriteLine("       help <helpFile> <topic>                         the form's Help button");
                Console.WriteLine("       contents <helpFile>                             the help file's contents");
                Console.WriteLine("       whatsthis <helpFile> <page> [x y]               what's-this popup at x,y");
                return 2;
            }
            // The contents verb has no topic argument, so the form gets a null topic rather than
            // reading args[2].
            using (var form = new OrderForm(args[1], verb == "contents" ? null : args[2]))
            {
                form.Show();
                // DoEvents lets the shown form handle its pending messages before control
                // positions are turned into screen coordinates.
                Application.DoEvents();
                try
                {
                    switch (verb)
                    {
                        case "f1":
                            // Find searches nested controls too, so "customer" inside the group
                            // box is found. First throws when no control has that name.
                            Console.WriteLine(form.PressF1Over(form.Controls.Find(args[3], true).First()) ? "help shown" : "no help page under the mouse");
                            return 0;
                        case "help":
                            form.Help.ShowFormHelp();
                            return 0;
                        case "contents":
                            form.Help.ShowHelpPageTOC(form, args[1]);
                            return 0;
                    }
                }
                catch (DllNotFoundException e)
                {
                    Console.WriteLine("The compiled-help viewer is not on this system: " + e.Message);
                    return 1;
                }
                // Only whatsthis reaches this point, outside the try block.
                return WhatsThis(form, args);
            }
        }

        private static int WhatsThis(OrderForm form, string[] args)
        {
            // When x and y are not given, the current cursor position is used.
            int x = args.Length > 3 ? int.Parse(args[3]) : Cursor.Position.X;
            int y = args.Length > 4 ? int.Parse(args[4]) : Cursor.Position.Y;
            form.Help.ShowWhatsThisHelp(x, y, args[1], args[2]);
            // The popup is looked up among the open forms after the call; if there is none, the
            // method returns 1.
            PopupHelpWindow popup = Application.OpenForms.OfType<PopupHelpWindow>().FirstOrDefault();
            if (popup == null)
            {
                return 1;
            }
            // Polls every 50 ms until the popup's Left is above -1000, then stops the timer and
            // prints the bounds once.
            var placed = new Timer { Interval = 50 };
            placed.Tick += delegate
            {
                if (popup.Left > -1000)
                {
                    placed.Stop();
                    Console.WriteLine("popup at " + popup.Bounds + "; a key or another window closes it");
                }
            };
            placed.Start();
            // Closing the popup closes the form, which ends Application.Run and lets the method
            // return 0.
            popup.FormClosed += delegate
            {
                Console.WriteLine("popup closed");
                form.Close();
            };
            Application.Run(form);
            return 0;
        }
    }
}
