// Stand-in for TaskDialogButton of the maker's Sage.UserInteraction.TaskDialog library: a custom
// button; TaskDialogIndirect.Show returns its id when it is pressed.
namespace Sage.UserInteraction.TaskDialog
{
    public class TaskDialogButton
    {
        public int ButtonId { get; set; }
        public string ButtonText { get; set; }
    }
}
