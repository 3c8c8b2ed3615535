// Stand-in for TaskDialogIndirect of the maker's Sage.UserInteraction.TaskDialog library: shows
// the setup in a plain WinForms form (title, icon, main instruction, content, expandable details,
// check box, footer, common and custom buttons) and returns the button pressed (a custom button's
// ButtonId); closing the window is Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.UserInteraction.TaskDialog
{
    public static class TaskDialogIndirect
    {
        public static TaskDialogResult Show(TaskDialogSetup setup)
        {
            // Closing the form from its title bar always gives Cancel in this stub, whereas the
            // Win32 task dialog offers a close box only when a Cancel button is present or its
            // allow-cancellation flag is set.
            TaskDialogResult result = TaskDialogResult.Cancel;
            using (Form form = new Form())
            {
                form.Text = setup.WindowTitleText ?? string.Empty;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                FlowLayoutPanel body = new FlowLayoutPanel();
                body.FlowDirection = FlowDirection.TopDown;
                body.AutoSize = true;
                body.Padding = new Padding(10);
                form.Controls.Add(body);

                Icon icon = GetIcon(setup.MainIcon);
                if (icon != null)
                {
                    // The main icon gets its own row above the texts here, while the Win32 task
                    // dialog draws it beside the main instruction.
                    body.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize });
                }
                AddText(body, setup.MainInstructionText, true);
                AddText(body, setup.ContentText, false);
                if (!string.IsNullOrEmpty(setup.ExpandedInformationText))
                {
                    Label details = AddText(body, setup.ExpandedInformationText, false);
                    details.Visible = false;
                    Button expand = new Button { Text = string.IsNullOrEmpty(setup.ExpandedControlText) ? "Details" : setup.ExpandedControlText, AutoSize = true };
                    expand.Click += delegate { details.Visible = !details.Visible; };
                    body.Controls.Add(expand);
                    body.Controls.SetChildIndex(expand, body.Controls.GetChildIndex(details));
                }
                CheckBox verification = null;
                if (!string.IsNullOrEmpty(setup.VerificationText))
                {
                    verification = new CheckBox { Text = setup.VerificationText, AutoSize = true, Checked = setup.GetFlagValue(TaskDialogFlags.VerificationFlagChecked) };
                    body.Controls.Add(verification);
                }
                // The footer is plain text in this stub: setup.FooterIcon is never read, unlike
                // the Win32 task dialog, which draws the footer icon beside the footer text.
                AddText(body, setup.FooterText, false);

                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight };
                body.Controls.Add(buttons);
                foreach (TaskDialogButton custom in setup.Buttons)
                {
                    TaskDialogResult id = (TaskDialogResult)custom.ButtonId;
                    Button button = new Button { Text = custom.ButtonText, AutoSize = true };
                    button.Click += delegate { form.Tag = id; form.Close(); };
                    buttons.Controls.Add(button);
                }
                TaskDialogCommonButtons common = setup.CommonButtons == TaskDialogCommonButtons.None && setup.Buttons.Count == 0 ? TaskDialogCommonButtons.Ok : setup.CommonButtons;
                AddButton(form, buttons, common, TaskDialogCommonButtons.Ok, "OK", TaskDialogResult.OK);
                AddButton(form, buttons, common, TaskDialogCommonButtons.Yes, "Yes", TaskDialogResult.Yes);
                AddButton(form, buttons, common, TaskDialogCommonButtons.No, "No", TaskDialogResult.No);
                AddButton(form, buttons, common, TaskDialogCommonButtons.TryAgain, "Try Again", TaskDialogResult.Retry);
                AddButton(form, buttons, common, TaskDialogCommonButtons.Cancel, "Cancel", TaskDialogResult.Cancel);
                AddButton(form, buttons, common, TaskDialogCommonButtons.Close, "Close", TaskDialogResult.Close);

                if (setup.ParentWindow != null && setup.ParentWindow.Handle != IntPtr.Zero)
                {
                    form.ShowDialog(setup.ParentWindow);
                }
                else
                {
                    form.ShowDialog();
                }
                if (form.Tag is TaskDialogResult)
                {
                    result = (TaskDialogResult)form.Tag;
                }
                if (verification != null)
                {
                    setup.Flags = verification.Checked ? setup.Flags | TaskDialogFlags.VerificationFlagChecked
                        : setup.Flags & ~TaskDialogFlags.VerificationFlagChecked;
                }
            }
            return result;
        }

        private static Label AddText(FlowLayoutPanel body, string text, bool emphasis)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            Label label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(460, 0) };
            if (emphasis)
            {
                label.Font = new Font(label.Font.FontFamily, label.Font.Size * 1.25f, FontStyle.Bold);
            }
            body.Controls.Add(label);
            return label;
        }

        private static void AddButton(Form form, FlowLayoutPanel panel, TaskDialogCommonButtons common,
            TaskDialogCommonButtons which, string text, TaskDialogResult result)
        {
            if ((common & which) == which)
            {
                Button button = new Button { Text = text };
                button.Click += delegate { form.Tag = result; form.Close(); };
                panel.Controls.Add(button);
            }
        }

        private static Icon GetIcon(TaskDialogIcon icon)
        {
            switch (icon)
            {
                case TaskDialogIcon.Information: return SystemIcons.Information;
                case TaskDialogIcon.Question: return SystemIcons.Question;
                case TaskDialogIcon.Warning: return SystemIcons.Warning;
                case TaskDialogIcon.Error:
                case TaskDialogIcon.Stop: return SystemIcons.Error;
                case TaskDialogIcon.UACShield: return SystemIcons.Shield;
                case TaskDialogIcon.Wizard: return SystemIcons.Application;
                default: return null;
            }
        }
    }
}
