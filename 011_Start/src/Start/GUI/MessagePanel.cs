/*
 * Shows a status text under an optional titled progress bar. The owning form sets the text through
 * LabelText and moves the bar either by steps with PerformStep or from done and total counts with
 * ProgressDelegate. Both are clamped to the bar's Maximum of 100.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// Message page of the wizards: a title, the message and an optional progress bar that the zip
    /// operations move through ProgressDelegate.
    /// </summary>
    public class MessagePanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label pLblName;
        private Label pLblText;
        private ProgressBar pProgressBar;

        public MessagePanel()
        {
            InitializeComponent();
        }

        public string LabelText
        {
            set { pLblText.Text = value; }
        }

        public string LabelName
        {
            set { pLblName.Text = value; }
        }

        /// <summary>
        /// Showing the bar starts it again from zero.
        /// </summary>
        public bool ProgressBarVisible
        {
            set
            {
                // Hiding the bar resets its value too, and the title label is shown and hidden
                // together with the bar.
                pProgressBar.Value = 0;
                pProgressBar.Visible = value;
                pLblName.Visible = value;
            }
        }

        public void PerformStep(int step)
        {
            // Never passes Maximum: a value of 95 plus a step of 10 gives 100.
            pProgressBar.Value = Math.Min(pProgressBar.Maximum, pProgressBar.Value + step);
            pProgressBar.Refresh();
        }

        /// <summary>
        /// Progress of a zip operation; it is reported on the UI thread, so the bar is repainted at
        /// once.
        /// </summary>
        public void ProgressDelegate(int done, int total)
        {
            // A total of zero or less is ignored, so the division below never divides by zero.
            if (total <= 0)
                return;
            // Done 30 of total 120 gives 30 * 100 / 120 = 25. A done count above total is clamped
            // to 100.
            pProgressBar.Value = Math.Min(pProgressBar.Maximum, done * pProgressBar.Maximum / total);
            pProgressBar.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pLblName = new System.Windows.Forms.Label();
            this.pLblText = new System.Windows.Forms.Label();
            this.pProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pLblName
            // 
            this.pLblName.BackColor = System.Drawing.SystemColors.Highlight;
            this.pLblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblName.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.pLblName.Location = new System.Drawing.Point(0, 20);
            this.pLblName.Name = "pLblName";
            this.pLblName.Size = new System.Drawing.Size(400, 30);
            // 
            // pLblText
            // 
            this.pLblText.BackColor = System.Drawing.SystemColors.Window;
            this.pLblText.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.pLblText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblText.Location = new System.Drawing.Point(20, 80);
            this.pLblText.Name = "pLblText";
            this.pLblText.Size = new System.Drawing.Size(600, 160);
            this.pLblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pProgressBar
            // 
            this.pProgressBar.Location = new System.Drawing.Point(20, 260);
            this.pProgressBar.Maximum = 100;
            this.pProgressBar.Name = "pProgressBar";
            this.pProgressBar.Size = new System.Drawing.Size(600, 30);
            // 
            // MessagePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pProgressBar);
            this.Controls.Add(this.pLblText);
            this.Controls.Add(this.pLblName);
            this.Name = "MessagePanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);
        }
    }
}
