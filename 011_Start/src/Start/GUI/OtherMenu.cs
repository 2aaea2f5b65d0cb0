/*
 * Two full-screen wizard forms that walk the user through a confirm-then-act flow with Back and
 * Next image buttons over panels that share the same area. GhostRestoreForm keeps its step in an
 * enum field. It first asks yes/no about deleting a customized directory, then takes a directory
 * and file to restore with progress shown in the message panel, and a final Next closes it.
 * CloseForm uses the visibility of its Back button as its step marker. Its yes/no prompt, when
 * confirmed, calls ProcessManager.startAccessManager(false) and shows the result, after which Next
 * closes. Exceptions from the delete, restore and lock calls are caught and logged rather than
 * propagated.
 */
using Renvaren.Controls.OutlookControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// Form restoring a system image
    /// </summary>
    public class GhostRestoreForm : Form
    {
        private System.ComponentModel.IContainer components;
        private ImageButton pBtnBack;
        private ImageButton pBtnNext;
        /// <summary>
        /// The three panels all sit at (0,0) with size 640x358, so which page the user sees is
        /// decided only by their Visible flags.
        /// </summary>
        private GhostRestorePanel pPnlRestore;
        private MessagePanel pPnlMsg;
        private YesNoPanel pPnlYesNo;

        /// <summary>
        /// Never assigned before the first click, so it starts at the enum's default,
        /// CustomizedDelete, and the first Next click handles the delete prompt.
        /// </summary>
        private ProcedureStatus pStatus;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GhostRestoreForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlRestore = new GhostRestorePanel();
            this.pPnlMsg = new MessagePanel();
            this.pPnlYesNo = new YesNoPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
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
            this.pBtnNext.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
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
            // GhostRestoreForm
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
            this.Name = "GhostRestoreForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GhostRestoreForm()
        {
            InitializeComponent();

            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            Location = new Point((workingArea.Width - Width) / 2, (workingArea.Height - Height) / 2);
            // Bounds replaces both position and size, so the borderless form covers the primary
            // screen's working area.
            Bounds = workingArea;

            // The form opens on the yes/no page; the restore and message pages stay hidden until
            // Next is pressed.
            pPnlYesNo.LabelText = StartResourceManager.Instance.GetString("Customized_delete");
            pPnlYesNo.Visible = true;
            pPnlMsg.Visible = false;
            pPnlRestore.Visible = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Button next event handler
        /// </summary>
        private void pBtnNext_Click(object sender, EventArgs e)
        {
            switch (pStatus)
            {
                case ProcedureStatus.CustomizedDelete:
                    // If GetChoice returns false, the delete is skipped but the code below still
                    // advances to the restore step.
                    if (pPnlYesNo.GetChoice())
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            pBtnBack.Visible = false;
                            pBtnNext.Visible = true;
                            // Repaints now, because the delete runs on the UI thread and the
                            // hidden Back button and wait cursor would otherwise not show until it
                            // finishes.
                            this.Refresh();

                            FileSystemManager.DeleteDirectory("\\nand_flash\\extern\\customized");
                        }
                        catch (Exception exc)
                        {
                            // A failed delete is only logged and the wizard still moves on to the
                            // restore page.
                            ApplicationLogger.WriteLog("Customize delete error: " + exc.Message);
                        }
                    }

                    pBtnNext.Visible = true;
                    Cursor.Current = Cursors.Default;
                    // The move to Restore happens whatever the choice and whatever the delete
                    // outcome.
                    pStatus = ProcedureStatus.Restore;
                    pPnlRestore.Visible = true;
                    pPnlMsg.Visible = true;
                    pPnlMsg.ProgressBarVisible = false;

                    pPnlYesNo.Visible = false;
                    break;

                case ProcedureStatus.Restore:
                    String FileName = pPnlRestore.GetFileName();
                    String DirName = pPnlRestore.GetDirName();
                    // With no directory or file chosen, the click does nothing and the form stays
                    // on the restore page so the user can pick again.
                    if (string.IsNullOrEmpty(DirName) || string.IsNullOrEmpty(FileName))
                        return;
                    pBtnBack.Visible = false;
                    pPnlRestore.Visible = false;
                    pPnlMsg.Visible = true;
                    pPnlMsg.ProgressBarVisible = true;
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_progress");
                    pBtnNext.Visible = false;
                    this.Refresh();

                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The message panel's ProgressDelegate is passed as the progress callback
                        // so the panel can reflect restore progress.
                        UpdateManager.GhostRestore(DirName, FileName, new Renvaren.IO.Zip.ProgressDelegate(pPnlMsg.ProgressDelegate));

                        pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_ok");
                        ConfigurationLogger.WriteLog("System image restored", true);
                        ApplicationLogger.WriteLog("System image restored");
                    }
                    catch (Exception exc)
                    {
                        // The exception text is appended directly to the localized error prefix.
                        pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_err") + exc.Message;
                        ApplicationLogger.WriteLog("System image restored error: " + exc.Message);
                    }
                    finally
                    {
                        pPnlMsg.ProgressBarVisible = false;
                        pBtnNext.Visible = true;
                        // Runs on success and failure alike; Back stays hidden, so the next Next
                        // click, which closes the form, is the only way out.
                        pStatus = ProcedureStatus.End;
                        Cursor.Current = Cursors.Default;
                    }

                    break;

                case ProcedureStatus.End:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Button back event handler
        /// </summary>
        private void pBtnBack_Click(object sender, EventArgs e)
        {
            // Closes at any step without running any remaining actions.
            Close();
        }

        /// <summary>
        /// Represents ProcedureStatus
        /// </summary>
        private enum ProcedureStatus
        {
            /// <summary>
            /// Member order matters: CustomizedDelete must stay first because it is the default
            /// value pStatus starts with.
            /// </summary>
            CustomizedDelete,
            Restore,
            End
        }
    }

    /// <summary>
    /// Form confirming the system lock
    /// </summary>
    public class CloseForm : Form
    {
        private System.ComponentModel.IContainer components;
        private ImageButton pBtnBack;
        private ImageButton pBtnNext;
        private YesNoPanel pPnlYesNo;
        private MessagePanel pPnlMsg;

        /// <summary>
        /// Constructor
        /// </summary>
        public CloseForm()
        {
            InitializeComponent();

            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            Location = new Point((workingArea.Width - Width) / 2, (workingArea.Height - Height) / 2);
            Bounds = workingArea;

            // Overrides the designer's "UpdateForm" title.
            Text = "Start";
            pPnlYesNo.LabelText = StartResourceManager.Instance.GetString("Close_request");
            pPnlYesNo.Visible = true;
            pPnlMsg.Visible = false;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Button next event handler
        /// </summary>
        private void pBtnNext_Click(object sender, EventArgs e)
        {
            // Back is visible only while the prompt is pending; it is hidden at the first
            // confirmed click and never shown again, so later Next clicks fall through to Close.
            if (pBtnBack.Visible)
            {
                // Answering no skips the lock entirely and closes the form.
                if (pPnlYesNo.GetChoice())
                {
                    pBtnBack.Visible = false;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        pBtnNext.Visible = false;
                        // If this call throws, the Yes/No panel is still shown until the catch
                        // block hides it.
                        ProcessManager.startAccessManager(false);
                        pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Close_ok");
                        pPnlYesNo.Visible = false;
                        pPnlMsg.Visible = true;
                        pPnlMsg.ProgressBarVisible = false;
                        this.Refresh();
                    }
                    catch (Exception ex)
                    {
                        // On failure the Yes/No panel is hidden and the message panel shows the
                        // error text.
                        pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Close_err") + ex.Message;
                        pPnlYesNo.Visible = false;
                        pPnlMsg.Visible = true;
                        pPnlMsg.ProgressBarVisible = false;
                        ApplicationLogger.WriteLog("System lock error: " + ex.Message);
                    }
                    finally
                    {
                        // Next is shown again in both outcomes so the user can dismiss the result
                        // page.
                        pBtnNext.Visible = true;
                        Cursor.Current = Cursors.Default;
                    }

                    // Returning keeps the form open so the success or error text stays visible
                    // until Next is pressed again.
                    return;
                }
            }

            Close();
        }

        /// <summary>
        /// Button back event handler
        /// </summary>
        private void pBtnBack_Click(object sender, EventArgs e)
        {
            // Closes without locking, whatever the current page.
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloseForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlMsg = new MessagePanel();
            this.pPnlYesNo = new YesNoPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.pBtnBack.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnBack.ImageDefault")));
            this.pBtnBack.Location = new System.Drawing.Point(471, 397);
            this.pBtnBack.Name = "pBtnBack";
            this.pBtnBack.PressedBackColor = System.Drawing.SystemColors.Menu;
            this.pBtnBack.PressedBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnBack.PressedForeColor = System.Drawing.SystemColors.MenuText;
            this.pBtnBack.Size = new System.Drawing.Size(80, 80);
            this.pBtnBack.TabIndex = 2;
            this.pBtnBack.Click += new System.EventHandler(this.pBtnBack_Click);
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
            this.pBtnNext.TabIndex = 3;
            this.pBtnNext.Click += new System.EventHandler(this.pBtnNext_Click);
            // 
            // pPnlMsg
            // 
            this.pPnlMsg.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pPnlMsg.Name = "pPnlMsg";
            this.pPnlMsg.Size = new System.Drawing.Size(640, 358);
            this.pPnlMsg.TabIndex = 0;
            // 
            // pPnlYesNo
            // 
            this.pPnlYesNo.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlYesNo.Location = new System.Drawing.Point(0, 0);
            this.pPnlYesNo.Name = "pPnlYesNo";
            this.pPnlYesNo.Size = new System.Drawing.Size(640, 358);
            this.pPnlYesNo.TabIndex = 1;
            // 
            // CloseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pPnlMsg);
            this.Controls.Add(this.pPnlYesNo);
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "CloseForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
