/*
 * Shows a full-screen, borderless keypad dialog where the user types a numeric key for a named
 * module and has it checked against a code shown on screen. The constructor fills the labels from
 * the resource manager and shows the public form of the byte code. ShowForm blocks on ShowDialog,
 * then returns a flag that only a successful check sets. Digit buttons build the key, and after
 * each check the message panel replaces the keypad until a valid key or ESC closes the form.
 */
namespace Start
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class KeyForm : Form
    {
        private byte pCode;
        /// <summary>
        /// Result returned by ShowForm. It starts false, becomes true only when CheckKey accepts
        /// the key, and is never set back to false, so MsgBTN_Click also reads it to choose between
        /// closing and retrying.
        /// </summary>
        private bool pKeyStatus;

        private System.ComponentModel.IContainer components;
        private Button EscBTN;
        private Button OkBTN;
        private Button CancBTN;
        private Button button0;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button3;
        private Button button2;
        private Button button1;
        private Label KeyLBL;
        private Label CodeLBL;
        private Label ModuleLBL;
        private Label ModuleTXT;
        private Label KeyTXT;
        private Panel ButtonPanel;
        private Panel MessagePanel;
        private Button MsgBTN;
        private Label MsgTXT;
        private GUI.Controls.KeyTxtBox CodeTXT;
        private Panel pBackground;

        private Renvaren.Controls.OutlookControls.ImageButton pBtnIP;
        private Renvaren.Controls.OutlookControls.ImageButton pSealStatus;
        private Renvaren.Controls.OutlookControls.ImageButton pDateTime;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Module">The name of module.</param>
        /// <param name="Code">the code to verify the key.</param>
        public KeyForm(string Module, byte Code)
        {
            InitializeComponent();

            Rectangle p_Rectangle = Screen.PrimaryScreen.WorkingArea;

            Location = new Point((p_Rectangle.Width - Width) / 2, (p_Rectangle.Height - Height) / 2);
            // Bounds overrides the centred Location, so the form fills the working area from its
            // top-left corner. For example, a 1024x740 working area gives a 1024x740 form.
            Bounds = p_Rectangle;

            this.pBackground.Width = this.Width;
            this.ButtonPanel.Width = this.Width;

            this.pCode = Code;
            this.pKeyStatus = false;

            this.ModuleLBL.Text = StartResourceManager.Instance.GetString("Module");
            this.CodeLBL.Text = StartResourceManager.Instance.GetString("Code");
            this.KeyLBL.Text = StartResourceManager.Instance.GetString("Key");

            this.ModuleTXT.Text = Module;
            // OkBTN_Click checks the key against this displayed text, not against pCode, so
            // CodeTXT must still hold GetPublicCode's output when OK is pressed.
            this.CodeTXT.Text = Start.KeyManager.GetPublicCode(Code);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Try to activate the module.
        /// </summary>
        /// <returns>If module activates or not</returns>
        public bool ShowForm()
        {
            // ShowDialog blocks until EscBTN_Click or MsgBTN_Click calls Close. With no control
            // box and no border, these handlers are the form's own ways to close.
            this.ShowDialog();

            return this.pKeyStatus;
        }

        private void EscBTN_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OkBTN_Click(object sender, EventArgs e)
        {
            // Either result hides the keypad and shows the message panel. MsgBTN_Click then
            // decides what happens next.
            if (Start.KeyManager.CheckKey(this.CodeTXT.Text, this.KeyTXT.Text))
            {
                this.pKeyStatus = true;
                this.MsgTXT.Text = StartResourceManager.Instance.GetString("msg_KeyValid");
            }
            else
            {
                this.MsgTXT.Text = StartResourceManager.Instance.GetString("msg_KeyNoValid");
            }

            this.ButtonPanel.Visible = false;
            this.MessagePanel.Visible = true;
        }

        private void CancBTN_Click(object sender, EventArgs e)
        {
            // Clears the whole entry, not just the last digit.
            this.KeyTXT.Text = string.Empty;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // All ten digit buttons share this handler, and each button's Text is its digit.
            // Pressing 4 then 2 turns an empty key into "42", and no length limit is applied.
            this.KeyTXT.Text = this.KeyTXT.Text + ((Button)sender).Text;
        }

        private void MsgBTN_Click(object sender, EventArgs e)
        {
            // A valid key closes the dialog, so ShowForm returns true. Otherwise the keypad comes
            // back with the rejected key still in KeyTXT, ready to extend or clear with C.
            if (this.pKeyStatus)
            {
                this.Close();
            }
            else
            {
                this.ButtonPanel.Visible = true;
                this.MessagePanel.Visible = false;
            }

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.EscBTN = new System.Windows.Forms.Button();
            this.OkBTN = new System.Windows.Forms.Button();
            this.CancBTN = new System.Windows.Forms.Button();
            this.button0 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.KeyLBL = new System.Windows.Forms.Label();
            this.CodeLBL = new System.Windows.Forms.Label();
            this.ModuleLBL = new System.Windows.Forms.Label();
            this.ModuleTXT = new System.Windows.Forms.Label();
            this.KeyTXT = new System.Windows.Forms.Label();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.MessagePanel = new System.Windows.Forms.Panel();
            this.MsgTXT = new System.Windows.Forms.Label();
            this.MsgBTN = new System.Windows.Forms.Button();
            this.CodeTXT = new Start.GUI.Controls.KeyTxtBox();
            this.pBackground = new System.Windows.Forms.Panel();
            this.pBtnIP = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pSealStatus = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pDateTime = new Renvaren.Controls.OutlookControls.ImageButton();
            this.ButtonPanel.SuspendLayout();
            this.MessagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSealStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pDateTime)).BeginInit();
            this.SuspendLayout();
            // 
            // EscBTN
            // 
            this.EscBTN.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.EscBTN.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.EscBTN.Location = new System.Drawing.Point(449, 24);
            this.EscBTN.Name = "EscBTN";
            this.EscBTN.Size = new System.Drawing.Size(96, 48);
            this.EscBTN.TabIndex = 54;
            this.EscBTN.Text = "ESC";
            this.EscBTN.Click += new System.EventHandler(this.EscBTN_Click);
            // 
            // OkBTN
            // 
            this.OkBTN.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.OkBTN.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.OkBTN.Location = new System.Drawing.Point(449, 78);
            this.OkBTN.Name = "OkBTN";
            this.OkBTN.Size = new System.Drawing.Size(96, 48);
            this.OkBTN.TabIndex = 53;
            this.OkBTN.Text = "OK";
            this.OkBTN.Click += new System.EventHandler(this.OkBTN_Click);
            // 
            // CancBTN
            // 
            this.CancBTN.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CancBTN.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.CancBTN.Location = new System.Drawing.Point(364, 24);
            this.CancBTN.Name = "CancBTN";
            this.CancBTN.Size = new System.Drawing.Size(48, 102);
            this.CancBTN.TabIndex = 52;
            this.CancBTN.Text = "C";
            this.CancBTN.Click += new System.EventHandler(this.CancBTN_Click);
            // 
            // button0
            // 
            this.button0.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button0.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button0.Location = new System.Drawing.Point(310, 78);
            this.button0.Name = "button0";
            this.button0.Size = new System.Drawing.Size(48, 48);
            this.button0.TabIndex = 51;
            this.button0.Text = "0";
            this.button0.Click += new System.EventHandler(this.button_Click);
            // 
            // button7
            // 
            this.button7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button7.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button7.Location = new System.Drawing.Point(148, 78);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(48, 48);
            this.button7.TabIndex = 50;
            this.button7.Text = "7";
            this.button7.Click += new System.EventHandler(this.button_Click);
            // 
            // button8
            // 
            this.button8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button8.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button8.Location = new System.Drawing.Point(202, 78);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(48, 48);
            this.button8.TabIndex = 49;
            this.button8.Text = "8";
            this.button8.Click += new System.EventHandler(this.button_Click);
            // 
            // button9
            // 
            this.button9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button9.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button9.Location = new System.Drawing.Point(256, 78);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(48, 48);
            this.button9.TabIndex = 48;
            this.button9.Text = "9";
            this.button9.Click += new System.EventHandler(this.button_Click);
            // 
            // button4
            // 
            this.button4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button4.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button4.Location = new System.Drawing.Point(256, 24);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(48, 48);
            this.button4.TabIndex = 47;
            this.button4.Text = "4";
            this.button4.Click += new System.EventHandler(this.button_Click);
            // 
            // button5
            // 
            this.button5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button5.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button5.Location = new System.Drawing.Point(309, 24);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(48, 48);
            this.button5.TabIndex = 46;
            this.button5.Text = "5";
            this.button5.Click += new System.EventHandler(this.button_Click);
            // 
            // button6
            // 
            this.button6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button6.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button6.Location = new System.Drawing.Point(95, 78);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(48, 48);
            this.button6.TabIndex = 45;
            this.button6.Text = "6";
            this.button6.Click += new System.EventHandler(this.button_Click);
            // 
            // button3
            // 
            this.button3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button3.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button3.Location = new System.Drawing.Point(202, 24);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(48, 48);
            this.button3.TabIndex = 44;
            this.button3.Text = "3";
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button2.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button2.Location = new System.Drawing.Point(148, 24);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(48, 48);
            this.button2.TabIndex = 43;
            this.button2.Text = "2";
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(95, 24);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(48, 48);
            this.button1.TabIndex = 41;
            this.button1.Text = "1";
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // KeyLBL
            // 
            this.KeyLBL.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.KeyLBL.BackColor = System.Drawing.SystemColors.Window;
            this.KeyLBL.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.KeyLBL.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.KeyLBL.Location = new System.Drawing.Point(87, 83);
            this.KeyLBL.Name = "KeyLBL";
            this.KeyLBL.Size = new System.Drawing.Size(128, 20);
            this.KeyLBL.Text = "Key";
            // 
            // CodeLBL
            // 
            this.CodeLBL.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CodeLBL.BackColor = System.Drawing.SystemColors.Window;
            this.CodeLBL.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.CodeLBL.ForeColor = System.Drawing.SystemColors.WindowText;
            this.CodeLBL.Location = new System.Drawing.Point(87, 49);
            this.CodeLBL.Name = "CodeLBL";
            this.CodeLBL.Size = new System.Drawing.Size(128, 20);
            this.CodeLBL.Text = "Code";
            // 
            // ModuleLBL
            // 
            this.ModuleLBL.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ModuleLBL.BackColor = System.Drawing.SystemColors.Window;
            this.ModuleLBL.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ModuleLBL.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ModuleLBL.Location = new System.Drawing.Point(87, 15);
            this.ModuleLBL.Name = "ModuleLBL";
            this.ModuleLBL.Size = new System.Drawing.Size(128, 20);
            this.ModuleLBL.Text = "Module";
            // 
            // ModuleTXT
            // 
            this.ModuleTXT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ModuleTXT.BackColor = System.Drawing.SystemColors.Window;
            this.ModuleTXT.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ModuleTXT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ModuleTXT.Location = new System.Drawing.Point(224, 12);
            this.ModuleTXT.Name = "ModuleTXT";
            this.ModuleTXT.Size = new System.Drawing.Size(329, 26);
            // 
            // KeyTXT
            // 
            this.KeyTXT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.KeyTXT.BackColor = System.Drawing.SystemColors.Window;
            this.KeyTXT.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.KeyTXT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.KeyTXT.Location = new System.Drawing.Point(224, 80);
            this.KeyTXT.Name = "KeyTXT";
            this.KeyTXT.Size = new System.Drawing.Size(329, 26);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.BackColor = System.Drawing.SystemColors.Window;
            this.ButtonPanel.Controls.Add(this.button1);
            this.ButtonPanel.Controls.Add(this.button2);
            this.ButtonPanel.Controls.Add(this.button3);
            this.ButtonPanel.Controls.Add(this.button4);
            this.ButtonPanel.Controls.Add(this.button5);
            this.ButtonPanel.Controls.Add(this.button6);
            this.ButtonPanel.Controls.Add(this.button7);
            this.ButtonPanel.Controls.Add(this.button8);
            this.ButtonPanel.Controls.Add(this.button9);
            this.ButtonPanel.Controls.Add(this.button0);
            this.ButtonPanel.Controls.Add(this.EscBTN);
            this.ButtonPanel.Controls.Add(this.OkBTN);
            this.ButtonPanel.Controls.Add(this.CancBTN);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 150);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(640, 150);
            // 
            // MessagePanel
            // 
            this.MessagePanel.BackColor = System.Drawing.SystemColors.Window;
            this.MessagePanel.Controls.Add(this.MsgTXT);
            this.MessagePanel.Controls.Add(this.MsgBTN);
            this.MessagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MessagePanel.Location = new System.Drawing.Point(0, 300);
            this.MessagePanel.Name = "MessagePanel";
            this.MessagePanel.Size = new System.Drawing.Size(640, 150);
            this.MessagePanel.Visible = false;
            // 
            // MsgTXT
            // 
            this.MsgTXT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.MsgTXT.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.MsgTXT.ForeColor = System.Drawing.Color.Black;
            this.MsgTXT.Location = new System.Drawing.Point(95, 17);
            this.MsgTXT.Name = "MsgTXT";
            this.MsgTXT.Size = new System.Drawing.Size(450, 50);
            this.MsgTXT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MsgBTN
            // 
            this.MsgBTN.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.MsgBTN.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.MsgBTN.Location = new System.Drawing.Point(247, 90);
            this.MsgBTN.Name = "MsgBTN";
            this.MsgBTN.Size = new System.Drawing.Size(145, 46);
            this.MsgBTN.TabIndex = 53;
            this.MsgBTN.Text = "OK";
            this.MsgBTN.Click += new System.EventHandler(this.MsgBTN_Click);
            // 
            // CodeTXT
            // 
            this.CodeTXT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CodeTXT.BackColor = System.Drawing.SystemColors.Window;
            this.CodeTXT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.CodeTXT.Location = new System.Drawing.Point(224, 47);
            this.CodeTXT.Name = "CodeTXT";
            this.CodeTXT.Size = new System.Drawing.Size(329, 26);
            this.CodeTXT.TabIndex = 9;
            // 
            // pBackground
            // 
            this.pBackground.BackColor = System.Drawing.SystemColors.Window;
            this.pBackground.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBackground.Location = new System.Drawing.Point(0, 0);
            this.pBackground.Name = "pBackground";
            this.pBackground.Size = new System.Drawing.Size(640, 150);
            // 
            // pBtnIP
            // 
            this.pBtnIP.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pBtnIP.BackColor = System.Drawing.Color.White;
            this.pBtnIP.Enabled = false;
            this.pBtnIP.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pBtnIP.ForeColor = System.Drawing.Color.Black;
            this.pBtnIP.Location = new System.Drawing.Point(142, 456);
            this.pBtnIP.Name = "pBtnIP";
            this.pBtnIP.Size = new System.Drawing.Size(173, 21);
            this.pBtnIP.TabIndex = 26;
            this.pBtnIP.Text = "ip";
            this.pBtnIP.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleLeft;
            // 
            // pSealStatus
            // 
            this.pSealStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pSealStatus.BackColor = System.Drawing.Color.White;
            this.pSealStatus.Enabled = false;
            this.pSealStatus.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pSealStatus.ForeColor = System.Drawing.Color.Black;
            this.pSealStatus.Location = new System.Drawing.Point(3, 456);
            this.pSealStatus.Name = "pSealStatus";
            this.pSealStatus.Size = new System.Drawing.Size(133, 21);
            this.pSealStatus.TabIndex = 25;
            this.pSealStatus.Text = "seal";
            this.pSealStatus.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleLeft;
            // 
            // pDateTime
            // 
            this.pDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pDateTime.BackColor = System.Drawing.Color.White;
            this.pDateTime.Enabled = false;
            this.pDateTime.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pDateTime.ForeColor = System.Drawing.Color.Black;
            this.pDateTime.Location = new System.Drawing.Point(321, 456);
            this.pDateTime.Name = "pDateTime";
            this.pDateTime.Size = new System.Drawing.Size(312, 21);
            this.pDateTime.TabIndex = 24;
            this.pDateTime.Text = "date";
            this.pDateTime.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleRight;
            // 
            // KeyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pBtnIP);
            this.Controls.Add(this.pSealStatus);
            this.Controls.Add(this.pDateTime);
            this.Controls.Add(this.MessagePanel);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.ModuleTXT);
            this.Controls.Add(this.CodeTXT);
            this.Controls.Add(this.KeyTXT);
            this.Controls.Add(this.ModuleLBL);
            this.Controls.Add(this.CodeLBL);
            this.Controls.Add(this.KeyLBL);
            this.Controls.Add(this.pBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeyForm";
            this.Text = "KeyForm";
            this.ButtonPanel.ResumeLayout(false);
            this.MessagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBtnIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSealStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pDateTime)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
