/*
 * Shows a full-screen prompt for user name and password. Next only shows the wrong-password
 * message and clears the password box, and Back closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// Maintenance password: asks for user name and password. The rule of the password is not known
    /// to this program, so every password is refused and ShowForm never opens the menu.
    /// </summary>
    public class PwdForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label pLblText;
        private Label pLblUser;
        private Label pLblPw;
        private Label pLblMsg;
        private TextBox pTxtUser;
        private TextBox pTxtPw;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;

        public PwdForm()
        {
            InitializeComponent();
            // Covers the whole working area of the primary screen, whatever the 640 by 480
            // designer size.
            Bounds = Screen.PrimaryScreen.WorkingArea;

            pLblText.Text = StartResourceManager.Instance.GetString("Put_pw");
            pLblUser.Text = StartResourceManager.Instance.GetString("User");
            pLblPw.Text = StartResourceManager.Instance.GetString("Pw");
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows the form until the user leaves it; the result is whether the menu may open.
        /// </summary>
        public bool ShowForm()
        {
            // Blocks until the form is closed, and only Back closes it. The result is false
            // whatever was typed.
            ShowDialog();
            return false;
        }

        private void pBtnNext_Click(object sender, EventArgs e)
        {
            pLblMsg.Text = StartResourceManager.Instance.GetString("Wrong_pw");
            // The password box is cleared and focused so another try can be typed at once; the
            // user name is kept.
            pTxtPw.Text = String.Empty;
            pTxtPw.Focus();
        }

        private void pBtnBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PwdForm));
            this.pLblText = new System.Windows.Forms.Label();
            this.pLblUser = new System.Windows.Forms.Label();
            this.pLblPw = new System.Windows.Forms.Label();
            this.pLblMsg = new System.Windows.Forms.Label();
            this.pTxtUser = new System.Windows.Forms.TextBox();
            this.pTxtPw = new System.Windows.Forms.TextBox();
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pLblText
            // 
            this.pLblText.BackColor = System.Drawing.SystemColors.Highlight;
            this.pLblText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblText.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.pLblText.Location = new System.Drawing.Point(0, 20);
            this.pLblText.Name = "pLblText";
            this.pLblText.Size = new System.Drawing.Size(400, 30);
            // 
            // pLblUser
            // 
            this.pLblUser.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblUser.Location = new System.Drawing.Point(20, 90);
            this.pLblUser.Name = "pLblUser";
            this.pLblUser.Size = new System.Drawing.Size(180, 34);
            // 
            // pTxtUser
            // 
            this.pTxtUser.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pTxtUser.Location = new System.Drawing.Point(207, 90);
            this.pTxtUser.Name = "pTxtUser";
            this.pTxtUser.Size = new System.Drawing.Size(400, 34);
            this.pTxtUser.TabIndex = 0;
            // 
            // pLblPw
            // 
            this.pLblPw.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblPw.Location = new System.Drawing.Point(20, 150);
            this.pLblPw.Name = "pLblPw";
            this.pLblPw.Size = new System.Drawing.Size(180, 34);
            // 
            // pTxtPw
            // 
            this.pTxtPw.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pTxtPw.Location = new System.Drawing.Point(207, 150);
            this.pTxtPw.Name = "pTxtPw";
            this.pTxtPw.PasswordChar = '*';
            this.pTxtPw.Size = new System.Drawing.Size(400, 34);
            this.pTxtPw.TabIndex = 1;
            // 
            // pLblMsg
            // 
            this.pLblMsg.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.pLblMsg.ForeColor = System.Drawing.Color.Red;
            this.pLblMsg.Location = new System.Drawing.Point(20, 220);
            this.pLblMsg.Name = "pLblMsg";
            this.pLblMsg.Size = new System.Drawing.Size(600, 40);
            this.pLblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnBack.ImageDefault")));
            this.pBtnBack.Location = new System.Drawing.Point(471, 397);
            this.pBtnBack.Name = "pBtnBack";
            this.pBtnBack.Size = new System.Drawing.Size(80, 80);
            this.pBtnBack.TabIndex = 2;
            this.pBtnBack.Click += new System.EventHandler(this.pBtnBack_Click);
            // 
            // pBtnNext
            // 
            this.pBtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnNext.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnNext.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnNext.ImageDefault")));
            this.pBtnNext.Location = new System.Drawing.Point(557, 397);
            this.pBtnNext.Name = "pBtnNext";
            this.pBtnNext.Size = new System.Drawing.Size(80, 80);
            this.pBtnNext.TabIndex = 3;
            this.pBtnNext.Click += new System.EventHandler(this.pBtnNext_Click);
            // 
            // PwdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pLblText);
            this.Controls.Add(this.pLblUser);
            this.Controls.Add(this.pTxtUser);
            this.Controls.Add(this.pLblPw);
            this.Controls.Add(this.pTxtPw);
            this.Controls.Add(this.pLblMsg);
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PwdForm";
            this.Text = "Start";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
