/*
 * Builds a borderless 640x480 form pinned to the screen origin, with a black 35-pixel caption
 * showing the title and an EXIT button in the bottom-right corner that closes it. Subclasses lay
 * out their own controls with the protected helpers. Each helper creates a control with the shared
 * look, adds it to Controls and returns it so the caller can adjust it. Result squares start white
 * until ShowResult paints them green or red.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TestDxxx
{
    /// <summary>
    /// Common frame of the test dialogs, as form_test_serial looks: full screen without border, a
    /// black title bar, steel-blue buttons, white result squares that turn green or red, EXIT.
    /// </summary>
    public class TestDialog : Form
    {
        public TestDialog(string title)
        {
            // Layout is held back while the controls are added and sized, and ResumeLayout(false)
            // re-enables it without forcing an immediate layout pass.
            SuspendLayout();
            // AddLabel makes a 28-pixel-high label, so the caption is resized afterwards to
            // 640x35.
            Label caption = AddLabel(title, 0, 0, 640);
            caption.BackColor = Color.Black;
            caption.ForeColor = Color.White;
            caption.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            caption.Size = new Size(640, 35);
            caption.TextAlign = ContentAlignment.TopCenter;
            // At 541,432 with 96x45, the button ends at 637,477, inside the 640x480 client area,
            // and the bottom-right anchor keeps it in that corner.
            Button exit = AddButton("EXIT", 541, 432, delegate { Close(); });
            exit.Size = new Size(96, 45);
            exit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ClientSize = new Size(640, 480);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            Text = title;
            ResumeLayout(false);
        }

        /// <summary>
        /// Every button gets the same 180x48 size, so callers only pick its position and click
        /// handler.
        /// </summary>
        protected Button AddButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.BackColor = Color.SteelBlue;
            button.ForeColor = Color.White;
            button.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            button.Location = new Point(x, y);
            button.Size = new Size(180, 48);
            button.Text = text;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        protected Label AddLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            label.Location = new Point(x, y);
            label.Size = new Size(width, 28);
            label.Text = text;
            Controls.Add(label);
            return label;
        }

        protected Panel AddPanel(int x, int y)
        {
            Panel panel = new Panel();
            panel.BackColor = Color.White;
            panel.Location = new Point(x, y);
            panel.Size = new Size(48, 48);
            Controls.Add(panel);
            return panel;
        }

        /// <summary>
        /// Only sets the colour; nothing turns a panel back to white, so rerunning a test leaves
        /// the last result shown until this is called again.
        /// </summary>
        protected static void ShowResult(Panel panel, bool ok)
        {
            panel.BackColor = ok ? Color.Green : Color.Red;
        }
    }
}
