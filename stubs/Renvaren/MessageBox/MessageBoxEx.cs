// Stand-in for the Renvaren toolkit's Controls.MessageBox (MessageBoxEx, MessageBoxSettings, MenuItem),
// outside code that no package serves.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.MessageBox
{
    public class MessageBoxSettings
    {
        public Font TextFont = new Font("Tahoma", 14F, FontStyle.Regular);
        public Font TitleFont = new Font("Tahoma", 14F, FontStyle.Bold);
    }

    /// <summary>
    /// One button of the box and the result it returns.
    /// </summary>
    public class MenuItem
    {
        public string Text;
        public DialogResult Result;
        public int Height = 60;

        public MenuItem(string text, DialogResult result)
        {
            Text = text;
            Result = result;
        }
    }

    /// <summary>
    /// Modal touch message box: title, text and one large button per item, stacked at the bottom;
    /// it returns the result of the tapped item.
    /// </summary>
    public static class MessageBoxEx
    {
        private static MessageBoxSettings pSettings = new MessageBoxSettings();

        public static MessageBoxSettings Settings
        {
            get { return pSettings; }
            set { pSettings = value; }
        }

        public static DialogResult Show(string text)
        {
            return Show(MessageBoxIcon.None, true, text, new MenuItem[] { new MenuItem("OK", DialogResult.OK) });
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            MenuItem[] items;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    items = new MenuItem[] { new MenuItem("OK", DialogResult.OK), new MenuItem("Cancel", DialogResult.Cancel) };
                    break;
                case MessageBoxButtons.YesNo:
                    items = new MenuItem[] { new MenuItem("Yes", DialogResult.Yes), new MenuItem("No", DialogResult.No) };
                    break;
                case MessageBoxButtons.YesNoCancel:
                    items = new MenuItem[] { new MenuItem("Yes", DialogResult.Yes), new MenuItem("No", DialogResult.No), new MenuItem("Cancel", DialogResult.Cancel) };
                    break;
                default:
                    items = new MenuItem[] { new MenuItem("OK", DialogResult.OK) };
                    break;
            }
            return ShowBox(caption, text, items);
        }

        /// <summary>
        /// fullScreen is always true in the callers; the box is always drawn over the whole screen.
        /// </summary>
        public static DialogResult Show(MessageBoxIcon icon, bool fullScreen, string text, MenuItem[] items)
        {
            return ShowBox(null, text, items);
        }

        /// <summary>
        /// Two buttons labelled by buttons[0] (yes) and buttons[1] (cancel); true when the first is
        /// tapped.
        /// </summary>
        public static bool ShowYesCancel(string text, bool fullScreen, string[] buttons)
        {
            MenuItem[] items = new MenuItem[] { new MenuItem(buttons[0], DialogResult.Yes), new MenuItem(buttons[1], DialogResult.Cancel) };
            return ShowBox(null, text, items) == DialogResult.Yes;
        }

        private static DialogResult ShowBox(string caption, string text, MenuItem[] items)
        {
            using (Form box = new Form())
            {
                box.FormBorderStyle = FormBorderStyle.None;
                box.ControlBox = false;
                box.ShowInTaskbar = false;
                box.StartPosition = FormStartPosition.Manual;
                box.Bounds = Screen.PrimaryScreen.WorkingArea;
                box.BackColor = SystemColors.Window;
                box.Text = caption ?? String.Empty;

                // Docking places the last added button lowest, so the items read top-down in their order.
                for (int i = 0; i < items.Length; i++)
                {
                    Button button = new Button();
                    button.Text = items[i].Text;
                    button.DialogResult = items[i].Result;
                    button.Height = items[i].Height;
                    button.Dock = DockStyle.Bottom;
                    button.Font = pSettings.TitleFont;
                    box.Controls.Add(button);
                }
                Label label = new Label();
                label.Text = text;
                label.Font = pSettings.TextFont;
                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.MiddleCenter;
                box.Controls.Add(label);
                // The filling label is docked last, after the buttons and the title have their places.
                label.BringToFront();
                if (!String.IsNullOrEmpty(caption))
                {
                    Label title = new Label();
                    title.Text = caption;
                    title.Font = pSettings.TitleFont;
                    title.Dock = DockStyle.Top;
                    title.BackColor = SystemColors.Highlight;
                    title.ForeColor = SystemColors.HighlightText;
                    box.Controls.Add(title);
                }
                return box.ShowDialog();
            }
        }
    }
}
