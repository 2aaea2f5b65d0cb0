/*
 * Runs one export or image-creation step, chosen by the Actions value given to the constructor.
 * The constructor only sets the device page title. The first Next click reads the device from
 * StartUpdatePanel, switches to MessagePanel, calls the matching UpdateManager method on the UI
 * thread, then shows and logs the outcome. Back's visibility doubles as the state: once it is
 * hidden, Next closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// Writes the log export (EXP_LOG), the alibi memory export (EXP_MPP) or a terminal image
    /// (GHOST_BKP) to the chosen storage device. Next runs it and shows the result; the next Next
    /// closes.
    /// </summary>
    public class GhostForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;
        private StartUpdatePanel pPnlDevice;
        private MessagePanel pPnlMsg;
        /// <summary>
        /// Fixed at construction. Both the title switch and the Next handler branch on it, and any
        /// value other than EXP_LOG or EXP_MPP is handled as image creation.
        /// </summary>
        private Actions pAction;

        public GhostForm(Actions action)
        {
            InitializeComponent();
            Bounds = Screen.PrimaryScreen.WorkingArea;
            Text = "Start";
            pAction = action;

            switch (action)
            {
                case Actions.EXP_LOG:
                    pPnlDevice.SetText(StartResourceManager.Instance.GetString("Export_Log"));
                    break;
                case Actions.EXP_MPP:
                    pPnlDevice.SetText(StartResourceManager.Instance.GetString("Export_MPP"));
                    break;
                default:
                    pPnlDevice.SetText(StartResourceManager.Instance.GetString("Ghost"));
                    break;
            }
            pPnlDevice.pLblDevice.Text = StartResourceManager.Instance.GetString("ChooseDestDevice");
            pPnlDevice.Visible = true;
            pPnlMsg.Visible = false;
            pPnlMsg.ProgressBarVisible = false;

            Cursor.Current = Cursors.Default;
        }

        private void pBtnNext_Click(object sender, EventArgs e)
        {
            // Only the run below hides Back, so a hidden Back means the operation has already run
            // and this is the closing click.
            if (!pBtnBack.Visible)
            {
                Close();
                return;
            }
            // Only image creation gets a progress bar and the Clone_* texts; both exports use the
            // Export_* texts.
            bool ghost = pAction == Actions.GHOST_BKP;
            string device = pPnlDevice.GetDevice();

            pBtnBack.Visible = false;
            // Next is hidden while the operation runs and shown again in finally, so it cannot
            // start a second run. Back stays hidden, which selects the close branch on the next
            // click.
            pBtnNext.Visible = false;
            pPnlDevice.Visible = false;
            pPnlMsg.Visible = true;
            pPnlMsg.ProgressBarVisible = ghost;
            pPnlMsg.LabelText = StartResourceManager.Instance.GetString(ghost ? "Clone_progress" : "Export_progress");
            // The operation below blocks the UI thread, so the page switch is painted now;
            // otherwise it would not appear until the work ends.
            Refresh();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                switch (pAction)
                {
                    case Actions.EXP_LOG:
                        UpdateManager.ExportLog(device);
                        break;
                    case Actions.EXP_MPP:
                        UpdateManager.ExportMPP(device);
                        break;
                    default:
                        // The panel's ProgressDelegate moves the bar as the zip work reports its
                        // done and total counts.
                        UpdateManager.GhostCreation(device, new Renvaren.IO.Zip.ProgressDelegate(pPnlMsg.ProgressDelegate));
                        ConfigurationLogger.WriteLog("System image created", true);
                        break;
                }
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString(ghost ? "Clone_ok" : "Export_ok");
                ApplicationLogger.WriteLog(pAction + " to " + device);
            }
            catch (Exception ex)
            {
                // The localised error text is followed directly by the exception message, with
                // nothing in between.
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString(ghost ? "Clone_err" : "Export_err") + ex.Message;
                ApplicationLogger.WriteLog(pAction + " error: " + ex.Message);
            }
            finally
            {
                // Besides hiding the bar and its title, this resets the bar to zero, on success
                // and on failure alike.
                pPnlMsg.ProgressBarVisible = false;
                pBtnNext.Visible = true;
                Cursor.Current = Cursors.Default;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GhostForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlDevice = new StartUpdatePanel();
            this.pPnlMsg = new MessagePanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnBack.ImageDefault")));
            this.pBtnBack.Location = new System.Drawing.Point(471, 397);
            this.pBtnBack.Name = "pBtnBack";
            this.pBtnBack.Size = new System.Drawing.Size(80, 80);
            this.pBtnBack.TabIndex = 0;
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
            this.pBtnNext.TabIndex = 1;
            this.pBtnNext.Click += new System.EventHandler(this.pBtnNext_Click);
            // 
            // pPnlDevice
            // 
            this.pPnlDevice.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlDevice.Location = new System.Drawing.Point(0, 0);
            this.pPnlDevice.Name = "pPnlDevice";
            this.pPnlDevice.Size = new System.Drawing.Size(640, 358);
            this.pPnlDevice.TabIndex = 2;
            // 
            // pPnlMsg
            // 
            this.pPnlMsg.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pPnlMsg.Name = "pPnlMsg";
            this.pPnlMsg.Size = new System.Drawing.Size(640, 358);
            this.pPnlMsg.TabIndex = 3;
            // 
            // GhostForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.Controls.Add(this.pPnlDevice);
            this.Controls.Add(this.pPnlMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GhostForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
