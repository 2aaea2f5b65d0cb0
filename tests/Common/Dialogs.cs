using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Plays the user on the next modal box the code under test opens: a UI timer finds it and acts on it.
    /// </summary>
    public static class Dialogs
    {
        public static void Answer(Action show, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box == null)
                    return;
                timer.Stop();
                try
                {
                    act(box);
                }
                finally
                {
                    if (box.Visible)
                        box.Close();
                }
            };
            timer.Start();
            try
            {
                show();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Presses the button with the given text and returns the text of the box's labels.
        /// </summary>
        public static string Answer(string buttonText, Action show)
        {
            string seen = null;
            Answer(show, box =>
            {
                seen = string.Join("\n", box.Controls.OfType<Label>().Select(l => l.Text));
                box.Controls.OfType<Button>().First(b => b.Text == buttonText).PerformClick();
            });
            return seen;
        }

        /// <summary>
        /// Runs a modal screen under a timer: on each tick the top form is handed to onTop, and is closed (its texts
        /// kept) when onTop does not take it, so no dialog is left waiting. Returns the texts of the closed screens.
        /// </summary>
        public static string Run(Action show, Func<Form, bool> onTop = null)
        {
            StringBuilder texts = new StringBuilder();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                if (Application.OpenForms.Count == 0) return;
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (onTop != null && onTop(top)) return;
                Collect(top, texts);
                top.Close();
            };
            timer.Start();
            try { show(); }
            finally { timer.Dispose(); }
            return texts.ToString();
        }

        public static void Collect(Control control, StringBuilder texts)
        {
            texts.AppendLine(control.Text);
            foreach (Control child in control.Controls) Collect(child, texts);
        }
    }
}
