namespace Start.GUI
{
    partial class OptManagerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptManagerForm));
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlOpt = new Start.GUI.OptPanel();
            this.pPnlMsg = new Start.GUI.MessagePanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnNext
            // 
            this.pBtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnNext.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnNext.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.pBtnNext.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnNext.ImageDefault")));
            this.pBtnNext.Location = new System.Drawing.Point(557, 397);
            this.pBtnNext.Name = "pBtnNext";
            this.pBtnNext.PressedBackColor = System.Drawing.SystemColors.Menu;
            this.pBtnNext.PressedBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnNext.PressedForeColor = System.Drawing.SystemColors.MenuText;
            this.pBtnNext.Size = new System.Drawing.Size(80, 80);
            this.pBtnNext.TabIndex = 0;
            this.pBtnNext.Click += new System.EventHandler(this.pBtnNext_Click);
            // 
            // pPnlOpt
            // 
            this.pPnlOpt.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlOpt.Location = new System.Drawing.Point(0, 0);
            this.pPnlOpt.Name = "pPnlOpt";
            this.pPnlOpt.Size = new System.Drawing.Size(640, 358);
            this.pPnlOpt.TabIndex = 2;
            // 
            // pPnlMsg
            // 
            this.pPnlMsg.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pPnlMsg.Name = "pPnlMsg";
            this.pPnlMsg.Size = new System.Drawing.Size(640, 358);
            this.pPnlMsg.TabIndex = 3;
            // 
            // OptManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pBtnNext);
            this.Controls.Add(this.pPnlOpt);
            this.Controls.Add(this.pPnlMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "OptManagerForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;
        private Start.GUI.OptPanel pPnlOpt;
        private Start.GUI.MessagePanel pPnlMsg;
    }
}
