/*
 * Shows a question with two radio buttons labelled from the resources. The owner sets the question
 * through LabelText and reads the answer through GetChoice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// A question with a Yes and a No choice; No is chosen until the user taps Yes.
    /// </summary>
    public class YesNoPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label pLblText;
        private RadioButton pRadioYes;
        private RadioButton pRadioNo;

        public YesNoPanel()
        {
            InitializeComponent();
            pRadioYes.Text = StartResourceManager.Instance.GetString("Yes");
            pRadioNo.Text = StartResourceManager.Instance.GetString("No");
        }

        /// <summary>
        /// A new question starts again from No.
        /// </summary>
        public string LabelText
        {
            set
            {
                pLblText.Text = value;
                pRadioNo.Checked = true;
            }
        }

        public bool GetChoice()
        {
            // True only when Yes is ticked. Both buttons have this panel as parent, so ticking one
            // clears the other.
            return pRadioYes.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pLblText = new System.Windows.Forms.Label();
            this.pRadioYes = new System.Windows.Forms.RadioButton();
            this.pRadioNo = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // pLblText
            // 
            this.pLblText.BackColor = System.Drawing.SystemColors.Window;
            this.pLblText.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.pLblText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblText.Location = new System.Drawing.Point(20, 40);
            this.pLblText.Name = "pLblText";
            this.pLblText.Size = new System.Drawing.Size(600, 150);
            this.pLblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pRadioYes
            // 
            this.pRadioYes.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.pRadioYes.Location = new System.Drawing.Point(120, 220);
            this.pRadioYes.Name = "pRadioYes";
            this.pRadioYes.Size = new System.Drawing.Size(180, 50);
            this.pRadioYes.TabIndex = 0;
            // 
            // pRadioNo
            // 
            this.pRadioNo.Checked = true;
            this.pRadioNo.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.pRadioNo.Location = new System.Drawing.Point(340, 220);
            this.pRadioNo.Name = "pRadioNo";
            this.pRadioNo.Size = new System.Drawing.Size(180, 50);
            this.pRadioNo.TabIndex = 1;
            this.pRadioNo.TabStop = true;
            // 
            // YesNoPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pRadioNo);
            this.Controls.Add(this.pRadioYes);
            this.Controls.Add(this.pLblText);
            this.Name = "YesNoPanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);
        }
    }
}
