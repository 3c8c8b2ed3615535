// Stand-in for TaskDialogSetup of the maker's Sage.UserInteraction.TaskDialog library: what a
// task dialog shows. TaskDialogIndirect.Show writes the verification box's state back into Flags.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sage.UserInteraction.TaskDialog
{
    public class TaskDialogSetup
    {
        public TaskDialogSetup()
        {
        }

        public TaskDialogSetup(IWin32Window parentWindow)
        {
            ParentWindow = parentWindow;
        }

        public IWin32Window ParentWindow { get; set; }
        public string WindowTitleText { get; set; }
        public string MainInstructionText { get; set; }
        public string ContentText { get; set; }
        public string ExpandedInformationText { get; set; }
        /// <summary>Caption of the button that shows the expanded information.</summary>
        public string ExpandedControlText { get; set; }
        /// <summary>Text of the check box; no check box when empty.</summary>
        public string VerificationText { get; set; }
        public string FooterText { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public TaskDialogIcon FooterIcon { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogFlags Flags { get; set; }

        /// <summary>Custom buttons; the one pressed is returned as its ButtonId.</summary>
        public List<TaskDialogButton> Buttons { get; } = new List<TaskDialogButton>();

        public bool GetFlagValue(TaskDialogFlags flag)
        {
            return (Flags & flag) == flag;
        }

        /// <summary>Sets the usual "don't show again" check box text.</summary>
        public void SetGeneralVerificationText()
        {
            VerificationText = "Do not show this message again";
        }
    }
}
