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

        /// <summary>
        /// Runs an action and hands each modal dialog it opens to the next step (cancelling it when
        /// none is left), recording the dialogs' titles.
        /// </summary>
        public static List<string> Handle(Action action, params Action<Form>[] steps)
        {
            var shown = new List<string>();
            var pending = new Queue<Action<Form>>(steps);
            var handled = new HashSet<Form>();
            var waited = new int[1];
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
                if (dialog == null)
                    return;
                if (!handled.Add(dialog))
                {
                    // A dialog its step left open is cancelled after a while.
                    if (++waited[0] > 30)
                        dialog.DialogResult = DialogResult.Cancel;
                    return;
                }
                waited[0] = 0;
                shown.Add(dialog.Text + ": " + string.Join(" | ", Find<Label>(dialog).Select(l => l.Text)));
                Action<Form> step = pending.Count > 0 ? pending.Dequeue() : null;
                // Run outside the tick, so that a dialog the step opens is answered too.
                dialog.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        if (step == null)
                            throw new InvalidOperationException("no step left for " + dialog.Text);
                        step(dialog);
                    }
                    catch (Exception ex)
                    {
                        shown.Add(ex.Message);
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }));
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

        /// <summary>Clicks the button whose text (without the access key's '&amp;') is given.</summary>
        public static void Click(Form dialog, string text)
        {
            Find<Button>(dialog).First(b => b.Text.Replace("&", "") == text).PerformClick();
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
