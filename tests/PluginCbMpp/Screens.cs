using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Tests.PluginCbMpp
{
    /// <summary>
    /// Runs a modal screen under a timer: on each tick the top form is handed to onTop (by
    /// default its texts are collected and it is closed), so no dialog is left waiting.
    /// </summary>
    internal static class Screens
    {
        public static string Run(Action show, Func<Form, bool> onTop = null)
        {
            StringBuilder texts = new StringBuilder();
            Timer timer = new Timer();
            timer.Interval = 300;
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

        /// <summary>
        /// Overrides registers of the scale service stand-in for the duration of the action.
        /// </summary>
        public static void WithScaleState(string lines, Action action)
        {
            string file = System.IO.Path.GetTempFileName();
            File.WriteAllText(file, lines);
            Environment.SetEnvironmentVariable("SCALE_SERVICE_STATE", file);
            try { action(); }
            finally
            {
                Environment.SetEnvironmentVariable("SCALE_SERVICE_STATE", null);
                File.Delete(file);
            }
        }
    }
}
