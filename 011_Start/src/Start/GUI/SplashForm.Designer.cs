namespace Start.GUI
{
    partial class SplashForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            this.WaitTimer = new System.Windows.Forms.Timer();
            this.pLblMessage = new System.Windows.Forms.Label();
            this.pPicBackground = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnIP = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pSealStatus = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pDateTime = new Renvaren.Controls.OutlookControls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.pPicBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSealStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pDateTime)).BeginInit();
            this.SuspendLayout();
            // 
            // WaitTimer
            // 
            this.WaitTimer.Interval = 5000;
            this.WaitTimer.Tick += new System.EventHandler(this.startSystem);
            // 
            // pLblMessage
            // 
            this.pLblMessage.BackColor = System.Drawing.Color.White;
            this.pLblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pLblMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblMessage.ForeColor = System.Drawing.Color.Black;
            this.pLblMessage.Location = new System.Drawing.Point(0, 198);
            this.pLblMessage.Name = "pLblMessage";
            this.pLblMessage.Size = new System.Drawing.Size(640, 100);
            this.pLblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pPicBackground
            // 
            this.pPicBackground.AutoTransparent = false;
            this.pPicBackground.BackColor = System.Drawing.Color.White;
            this.pPicBackground.BorderColor = System.Drawing.SystemColors.InactiveBorder;
            this.pPicBackground.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPicBackground.FocusedBorderColor = System.Drawing.Color.White;
            this.pPicBackground.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.pPicBackground.ForeColor = System.Drawing.Color.White;
            this.pPicBackground.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pPicBackground.ImageDefault")));
            this.pPicBackground.Location = new System.Drawing.Point(0, 0);
            this.pPicBackground.Name = "pPicBackground";
            this.pPicBackground.PressedBackColor = System.Drawing.Color.White;
            this.pPicBackground.PressedBorderColor = System.Drawing.Color.White;
            this.pPicBackground.PressedForeColor = System.Drawing.Color.White;
            this.pPicBackground.Size = new System.Drawing.Size(640, 198);
            this.pPicBackground.StretchImage = true;
            this.pPicBackground.TabIndex = 25;
            this.pPicBackground.VistaButtonInflate = new System.Drawing.Size(0, 0);
            this.pPicBackground.Click += new System.EventHandler(this.SplashForm_Click);
            // 
            // pBtnIP
            // 
            this.pBtnIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pBtnIP.BackColor = System.Drawing.Color.White;
            this.pBtnIP.Enabled = false;
            this.pBtnIP.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pBtnIP.ForeColor = System.Drawing.Color.Black;
            this.pBtnIP.Location = new System.Drawing.Point(142, 451);
            this.pBtnIP.Name = "pBtnIP";
            this.pBtnIP.Size = new System.Drawing.Size(173, 21);
            this.pBtnIP.TabIndex = 23;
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
            this.pSealStatus.Location = new System.Drawing.Point(3, 451);
            this.pSealStatus.Name = "pSealStatus";
            this.pSealStatus.Size = new System.Drawing.Size(133, 21);
            this.pSealStatus.TabIndex = 20;
            this.pSealStatus.Text = "status";
            this.pSealStatus.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleLeft;
            // 
            // pDateTime
            // 
            this.pDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pDateTime.BackColor = System.Drawing.Color.White;
            this.pDateTime.Enabled = false;
            this.pDateTime.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pDateTime.ForeColor = System.Drawing.Color.Black;
            this.pDateTime.Location = new System.Drawing.Point(200, 450);
            this.pDateTime.Name = "pDateTime";
            this.pDateTime.Size = new System.Drawing.Size(312, 21);
            this.pDateTime.TabIndex = 17;
            this.pDateTime.Text = "date";
            this.pDateTime.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleRight;
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pLblMessage);
            this.Controls.Add(this.pPicBackground);
            this.Controls.Add(this.pBtnIP);
            this.Controls.Add(this.pSealStatus);
            this.Controls.Add(this.pDateTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "SplashForm";
            this.Text = "SplashForm";
            this.Click += new System.EventHandler(this.SplashForm_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pPicBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSealStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pDateTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer WaitTimer;
        private System.Windows.Forms.Label pLblMessage;
        private Renvaren.Controls.OutlookControls.ImageButton pPicBackground;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnIP;
        private Renvaren.Controls.OutlookControls.ImageButton pSealStatus;
        private Renvaren.Controls.OutlookControls.ImageButton pDateTime;
    }
}
