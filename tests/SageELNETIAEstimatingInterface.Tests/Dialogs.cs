using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SageELNETIAEstimatingInterface.Tests
{
    /// <summary>
    /// Runs an action and hands each modal dialog it opens to the next step (cancelling it when none is
    /// left), recording the dialogs' titles.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Handle(Action action, params Action<Form>[] steps)
        {
            var shown = new List<string>();
            var pending = new Queue<Action<Form>>(steps);
            var firstSeen = new Dictionary<Form, int>();
            int tick = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                tick++;
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
                if (dialog == null)
                    return;
                if (!firstSeen.ContainsKey(dialog))
                    firstSeen[dialog] = tick;
                // A dialog is answered once it has been up for two ticks; one that its answer left
                // open is cancelled later, so a run fails instead of hanging.
                if (tick - firstSeen[dialog] > 50)
                    dialog.DialogResult = DialogResult.Cancel;
                if (tick - firstSeen[dialog] != 2)
                    return;
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                shown.Add(dialog.Text + ": " + (text != null ? text.GetValue(dialog) : string.Join(" | ", Find<Label>(dialog).Select(l => l.Text))));
                Action<Form> step = pending.Count > 0 ? pending.Dequeue() : d => d.DialogResult = DialogResult.Cancel;
                dialog.BeginInvoke((Action)(() => step(dialog)));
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

        public static IEnumerable<T> Find<T>(Control control) where T : Control
        {
            foreach (Control child in control.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T found in Find<T>(child))
                    yield return found;
            }
        }
    }
}
