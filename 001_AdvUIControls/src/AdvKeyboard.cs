/*
 * Show builds a new panel over the owner form each time it opens, with a display label and one
 * button for each non-empty cell of the chosen layout. Hide removes and disposes the panel and
 * clears the target. Every press goes through key_Click, which edits pBuffer and then redraws the
 * label through refreshDisplay. Only OK passes the buffer on, through the target's Accept.
 * pTarget, pBuffer and pShift are reset on every Show, so switching to another box starts from
 * that box's own text.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    /// <summary>
    /// On-screen keyboard of a form. A text box given this keyboard opens it over the form, at the
    /// box's KeyboardPosition, with number or letter keys after the box's DataType. The keys edit
    /// a copy of the text; OK hands it to the box, which keeps the keyboard open while the value
    /// is refused; Esc closes it and leaves the box as it was. Several boxes may share it.
    /// </summary>
    public class AdvKeyboard
    {
        private const string BACK = "<-";
        private const string CLEAR = "C";
        private const string ESC = "Esc";
        private const string OK = "OK";
        private const string SHIFT = "Aa";
        private const string SPACE = "Space";

        private static readonly string[][] pTextKeys = new string[][] {
            new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" },
            new string[] { "q", "w", "e", "r", "t", "y", "u", "i", "o", "p" },
            new string[] { "a", "s", "d", "f", "g", "h", "j", "k", "l", BACK },
            new string[] { SHIFT, "z", "x", "c", "v", "b", "n", "m", ".", "-" },
            new string[] { "_", "\\", "/", ":", "@", SPACE, CLEAR, ESC, OK } };

        private Form pOwner;
        private Panel pPanel;
        private Label pDisplay;
        private AdvUITextBox pTarget;
        private string pBuffer;
        private bool pShift;

        public AdvKeyboard(Form owner)
        {
            pOwner = owner;
        }

        /// <summary>
        /// The box the keyboard is open for, null while it is closed.
        /// </summary>
        internal AdvUITextBox Target
        {
            get { return pTarget; }
        }

        internal void Show(AdvUITextBox target)
        {
            // Removes any panel still open, so a second Show drops the earlier box's unsaved
            // buffer instead of stacking two keyboards.
            Hide();
            pTarget = target;
            // A null Text becomes empty, so the Length checks in key_Click and refreshDisplay
            // always have a string.
            pBuffer = target.Text ?? string.Empty;
            pShift = false;
            pPanel = new Panel();
            // A Transparent shared window color is replaced by SystemColors.Control, so the panel
            // gets a solid background.
            pPanel.BackColor = ColorsSet.WindowBack == Color.Transparent ? SystemColors.Control : ColorsSet.WindowBack;
            Rectangle area = pOwner.ClientRectangle;
            // Example for a client area of 800x601: Left gives 0,0,400,601; any other position
            // gives 0,300,800,301, and Height minus Height/2 covers the odd pixel.
            if (target.KeyboardPosition == AdvUITextBox.KeyboardPositionEnum.Left)
                pPanel.Bounds = new Rectangle(0, 0, area.Width / 2, area.Height);
            else
                pPanel.Bounds = new Rectangle(0, area.Height / 2, area.Width, area.Height - area.Height / 2);
            pDisplay = new Label();
            pDisplay.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            pDisplay.TextAlign = ContentAlignment.MiddleLeft;
            pDisplay.BackColor = ColorsSet.DataBackColor;
            pDisplay.ForeColor = ColorsSet.DataForeColor;
            pDisplay.Bounds = new Rectangle(2, 2, pPanel.Width - 4, 36);
            pPanel.Controls.Add(pDisplay);
            // Only Text gets the letter layout; every other DataType gets the numeric pad.
            addKeys(target.DataType == AdvUITextBox.DataTypeEnum.Text ? pTextKeys : numericKeys(target.DataType));
            refreshDisplay();
            pOwner.Controls.Add(pPanel);
            // Puts the panel in front of the form's other controls, which would otherwise cover
            // the keys.
            pPanel.BringToFront();
        }

        internal void Hide()
        {
            if (pPanel != null)
            {
                pOwner.Controls.Remove(pPanel);
                pPanel.Dispose();
                pPanel = null;
            }
            pTarget = null;
        }

        /// <summary>
        /// Digit keys; minus only where negative values are allowed, the decimal separator only
        /// for numbers.
        /// </summary>
        private static string[][] numericKeys(AdvUITextBox.DataTypeEnum dataType)
        {
            // An empty label is skipped by addKeys, so the cell stays blank but keeps its column.
            string minus = dataType == AdvUITextBox.DataTypeEnum.NonnegativeInteger ? string.Empty : "-";
            string point = dataType == AdvUITextBox.DataTypeEnum.Number ? CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator : string.Empty;
            return new string[][] {
                new string[] { "7", "8", "9", BACK },
                new string[] { "4", "5", "6", CLEAR },
                new string[] { "1", "2", "3", ESC },
                new string[] { minus, "0", point, OK } };
        }

        private void addKeys(string[][] rows)
        {
            // Rows share the height below the display equally, and each row divides the width by
            // its own key count. On an 800 px panel, a 10-key row gets keys 80 px wide and the
            // 9-key bottom row gets keys 88 px wide.
            int top = pDisplay.Bottom + 2;
            int height = (pPanel.Height - top) / rows.Length;
            for (int r = 0; r < rows.Length; r++)
            {
                int width = pPanel.Width / rows[r].Length;
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c].Length == 0)
                        continue;
                    AdvImageButton key = new AdvImageButton();
                    key.AutoColors = true;
                    key.Font = new Font("Tahoma", 14F, FontStyle.Regular);
                    key.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
                    key.Text = rows[r][c];
                    // A 1 px inset on every side leaves a 2 px gap between neighbouring keys.
                    key.Bounds = new Rectangle(c * width + 1, top + r * height + 1, width - 2, height - 2);
                    key.Click += new EventHandler(key_Click);
                    pPanel.Controls.Add(key);
                }
            }
        }

        private void key_Click(object sender, EventArgs e)
        {
            // The key's label is the command. The switch is case-sensitive, so the letter "c"
            // types a character and does not match CLEAR ("C").
            string key = ((Control)sender).Text;
            switch (key)
            {
                case BACK:
                    if (pBuffer.Length > 0)
                        pBuffer = pBuffer.Substring(0, pBuffer.Length - 1);
                    break;
                case CLEAR:
                    pBuffer = string.Empty;
                    break;
                // Returns before refreshDisplay, which would touch the display after Hide has
                // disposed the panel.
                case ESC:
                    Hide();
                    return;
                case OK:
                    // The box checks the value against its type and range; a refused value stays
                    // in the display, shown in red.
                    if (pTarget.Accept(pBuffer))
                    {
                        Hide();
                        return;
                    }
                    // Returns here because refreshDisplay would reset the red color; the next edit
                    // restores the normal color.
                    pDisplay.ForeColor = Color.Red;
                    return;
                case SHIFT:
                    // Shift stays on until pressed again. The labels do not change; the case is
                    // applied only when a character is appended.
                    pShift = !pShift;
                    break;
                default:
                    // SPACE has no case of its own, so it arrives here and is turned into a blank.
                    if (key == SPACE)
                        key = " ";
                    // A MaxLength of zero or less means no limit. At the limit extra keys are
                    // ignored: with MaxLength 4 and "1234", pressing 5 keeps "1234".
                    if (pTarget.MaxLength <= 0 || pBuffer.Length < pTarget.MaxLength)
                        pBuffer += pShift ? key.ToUpper() : key;
                    break;
            }
            refreshDisplay();
        }

        private void refreshDisplay()
        {
            pDisplay.ForeColor = ColorsSet.DataForeColor;
            // With a PasswordChar set, only the length shows: "abc" with '*' is displayed as
            // "***".
            pDisplay.Text = pTarget.PasswordChar == '\0' ? pBuffer : new string(pTarget.PasswordChar, pBuffer.Length);
        }
    }
}
