// Stand-in for the enums of the maker's Sage.UserInteraction.TaskDialog library (values as the
// Win32 TaskDialogIndirect ones: common button flags, button ids, flags).
using System;

namespace Sage.UserInteraction.TaskDialog
{
    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 0x1,
        Yes = 0x2,
        No = 0x4,
        Cancel = 0x8,
        TryAgain = 0x10,
        Close = 0x20,
        Retry = TryAgain,
        ButtonYes = Yes,
        ButtonNo = No,
        ButtonClose = Close
    }

    /// <summary>The button the user pressed.</summary>
    public enum TaskDialogResult
    {
        OK = 1,
        Cancel = 2,
        Retry = 4,
        Yes = 6,
        No = 7,
        Close = 8
    }

    public enum TaskDialogIcon
    {
        None,
        Information,
        Question,
        Warning,
        Error,
        Stop,
        UACShield,
        Wizard
    }

    [Flags]
    public enum TaskDialogFlags
    {
        None = 0,
        VerificationFlagChecked = 0x100
    }
}
