// Stand-in for Sage.Windows.Forms.CompositeControls.DataSetupForm of the maker's Sage.Windows.Forms
// library: a list on the left, the selected row's details on the right, and Save/Cancel/Close.
// Save asks the details for their changes and gives them to the data manager.
using System;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CompositeControls
{
    public class DataSetupForm : Form
    {
        private DataSetupListControl m_list;
        private Control m_details;
        private IDataManager m_manager;
        private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };

        public string WindowTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string DetailHeader { get; set; }
        public bool DisplayAddButton { get; set; } = true;
        public bool DisplayCopyButton { get; set; } = true;
        public bool DisplayDeleteButton { get; set; } = true;
        public bool DisplaySaveButton { get; set; } = true;
        public bool DisplayCancelButton { get; set; } = true;
        public string HelpFile { get; set; }
        public string HelpTopicPage { get; set; }
        public int DefaultListWidth { get; set; } = 200;

        public void Initialize(string itemName, DataSetupListControl list, Control details, IDataManager manager)
        {
            m_list = list;
            m_details = details;
            m_manager = manager;
            details.Dock = DockStyle.Fill;
            list.Dock = DockStyle.Left;
            list.Width = DefaultListWidth;
            Controls.Add(details);
            Controls.Add(new Label { Text = DetailHeader, Dock = DockStyle.Top });
            Controls.Add(list);
            Controls.Add(m_buttons);
            AddButton("Close", (s, e) => Close(), true);
            AddButton("Cancel", (s, e) => ((IEditableDetails)m_details).CancelChanges(), DisplayCancelButton);
            AddButton("Save", (s, e) => Save(), DisplaySaveButton);
            list.SelectionChanged += (s, e) => ShowSelected();
            ShowSelected();
        }

        private void AddButton(string text, EventHandler click, bool visible)
        {
            Button button = new Button { Text = text, Name = text, Visible = visible };
            button.Click += click;
            m_buttons.Controls.Add(button);
        }

        private void ShowSelected()
        {
            if (m_list.SelectedRow == null)
            {
                ((IDetails)m_details).DisplayBlank();
            }
            else
            {
                ((IDetails)m_details).DisplayRow(m_list.SelectedRow);
            }
        }

        /// <summary>Saves the details shown; false when they do not validate or saving is not offered.</summary>
        public bool Save()
        {
            object data;
            if (!DisplaySaveButton || !((IEditableDetails)m_details).ValidateAndGetChanges(out data))
            {
                return false;
            }
            ((ISave)m_manager).SaveChanges(data);
            return true;
        }
    }
}
