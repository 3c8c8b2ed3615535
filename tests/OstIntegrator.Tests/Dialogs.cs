using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace OstIntegrator.Tests
{
    /// <summary>
    /// Answers the modal dialogs that an action opens, in order, and records what each showed
    /// ("caption: text"). A dialog with no answer left is cancelled.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            var shown = new List<string>();
            var pending = new Queue<Action<Form>>(answers);
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (dialog == null)
                    return;
                seen.Add(dialog);
                // The same dialog may be shown again once it has closed.
                EventHandler hidden = null;
                hidden = (o, a) => { if (!dialog.Visible) { seen.Remove(dialog); dialog.VisibleChanged -= hidden; } };
                dialog.VisibleChanged += hidden;
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                shown.Add(dialog.Text + (text == null ? "" : ": " + text.GetValue(dialog)));
                if (pending.Count > 0)
                    pending.Dequeue()(dialog);
                else
                    dialog.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        public static Action<Form> Click(DialogResult result) => f => f.DialogResult = result;

        /// <summary>
        /// A dialog's control by its field name.
        /// </summary>
        public static T Find<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
    }
}
