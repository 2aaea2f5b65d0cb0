/*
 * Lets the user pick the operating mode from MODES and, for the two online modes only, a timeout
 * in seconds. The constructor fills both controls from LaunchManager's files. Next writes the
 * mode, writes the timeout only when the mode is online, logs the choice and closes. Back closes
 * with nothing written. The timeout box is enabled only while an online mode is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// Operating mode of the application (launch.txt) and, for the online modes only, the timeout
    /// (timeout.txt). Next saves both and closes; Back closes without saving.
    /// </summary>
    public class ApplicationCfgForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;
        private Label pLblText;
        private Label pLblMode;
        private ComboBox pComboMode;
        private Label pLblTimeout;
        private NumericUpDown pNumTimeout;

        /// <summary>
        /// The combo box lists the modes in this order, so an index into this array is also an
        /// index into the combo box.
        /// </summary>
        private static readonly string[] MODES = new string[] {
            LaunchManager.STANDALONE_DEFAULT, LaunchManager.STANDALONE_SILENT, LaunchManager.STANDALONE_CONSOLE,
            LaunchManager.STANDALONE_CONFIG, LaunchManager.STANDALONE_UMF, LaunchManager.ONLINE_UMF, LaunchManager.ONLINE_MF_SILENT };

        public ApplicationCfgForm()
        {
            InitializeComponent();
            // The form fills the screen's working area, replacing the 640x480 client size set in
            // the designer code.
            Bounds = Screen.PrimaryScreen.WorkingArea;
            Text = "Start";

            pLblText.Text = StartResourceManager.Instance.GetString("ApplicationCfg");
            pLblMode.Text = StartResourceManager.Instance.GetString("ApplicationCfgText");
            pLblTimeout.Text = "Timeout (s) - " + StartResourceManager.Instance.GetString("OnlyOnline");
            pComboMode.Items.AddRange(MODES);
            // The handler is attached before SelectedIndex is set, so the first selection already
            // enables or disables the timeout box.
            pComboMode.SelectedIndexChanged += new EventHandler(pComboMode_SelectedIndexChanged);
            // A launch file value that is not in MODES gives IndexOf -1, which is clamped to 0,
            // the first mode.
            pComboMode.SelectedIndex = Math.Max(0, Array.IndexOf(MODES, LaunchManager.ReadLaunchFile()));

            int timeout;
            // The value is clamped to the box's 0..3600 range, e.g. 5000 becomes 3600 and -5
            // becomes 0. Text that does not parse leaves the box's default value.
            if (Int32.TryParse(LaunchManager.ReadTimeoutFile(), out timeout))
                pNumTimeout.Value = Math.Max(pNumTimeout.Minimum, Math.Min(pNumTimeout.Maximum, timeout));

            Cursor.Current = Cursors.Default;
        }

        private static bool IsOnline(string mode)
        {
            return mode == LaunchManager.ONLINE_UMF || mode == LaunchManager.ONLINE_MF_SILENT;
        }

        private void pComboMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            pNumTimeout.Enabled = IsOnline(pComboMode.Text);
        }

        private void pBtnNext_Click(object sender, EventArgs e)
        {
            LaunchManager.WriteLaunchFile(pComboMode.Text);
            // For the standalone modes timeout.txt is not touched, so any earlier value stays in
            // the file.
            if (IsOnline(pComboMode.Text))
                LaunchManager.WriteTimeoutFile(((int)pNumTimeout.Value).ToString());
            ConfigurationLogger.WriteLog("Application operating mode " + pComboMode.Text, false);
            Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationCfgForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pLblText = new System.Windows.Forms.Label();
            this.pLblMode = new System.Windows.Forms.Label();
            this.pComboMode = new System.Windows.Forms.ComboBox();
            this.pLblTimeout = new System.Windows.Forms.Label();
            this.pNumTimeout = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pNumTimeout)).BeginInit();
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
            // pLblMode
            // 
            this.pLblMode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblMode.Location = new System.Drawing.Point(20, 80);
            this.pLblMode.Name = "pLblMode";
            this.pLblMode.Size = new System.Drawing.Size(600, 30);
            // 
            // pComboMode
            // 
            this.pComboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pComboMode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.pComboMode.Location = new System.Drawing.Point(20, 115);
            this.pComboMode.Name = "pComboMode";
            this.pComboMode.Size = new System.Drawing.Size(600, 30);
            this.pComboMode.TabIndex = 0;
            // 
            // pLblTimeout
            // 
            this.pLblTimeout.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblTimeout.Location = new System.Drawing.Point(20, 180);
            this.pLblTimeout.Name = "pLblTimeout";
            this.pLblTimeout.Size = new System.Drawing.Size(600, 30);
            // 
            // pNumTimeout
            // 
            this.pNumTimeout.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.pNumTimeout.Location = new System.Drawing.Point(20, 215);
            this.pNumTimeout.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.pNumTimeout.Name = "pNumTimeout";
            this.pNumTimeout.Size = new System.Drawing.Size(200, 30);
            this.pNumTimeout.TabIndex = 1;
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
            // ApplicationCfgForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pLblText);
            this.Controls.Add(this.pLblMode);
            this.Controls.Add(this.pComboMode);
            this.Controls.Add(this.pLblTimeout);
            this.Controls.Add(this.pNumTimeout);
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ApplicationCfgForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pNumTimeout)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
