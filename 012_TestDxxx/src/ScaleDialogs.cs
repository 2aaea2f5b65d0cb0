/*
 * Three touch dialogs for the scale boards: ScaleDiag and CellsDiag poll the singleton
 * option_scale every 500 ms with a Forms timer and show A/D counts, and ScaleNum is a numeric
 * keypad that hands back its text. Both polling dialogs also read once in the constructor, so the
 * first value appears at once rather than after the first tick, and they dispose their timer
 * together with the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TestDxxx
{
    /// <summary>
    /// Diagnostics of a scale board: its A/D counts, read twice a second; the square is green while
    /// the board answers.
    /// </summary>
    public class ScaleDiag : TestDialog
    {
        private byte pScale;
        private Label pCounts;
        private Panel pResult;
        private Timer pTimer = new Timer();

        /// <summary>
        /// Opens on the board that option_scale currently has selected.
        /// </summary>
        public ScaleDiag()
            : this(option_scale.Instance.selected_scale)
        {
        }

        public ScaleDiag(byte scale)
            : base("SCALE " + scale + " DIAGNOSTICS")
        {
            pScale = scale;
            pCounts = AddLabel("", 40, 155, 360);
            pResult = AddPanel(411, 145);
            pTimer.Interval = 500;
            pTimer.Tick += delegate { Read(); };
            pTimer.Start();
            Read();
        }

        /// <summary>
        /// selected_scale is state of the shared option_scale instance, so it is set again before
        /// every read; otherwise the dialog would show the counts of whatever board was selected
        /// since it opened.
        /// </summary>
        public bool Read()
        {
            int counts;
            option_scale.Instance.selected_scale = pScale;
            bool ok = option_scale.Instance.leggi_conteggi(0, out counts);
            pCounts.Text = ok ? "A/D counts: " + counts : "no answer";
            ShowResult(pResult, ok);
            return ok;
        }

        /// <summary>
        /// Disposing the timer stops its ticks, so Read is not called on controls already disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                pTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace set_scale_board_no
{
    /// <summary>
    /// Counts of the four digital load cells of the selected scale board, read twice a second.
    /// </summary>
    public class CellsDiag : TestDxxx.TestDialog
    {
        private const int CELLS = 4;
        private Label[] pCells = new Label[CELLS];
        private Timer pTimer = new Timer();

        public CellsDiag()
            : base("DIGITAL CELLS")
        {
            for (int i = 0; i < CELLS; i++)
                pCells[i] = AddLabel("", 40, 80 + 40 * i, 400);
            pTimer.Interval = 500;
            pTimer.Tick += delegate { Read(); };
            pTimer.Start();
            Read();
        }

        public void Read()
        {
            for (int i = 0; i < CELLS; i++)
            {
                int counts;
                // Cells are channels 1 to 4 of leggi_conteggi (ScaleDiag reads channel 0);
                // selected_scale is not set here, so the board read is whichever one option_scale
                // currently has selected.
                bool ok = TestDxxx.option_scale.Instance.leggi_conteggi(i + 1, out counts);
                pCells[i].Text = String.Format("cell {0}: {1}", i + 1, ok ? counts.ToString() : "no answer");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                pTimer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Number entry on a touch keypad; OK leaves the text in result. With hide the digits show as
    /// '*'.
    /// </summary>
    public class ScaleNum : TestDxxx.TestDialog
    {
        public string result = "";
        private TextBox pValue;

        public ScaleNum(string value, string title, bool hide)
            : base(title)
        {
            pValue = new TextBox();
            pValue.Font = new Font("Tahoma", 18F, FontStyle.Regular);
            pValue.Location = new Point(200, 50);
            pValue.Size = new Size(240, 36);
            pValue.Text = value;
            pValue.UseSystemPasswordChar = hide;
            Controls.Add(pValue);
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "C", "0", "OK" };
            for (int i = 0; i < keys.Length; i++)
            {
                // Three keys per row, column i % 3 and row i / 3; for "0" (i = 10) that gives x =
                // 200 + 82 * 1 = 282 and y = 100 + 62 * 3 = 286.
                Button key = AddButton(keys[i], 200 + 82 * (i % 3), 100 + 62 * (i / 3), Key_Click);
                key.Size = new Size(76, 56);
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            // The key is recognised by its caption, so renaming "OK" or "C" in keys changes what
            // they do; setting DialogResult ends the modal dialog, and any other way of closing
            // leaves result at its initial empty string.
            string key = ((Button)sender).Text;
            if (key == "OK")
            {
                result = pValue.Text;
                DialogResult = DialogResult.OK;
            }
            else if (key == "C")
                pValue.Text = "";
            else
                pValue.Text += key;
        }
    }
}
