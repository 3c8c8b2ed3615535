using Sage.UserInteraction.TaskDialog;

namespace Sage.EstUserAccountControl.Messages
{
    /// <summary>
    /// Puts the "for more information" footer, naming the help topic when there is one, on a task
    /// dialog.
    /// </summary>
    internal static class HyperlinkBuilders
    {
        /// <summary>
        /// For the file and path dialogs; the topic is a page of the User Account Control help.
        /// </summary>
        internal static void BuildFileAccessHyperLink(TaskDialogSetup setup, string topic)
        {
            BuildGenericForMoreInfoHyperLink(setup, topic);
        }

        /// <summary>
        /// For the licence manager dialogs; the topic is a page of the licence manager help.
        /// </summary>
        internal static void BuildLicenseMgrHyperLink(TaskDialogSetup setup)
        {
            BuildGenericForMoreInfoHyperLink(setup, null);
        }

        internal static void BuildLicenseMgrHyperLink(TaskDialogSetup setup, string topic)
        {
            BuildGenericForMoreInfoHyperLink(setup, topic);
        }

        internal static void BuildGenericForMoreInfoHyperLink(TaskDialogSetup setup)
        {
            BuildGenericForMoreInfoHyperLink(setup, null);
        }

        internal static void BuildGenericForMoreInfoHyperLink(TaskDialogSetup setup, string topic)
        {
            setup.FooterIcon = TaskDialogIcon.Information;
            setup.FooterText = string.IsNullOrEmpty(topic)
                ? TaskDialogStrings.ForMoreInfoFooterLink + "."
                : string.Format("{0}: {1}.", TaskDialogStrings.ForMoreInfoFooterLink, topic);
        }
    }
}
