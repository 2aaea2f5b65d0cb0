/*
 * Runs a three-step restore wizard on one full-screen form. A yes/no panel first asks whether to
 * delete the customized directory. A restore panel then collects a file, a directory and checked
 * items for UpdateManager.BackupRestore, and a message panel reports the outcome. The three panels
 * share the same area, with one shown at a time. pStatus holds the current step, and each Next
 * click acts on that step and moves to the next one; Back closes the form whenever it is visible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Renvaren.Controls.OutlookControls;

namespace Start.GUI
{
    public class RestoreForm : Form
    {
        /// <summary>
        /// Steps in wizard order. CustomizedDelete is 0, so it is the default value of pStatus and
        /// the step a new form starts on.
        /// </summary>
        private enum ProcedureStatus
        {
            CustomizedDelete = 0,
            Restore,
            End
        }

        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;
        private RestorePanel pPnlRestore;
        private MessagePanel pPnlMsg;
        private YesNoPanel pPnlYesNo;
        private ProcedureStatus pStatus;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlRestore = new Start.GUI.RestorePanel();
            this.pPnlMsg = new Start.GUI.MessagePanel();
            this.pPnlYesNo = new Start.GUI.YesNoPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.Font = new System.Drawing.Font("Arial", 11F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular));
            this.pBtnBack.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnBack.ImageDefault")));
            this.pBtnBack.Location = new System.Drawing.Point(471, 397);
            this.pBtnBack.Name = "pBtnBack";
            this.pBtnBack.PressedBackColor = System.Drawing.SystemColors.Menu;
            this.pBtnBack.PressedBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnBack.PressedForeColor = System.Drawing.SystemColors.MenuText;
            this.pBtnBack.Size = new System.Drawing.Size(80, 80);
            this.pBtnBack.TabIndex = 0;
            this.pBtnBack.Click += new System.EventHandler(this.pBtnBack_Click);
            // 
            // pBtnNext
            // 
            this.pBtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnNext.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnNext.Font = new System.Drawing.Font("Arial", 11F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular));
            this.pBtnNext.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnNext.ImageDefault")));
            this.pBtnNext.Location = new System.Drawing.Point(557, 397);
            this.pBtnNext.Name = "pBtnNext";
            this.pBtnNext.PressedBackColor = System.Drawing.SystemColors.Menu;
            this.pBtnNext.PressedBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnNext.PressedForeColor = System.Drawing.SystemColors.MenuText;
            this.pBtnNext.Size = new System.Drawing.Size(80, 80);
            this.pBtnNext.TabIndex = 1;
            this.pBtnNext.Click += new System.EventHandler(this.pBtnNext_Click);
            // 
            // pPnlRestore
            // 
            this.pPnlRestore.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlRestore.Location = new System.Drawing.Point(0, 0);
            this.pPnlRestore.Name = "pPnlRestore";
            this.pPnlRestore.Size = new System.Drawing.Size(640, 358);
            this.pPnlRestore.TabIndex = 2;
            // 
            // pPnlMsg
            // 
            this.pPnlMsg.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pPnlMsg.Name = "pPnlMsg";
            this.pPnlMsg.Size = new System.Drawing.Size(640, 358);
            this.pPnlMsg.TabIndex = 3;
            // 
            // pPnlYesNo
            // 
            this.pPnlYesNo.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlYesNo.Location = new System.Drawing.Point(0, 0);
            this.pPnlYesNo.Name = "pPnlYesNo";
            this.pPnlYesNo.Size = new System.Drawing.Size(640, 358);
            this.pPnlYesNo.TabIndex = 4;
            // 
            // RestoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.Controls.Add(this.pPnlRestore);
            this.Controls.Add(this.pPnlMsg);
            this.Controls.Add(this.pPnlYesNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "RestoreForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);
        }

        public RestoreForm()
        {
            InitializeComponent();

            // resize the form
            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point((r.Width - this.Width) / 2, (r.Height - this.Height) / 2);
            // Makes the form fill the primary screen's working area.
            this.Bounds = r;

            // The first step shown is the customized-delete question; the other two panels stay
            // hidden until Next is clicked.
            pPnlYesNo.LabelText = StartResourceManager.Instance.GetString("Customized_delete");
            pPnlYesNo.Visible = true;
            pPnlMsg.Visible = false;
            pPnlRestore.Visible = false;

            // return to original cursor
            Cursor.Current = Cursors.Default;
        }

        private void pBtnNext_Click(object sender, EventArgs e)
        {
            switch(pStatus)
            {
                case ProcedureStatus.CustomizedDelete:
                    // The directory is deleted only when the user chose yes. Either way the code
                    // below moves on to the Restore step.
                    if(pPnlYesNo.GetChoice())
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            pBtnBack.Visible = false;
                            pBtnNext.Visible = true;
                            // Repaints now so the button changes show before the delete blocks the
                            // UI thread.
                            Refresh();
                            FileSystemManager.DeleteDirectory("\\nand_flash\\extern\\customized");
                        }
                        catch(Exception x)
                        {
                            // A failed delete is only logged; the wizard still advances to
                            // Restore.
                            ApplicationLogger.WriteLog("Customize delete error: " + x.Message);
                        }
                    }
                    pBtnNext.Visible = true;
                    pBtnBack.Visible = true;
                    Cursor.Current = Cursors.Default;
                    pStatus = ProcedureStatus.Restore;
                    pPnlRestore.Visible = true;
                    pPnlMsg.Visible = false;
                    pPnlMsg.ProgressBarVisible = false;
                    pPnlYesNo.Visible = false;
                    break;
                case ProcedureStatus.Restore:
                    string fileName = pPnlRestore.GetFileName();
                    string dirName = pPnlRestore.GetDirName();
                    // If any input is missing, the click does nothing and the restore panel stays
                    // open with pStatus unchanged, so the user can fix the input and press Next
                    // again.
                    if(string.IsNullOrEmpty(fileName) || pPnlRestore.GetCheckedItems().Count <= 0 ||
                        string.IsNullOrEmpty(dirName))
                    {
                        return;
                    }
                    pBtnBack.Visible = false;
                    pPnlRestore.Visible = false;
                    pPnlMsg.Visible = true;
                    pPnlMsg.ProgressBarVisible = false;
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_progress");
                    pBtnNext.Visible = false;
                    // Forces the progress message to paint before BackupRestore runs on this
                    // thread.
                    Refresh();
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        UpdateManager.BackupRestore(pPnlRestore.GetCheckedItems(), fileName, dirName);
                        pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_ok");
                        ConfigurationLogger.WriteLog("Configuration restored", true);
                        ApplicationLogger.WriteLog("Configuration restored");
                    }
                    catch(Exception x)
                    {
                        // The exception message is appended to the localized error text so the
                        // user sees the cause.
                        pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_err") + x.Message;
                        ApplicationLogger.WriteLog("Configuration restored error: " + x.Message);
                    }
                    finally
                    {
                        pBtnNext.Visible = true;
                        Cursor.Current = Cursors.Default;
                        // The wizard reaches End on both success and failure, so the next click
                        // closes the form.
                        pStatus = ProcedureStatus.End;
                    }
                    break;
                case ProcedureStatus.End:
                    this.Close();
                    break;
            }
        }

        private void pBtnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
