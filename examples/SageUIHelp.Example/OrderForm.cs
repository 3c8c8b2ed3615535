using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SageUIHelp.Example
{
    /// <summary>
    /// A small form that hosts a HelpProvider as 006's forms do: the form's help file and topic, and a
    /// page "topic#1909_Tag" for each control whose Tag is set.
    /// </summary>
    internal class OrderForm : Form
    {
        private Sage.UI.Help.HelpProvider helpProvider;

        public OrderForm(string helpFile, string helpTopic)
        {
            Text = "Order";
            var group = new GroupBox { Name = "group", Text = "Customer", Location = new Point(10, 10), Size = new Size(260, 60), Tag = "1" };
            group.Controls.Add(new TextBox { Name = "customer", Location = new Point(10, 25), Width = 200, Tag = "2" });
            Controls.Add(group);
            Controls.Add(new Label { Name = "note", Text = "No help here", Location = new Point(10, 90) });

            helpProvider = new Sage.UI.Help.HelpProvider();
            helpProvider.FormHelpFile = helpFile;
            helpProvider.FormHelpTopicPage = helpTopic;
            helpProvider.Parent = this;
            SetHelpIds(Controls);
        }

        public Sage.UI.Help.HelpProvider Help
        {
            get { return helpProvider; }
        }

        private void SetHelpIds(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                SetHelpIds(control.Controls);
                if (control.Tag is string tag && tag.Length > 0)
                {
                    helpProvider.SetHelpFile(control, null);
                    helpProvider.SetHelpPage(control, string.Format(CultureInfo.CurrentCulture, "{0}#1909_{1}", helpProvider.FormHelpTopicPage, tag));
                }
            }
        }

        /// <summary>What WinForms does when F1 is pressed with the mouse over the control.</summary>
        public bool PressF1Over(Control control)
        {
            var arguments = new HelpEventArgs(control.PointToScreen(new Point(2, 2)));
            OnHelpRequested(arguments);
            return arguments.Handled;
        }
    }
}
