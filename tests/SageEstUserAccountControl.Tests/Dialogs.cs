using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// Dialogs are shown on the test's thread; Mono's WinForms takes one such thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SageEstUserAccountControl.Tests
{
    /// <summary>
    /// Runs an action and closes each modal dialog it opens by clicking the button with the given
    /// text (cancelling it when none is left), recording the texts each showed.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(Action action, params string[] buttons)
        {
            var shown = new List<string>();
            var pending = new Queue<string>(buttons);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
                if (dialog == null)
                    return;
                shown.Add(dialog.Text + ": " + string.Join(" | ", Find<Label>(dialog).Select(l => l.Text)));
                string button = pending.Count > 0 ? pending.Dequeue() : null;
                Button target = Find<Button>(dialog).FirstOrDefault(b => b.Text == button);
                if (target != null)
                    target.PerformClick();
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

        private static IEnumerable<T> Find<T>(Control control) where T : Control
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
