/*
 * Four full-screen, borderless wizard forms for maintenance tasks: factory restore, device
 * start-up patch, configuration backup and a start update. Each form has a Back and a Next image
 * button under two panels that share the same 640x358 area, so toggling Visible decides which
 * panel shows. Next reads the user's input from the input panel and calls UpdateManager, or
 * FileSystemManager in the factory form. The outcome text comes from StartResourceManager and is
 * shown on the MessagePanel, and each form logs through ApplicationLogger. After the work is done,
 * a further Next closes the form, and Back closes it at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Start;

namespace Start.GUI
{
    #region FORM
    #region FactoryForm
    /// <summary>
    /// Two-step wizard: the user first chooses whether to delete the customized directory, then
    /// whether to restore the factory configuration, and pStatus records which question is on
    /// screen.
    /// </summary>
    public class FactoryForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;

        private YesNoPanel pPnlYesNo;
        private MessagePanel pPnlMsg;

        /// <summary>
        /// Never assigned before the first click, so it holds the enum's default value,
        /// CustomizedDelete, the first member.
        /// </summary>
        private ProcedureStatus pStatus;

        #region FORM_HOME_CODE

        #region DISPOSE
        /// <summary>
        /// Member order matters: CustomizedDelete must stay first because it is the zero value that
        /// pStatus starts with.
        /// </summary>
        private enum ProcedureStatus
        {
            CustomizedDelete,
            Restore,
            End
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
        #endregion

        #region INITIALIZE
        /// <summary>
        /// Both panels get location (0,0) and the same size, so they overlap completely; the
        /// constructor and click handlers choose the visible one rather than moving them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FactoryForm));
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
            this.pBtnBack.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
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
            this.pBtnNext.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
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
            // FactoryForm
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
            this.Name = "FactoryForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region CUSTOM_CODE

        #region CONSTRUCTOR
        public FactoryForm()
        {
            InitializeComponent();

            //Set the form in the center of the screen
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            // The centered location is computed first, then Bounds replaces both position and size
            // with the working area. For an 800x600 working area and a 640x480 form, Location
            // becomes (80,60), but the form ends up covering all 800x600.
            this.Location = new System.Drawing.Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
            this.Bounds = rect;

            //default
            this.Text = "Start";
            // The YesNoPanel is reused for both questions; only its label changes between steps.
            pPnlYesNo.LabelText = StartResourceManager.Instance.GetString("Customized_delete");
            pPnlYesNo.Visible = true;
            pPnlMsg.Visible = false;

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// Transitions: CustomizedDelete always moves to Restore, whatever the answer and even if
        /// the delete fails. Restore with yes runs the restore and moves to End, and Restore with
        /// no closes the form. End closes the form.
        /// </summary>
        private void pBtnNext_Click(object sender, EventArgs e)
        {
            switch (pStatus)
            {
                #region CUSTOMIZED_DELETE
                case ProcedureStatus.CustomizedDelete:
                    // A no answer skips the delete and goes straight to the restore question
                    // below.
                    if (pPnlYesNo.GetChoice())
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            pBtnBack.Visible = false;
                            pBtnNext.Visible = true;
                            // Repaints now because the delete below blocks the UI thread, and the
                            // hidden Back button would otherwise not show until it finishes.
                            Refresh();
                            FileSystemManager.DeleteDirectory("\\nand_flash\\extern\\customized");
                        }
                        catch (Exception x)
                        {
                            // A failed delete is only logged; the user sees no error and the
                            // wizard still advances.
                            ApplicationLogger.WriteLog("Customize delete error: " + x.Message);
                        }
                    }

                    pBtnNext.Visible = true;
                    Cursor.Current = Cursors.Default;
                    // Falls through to the restore question whether the delete ran, was skipped or
                    // threw.
                    pStatus = ProcedureStatus.Restore;
                    pPnlYesNo.LabelText = StartResourceManager.Instance.GetString("Factory_request");
                    pPnlYesNo.Visible = true;
                    pPnlMsg.Visible = false;
                    break;
                #endregion
                #region RESTORE
                case ProcedureStatus.Restore:
                    if (pPnlYesNo.GetChoice())
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            // Next is hidden while the restore runs and is shown again in finally,
                            // so it cannot be pressed mid-operation.
                            pBtnNext.Visible = false;
                            UpdateManager.InitFolderes();
                            // The success text is set only after InitFolderes returns; if it
                            // throws, the catch replaces it with the error text.
                            pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Factory_ok");
                            pPnlYesNo.Visible = false;
                            pPnlMsg.Visible = true;
                            pPnlMsg.ProgressBarVisible = false;
                            Refresh();
                            ConfigurationLogger.WriteLog("Factory configuration restored", true);
                            ApplicationLogger.WriteLog("Factory configuration restored");
                        }
                        catch (Exception x)
                        {
                            // The exception message is appended to the localized error prefix so
                            // the user sees the cause.
                            pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Factory_err") + x.Message;
                            pPnlYesNo.Visible = false;
                            pPnlMsg.Visible = true;
                            pPnlMsg.ProgressBarVisible = false;
                            Refresh();
                            ApplicationLogger.WriteLog("Factory configuration error: " + x.Message);
                        }
                        finally
                        {
                            pBtnNext.Visible = true;
                            Cursor.Current = Cursors.Default;
                            // Set in finally, so success and failure both lead to End, where the
                            // next press of Next closes the form.
                            pStatus = ProcedureStatus.End;
                        }
                    }
                    else
                    {
                        // Declining the restore closes the form without changing anything further.
                        this.Close();
                        break;
                    }
                    break;
                #endregion
                #region END
                case ProcedureStatus.End:
                    this.Close();
                    break;
                #endregion
                default:
                    break;
            }
        }

        private void pBtnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #endregion

        #endregion
    }
    #endregion

    #region DeviceStartUpForm
    /// <summary>
    /// Asks for a patch file and applies it through UpdateManager.DeviceStartUp. Instead of a
    /// status field, pBtnBack.Visible marks the phase: it is visible only before the first Next
    /// press and is never shown again.
    /// </summary>
    public class DeviceStartUpForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;

        private UpdatePanel pPnlUpdate;
        private MessagePanel pPnlMsg;

        #region FORM_HOME_CODE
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

        #region INITIALIZE
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceStartUpForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlUpdate = new UpdatePanel();
            this.pPnlMsg = new MessagePanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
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
            // pPnlUpdate
            // 
            this.pPnlUpdate.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlUpdate.Location = new System.Drawing.Point(0, 0);
            this.pPnlUpdate.Name = "pPnlUpdate";
            this.pPnlUpdate.Size = new System.Drawing.Size(640, 358);
            this.pPnlUpdate.TabIndex = 2;
            // 
            // pPnlMsg
            // 
            this.pPnlMsg.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pPnlMsg.Name = "pPnlMsg";
            this.pPnlMsg.Size = new System.Drawing.Size(640, 358);
            this.pPnlMsg.TabIndex = 3;
            // 
            // DeviceStartUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.Controls.Add(this.pPnlUpdate);
            this.Controls.Add(this.pPnlMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "DeviceStartUpForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region CUSTOM_CODE
        public DeviceStartUpForm()
        {
            InitializeComponent();

            //Set the form in the center of the screen
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            this.Location = new System.Drawing.Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
            this.Bounds = rect;

            //default
            pPnlUpdate.Visible = true;
            // The prompt text is passed through SetText on the UpdatePanel, unlike the LabelText
            // property used by the message panel.
            pPnlUpdate.SetText(StartResourceManager.Instance.GetString("Startup"));
            pPnlMsg.Visible = false;
            pPnlMsg.ProgressBarVisible = false;

            Cursor.Current = Cursors.Default;
        }

        #region EVENTS
        private void pBtnNext_Click(object sender, EventArgs e)
        {
            // A visible Back button means the patch has not been attempted yet; otherwise Next
            // just closes the form.
            if (pBtnBack.Visible)
            {
                pBtnBack.Visible = false;
                pPnlUpdate.Visible = false;
                pPnlMsg.Visible = true;
                pPnlMsg.ProgressBarVisible = false;
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Startup_progress");
                Refresh();

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    pBtnNext.Visible = false;

                    // An empty or null file name throws here, so the catch block reports it to the
                    // user like any other failure.
                    string sFileName = pPnlUpdate.GetFileName();
                    if (string.IsNullOrEmpty(sFileName))
                        throw new Exception("filename empty");

                    ConfigurationLogger.WriteLog("BSP Patch", true);
                    ApplicationLogger.WriteLog("BSP Patch");
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Startup_progress");

                    // Blocking call on the UI thread; the progress text and wait cursor set above
                    // are what the user sees meanwhile.
                    UpdateManager.DeviceStartUp(sFileName);

                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Startup_complete");
                }
                catch (Exception x)
                {
                    // Replaces the progress or complete text with the localized error prefix plus
                    // the exception message.
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Startup_err") + x.Message;
                    ApplicationLogger.WriteLog("BSP Patch error: " + x.Message);
                }
                finally
                {
                    pPnlMsg.ProgressBarVisible = false;
                    // Next comes back while Back stays hidden, so the next Next press reaches the
                    // Close branch.
                    pBtnNext.Visible = true;
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                this.Close();
            }
        }

        private void pBtnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #endregion
    }
    #endregion

    #region BkpForm
    /// <summary>
    /// Lets the user tick configuration items and a storage device on a BkpPanel, then backs them
    /// up through UpdateManager.Backup. Back visibility marks whether the backup has run, as in the
    /// other forms.
    /// </summary>
    public class BkpForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;

        private BkpPanel pPnlBkp;
        private MessagePanel pPnlMsg;

        #region FORM_HOME_CODE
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

        #region INITIALIZE
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BkpForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlMsg = new MessagePanel();
            this.pPnlBkp = new BkpPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.FocusedBorderColor = System.Drawing.SystemColors.ActiveBorder;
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
            // pPnlBkp
            // 
            this.pPnlBkp.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlBkp.Location = new System.Drawing.Point(0, 0);
            this.pPnlBkp.Name = "pPnlBkp";
            this.pPnlBkp.Size = new System.Drawing.Size(640, 358);
            this.pPnlBkp.TabIndex = 1;
            // 
            // BkpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pPnlMsg);
            this.Controls.Add(this.pPnlBkp);
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "BkpForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region CUSTOM_CODE
        public BkpForm()
        {
            InitializeComponent();

            //Set the form in the center of the screen
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            this.Location = new System.Drawing.Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
            this.Bounds = rect;

            this.Text = "Start";
            pPnlBkp.Visible = true;
            pPnlMsg.Visible = false;

            Cursor.Current = Cursors.Default;
        }

        #region EVENTS
        private void pBtnNext_Click(object sender, EventArgs e)
        {
            if (pBtnBack.Visible)
            {
                // With nothing checked the click is ignored and the selection panel stays on
                // screen.
                if (pPnlBkp.GetCheckedItems().Count <= 0)
                    return;

                pBtnBack.Visible = false;
                pBtnNext.Visible = false;
                pPnlBkp.Visible = false;
                pPnlMsg.Visible = true;
                pPnlMsg.ProgressBarVisible = false;
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Bkp_progress");
                // Repaints the progress message before the blocking backup starts.
                Refresh();

                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // Backup returns a count that is shown against the number of checked items.
                    // For example, a return of 2 with 3 items checked shows "[2/3] " followed by
                    // the Bkp_ok text.
                    int i = UpdateManager.Backup(pPnlBkp.GetCheckedItems(), pPnlBkp.GetStorageDevice());
                    pPnlMsg.LabelText = string.Format("[{0}/{1}] {2}", i, pPnlBkp.GetCheckedItems().Count, StartResourceManager.Instance.GetString("Bkp_ok"));
                    ApplicationLogger.WriteLog(string.Format("Configuration backup [BkpForm - {0}/{1}]", i, pPnlBkp.GetCheckedItems().Count));
                }
                catch (Exception x)
                {
                    // On failure no count is shown, only the error prefix and the exception
                    // message.
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Bkp_err") + x.Message;
                    ApplicationLogger.WriteLog("Configuration backup error: " + x.Message);
                }
                finally
                {
                    // Only Next is restored; Back stays hidden, so the next press closes the form.
                    pBtnNext.Visible = true;
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                this.Close();
            }
        }

        private void pBtnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #endregion
    }
    #endregion

    #region StartUpdateForm
    /// <summary>
    /// Asks for a device on a StartUpdatePanel and passes it to UpdateManager.UpdateStart, showing
    /// progress or error text on the message panel.
    /// </summary>
    public class StartUpdateForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Form pMainForm;

        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;

        private StartUpdatePanel pPnlUpdate;
        private MessagePanel pPnlMsg;

        /// <summary>
        /// Unlike the other forms, this one takes the calling form as a constructor argument and
        /// neither sets Text nor resets the cursor here.
        /// </summary>
        public StartUpdateForm(System.Windows.Forms.Form mainForm)
        {
            InitializeComponent();

            pMainForm = mainForm;

            //Set the form in the center of the screen
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            this.Location = new System.Drawing.Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
            this.Bounds = rect;

            //default
            pPnlUpdate.Visible = true;
            pPnlUpdate.SetText(StartResourceManager.Instance.GetString("StartUpdate"));
            pPnlMsg.Visible = false;
            pPnlMsg.ProgressBarVisible = false;
        }

        #region EVENTS
        private void pBtnNext_Click(object sender, EventArgs e)
        {
            // Hiding Back below is what turns the next Next press into a Close.
            if (pBtnBack.Visible)
            {
                pBtnBack.Visible = false;

                pPnlUpdate.Visible = false;
                pPnlMsg.Visible = true;
                pPnlMsg.ProgressBarVisible = false;
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString("StartUpdate_progress");
                Refresh();

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    ConfigurationLogger.WriteLog("Start update",true);
                    ApplicationLogger.WriteLog("Start update");
                    // Next is not hidden during this call. On success the label keeps the progress
                    // text set above, because no completion text is written.
                    UpdateManager.UpdateStart(pPnlUpdate.GetDevice());
                }
                catch (Exception x)
                {
                    // Only the failure path replaces the label, with the localized error prefix
                    // plus the exception message.
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("StartUpdate_err") + x.Message;
                    ApplicationLogger.WriteLog("Start update error: " + x.Message);
                }
                finally
                {
                    pPnlMsg.ProgressBarVisible = false;
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                this.Close();
            }
        }

        private void pBtnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region DISPOSE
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
        #endregion

        #region INITIALIZE
        /// <summary>
        /// Same layout as the other forms, but the buttons use Tahoma at 12 and 14 points instead
        /// of Arial.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUpdateForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlUpdate = new StartUpdatePanel();
            this.pPnlMsg = new MessagePanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.pBtnBack.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnBack.ImageDefault")));
            this.pBtnBack.Location = new System.Drawing.Point(471, 397);
            this.pBtnBack.Name = "pBtnBack";
            this.pBtnBack.PressedBackColor = System.Drawing.SystemColors.Menu;
            this.pBtnBack.PressedBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnBack.PressedForeColor = System.Drawing.SystemColors.WindowText;
            this.pBtnBack.Size = new System.Drawing.Size(80, 80);
            this.pBtnBack.TabIndex = 0;
            this.pBtnBack.Click += new System.EventHandler(this.pBtnBack_Click);
            // 
            // pBtnNext
            // 
            this.pBtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnNext.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnNext.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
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
            // pPnlUpdate
            // 
            this.pPnlUpdate.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlUpdate.Location = new System.Drawing.Point(0, 0);
            this.pPnlUpdate.Name = "pPnlUpdate";
            this.pPnlUpdate.Size = new System.Drawing.Size(640, 358);
            this.pPnlUpdate.TabIndex = 2;
            // 
            // pPnlMsg
            // 
            this.pPnlMsg.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pPnlMsg.Name = "pPnlMsg";
            this.pPnlMsg.Size = new System.Drawing.Size(640, 358);
            this.pPnlMsg.TabIndex = 3;
            // 
            // StartUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.Controls.Add(this.pPnlUpdate);
            this.Controls.Add(this.pPnlMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "StartUpdateForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
    #endregion
}
