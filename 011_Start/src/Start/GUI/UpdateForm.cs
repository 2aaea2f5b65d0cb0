/*
 * Runs a full-screen wizard that walks the user through an optional configuration backup, clearing
 * of chosen directories, a software update from a zip package and an optional restore. One
 * ProcedureStatus field records the current step. The Back and Next click handlers switch on that
 * field and call a step method, which swaps the visible panel and moves the field on. All six
 * panels share one area at the origin, and each Show method hides the others. UpdateManager does
 * the file work, and results are written to ApplicationLogger and, for restore and update, also to
 * ConfigurationLogger.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Renvaren.IO.Zip;
using Renvaren.Controls.MessageBox;
using System.Xml;

namespace Start.GUI
{
    public class UpdateForm : Form
    {
        /// <summary>
        /// Steps held in pStatusUpdate; the click handlers compare them only by name, so the order
        /// of the values carries no meaning here.
        /// </summary>
        enum ProcedureStatus{BackupRequest, Backup, Restore, RestoreRequest, Update, UpdateEnd, Updating, UpdateStart, ClearCustomized, End}

        private System.ComponentModel.IContainer components = null;

        private Renvaren.Controls.OutlookControls.ImageButton pBtnBack;
        private Renvaren.Controls.OutlookControls.ImageButton pBtnNext;
        private UpdatePanel pPnlUpdate;
        private BkpPanel pPnlBkp;
        private RestoreTmpPanel pPnlRestore;
        private YesNoPanel pPnlYesNo;
        private MessagePanel pPnlMsg;
        private Start.GUI.Panel.ClearCustomizedPanel pClearCustomizedPanel;
        /// <summary>
        /// Current wizard step; the step methods set it and both click handlers read it to decide
        /// what Back and Next do.
        /// </summary>
        private ProcedureStatus pStatusUpdate;

        /// <summary>
        /// Disposes the designer components only on an explicit Dispose, not from the finalizer,
        /// then lets Form release its own resources and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two 80x80 buttons sit at the bottom right, and six panels of identical size are stacked
        /// at (0,0), so visibility alone decides which panel is seen. The form is borderless with
        /// no control box, so it has no window close button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Start.GUI.UpdateForm));
            this.pBtnBack = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pBtnNext = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pPnlYesNo = new Start.GUI.YesNoPanel();
            this.pPnlBkp = new Start.GUI.BkpPanel();
            this.pPnlRestore = new Start.GUI.RestoreTmpPanel();
            this.pPnlMsg = new Start.GUI.MessagePanel();
            this.pPnlUpdate = new Start.GUI.UpdatePanel();
            this.pClearCustomizedPanel = new Start.GUI.Panel.ClearCustomizedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // pBtnBack
            // 
            this.pBtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnBack.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnBack.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnBack.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
            this.pBtnBack.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnBack.ImageDefault")));
            this.pBtnBack.Location = new System.Drawing.Point(471, 397);
            this.pBtnBack.Name = "pBtnBack";
            this.pBtnBack.PressedBackColor = System.Drawing.SystemColors.Menu;
            this.pBtnBack.PressedBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnBack.PressedForeColor = System.Drawing.SystemColors.MenuText;
            this.pBtnBack.Size = new System.Drawing.Size(80, 80);
            this.pBtnBack.TabIndex = 0;
            this.pBtnBack.Click += new System.EventHandler(pBtnBack_Click);
            // 
            // pBtnNext
            // 
            this.pBtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pBtnNext.BackColor = System.Drawing.SystemColors.Control;
            this.pBtnNext.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnNext.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
            this.pBtnNext.ImageDefault = ((System.Drawing.Image)(resources.GetObject("pBtnNext.ImageDefault")));
            this.pBtnNext.Location = new System.Drawing.Point(557, 397);
            this.pBtnNext.Name = "pBtnNext";
            this.pBtnNext.PressedBackColor = System.Drawing.SystemColors.Menu;
            this.pBtnNext.PressedBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.pBtnNext.PressedForeColor = System.Drawing.SystemColors.MenuText;
            this.pBtnNext.Size = new System.Drawing.Size(80, 80);
            this.pBtnNext.TabIndex = 1;
            this.pBtnNext.Click += new System.EventHandler(pBtnNext_Click);
            // 
            // pPnlYesNo
            // 
            this.pPnlYesNo.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlYesNo.Location = new System.Drawing.Point(0, 0);
            this.pPnlYesNo.Name = "pPnlYesNo";
            this.pPnlYesNo.Size = new System.Drawing.Size(640, 358);
            this.pPnlYesNo.TabIndex = 2;
            // 
            // pPnlBkp
            // 
            this.pPnlBkp.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlBkp.Location = new System.Drawing.Point(0, 0);
            this.pPnlBkp.Name = "pPnlBkp";
            this.pPnlBkp.Size = new System.Drawing.Size(640, 358);
            this.pPnlBkp.TabIndex = 3;
            // 
            // pPnlRestore
            // 
            this.pPnlRestore.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlRestore.Location = new System.Drawing.Point(0, 0);
            this.pPnlRestore.Name = "pPnlRestore";
            this.pPnlRestore.Size = new System.Drawing.Size(640, 358);
            this.pPnlRestore.TabIndex = 4;
            // 
            // pPnlMsg
            // 
            this.pPnlMsg.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pPnlMsg.Name = "pPnlMsg";
            this.pPnlMsg.Size = new System.Drawing.Size(640, 358);
            this.pPnlMsg.TabIndex = 5;
            // 
            // pPnlUpdate
            // 
            this.pPnlUpdate.BackColor = System.Drawing.SystemColors.Window;
            this.pPnlUpdate.Location = new System.Drawing.Point(0, 0);
            this.pPnlUpdate.Name = "pPnlUpdate";
            this.pPnlUpdate.Size = new System.Drawing.Size(640, 358);
            this.pPnlUpdate.TabIndex = 6;
            // 
            // pClearCustomizedPanel
            // 
            this.pClearCustomizedPanel.BackColor = System.Drawing.SystemColors.Window;
            this.pClearCustomizedPanel.Location = new System.Drawing.Point(0, 0);
            this.pClearCustomizedPanel.Name = "pClearCustomizedPanel";
            this.pClearCustomizedPanel.Size = new System.Drawing.Size(640, 358);
            this.pClearCustomizedPanel.TabIndex = 7;
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pBtnBack);
            this.Controls.Add(this.pBtnNext);
            this.Controls.Add(this.pPnlYesNo);
            this.Controls.Add(this.pPnlBkp);
            this.Controls.Add(this.pPnlRestore);
            this.Controls.Add(this.pPnlMsg);
            this.Controls.Add(this.pPnlUpdate);
            this.Controls.Add(this.pClearCustomizedPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.Text = "UpdateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pBtnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBtnNext)).EndInit();
            this.ResumeLayout(false);

        }

        public UpdateForm()
        {
            InitializeComponent();
            // The centred location is computed first, but the Bounds assignment below then
            // stretches the form over the whole primary working area, replacing that location.
            Rectangle rScreen = Screen.PrimaryScreen.WorkingArea;
            Location = new Point((rScreen.Width - Width) / 2, (rScreen.Height - Height) / 2);
            Bounds = rScreen;

            // Every panel except the clear-customized one is hidden here; InitState's ShowPnlYesNo
            // then hides that one too.
            pPnlRestore.Visible = false;
            pPnlBkp.Visible = false;
            pPnlUpdate.Visible = false;
            pPnlMsg.Visible = false;
            pPnlMsg.ProgressBarVisible = false;
            pPnlYesNo.Visible = false;

            InitState();
            // Called once while the form is being built, before the user has answered the first
            // question.
            UpdateManager.FolderBackup();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// First step, asking whether to back up; Back on the backup panel also returns here.
        /// </summary>
        private void InitState()
        {
            ShowPnlYesNo(StartResourceManager.Instance.GetString("Bkp_request"));
            pStatusUpdate = ProcedureStatus.BackupRequest;
        }

        /// <summary>
        /// BackupRequest, Updating and ClearCustomized close the wizard through End, Backup returns
        /// to the first question and Restore returns to the restore question. The other listed
        /// steps leave the state unchanged, and End has no case, so Back does nothing there.
        /// </summary>
        private void pBtnBack_Click(object sender, EventArgs e)
        {
            switch (pStatusUpdate)
            {
                case ProcedureStatus.BackupRequest:
                    End();
                    break;
                case ProcedureStatus.Backup:
                    InitState();
                    break;
                case ProcedureStatus.Updating:
                    End();
                    break;
                case ProcedureStatus.Restore:
                    ToRestoreRequest();
                    break;
                case ProcedureStatus.ClearCustomized:
                    End();
                    break;
                case ProcedureStatus.RestoreRequest:
                case ProcedureStatus.Update:
                case ProcedureStatus.UpdateEnd:
                case ProcedureStatus.UpdateStart:
                    break;
            }
        }

        /// <summary>
        /// Forward path: BackupRequest, then Backup or ClearCustomized, then Updating, Update,
        /// UpdateEnd, RestoreRequest, Restore and End. Updating() also calls this handler directly
        /// with null arguments, so the Update step runs within the same click.
        /// </summary>
        private void pBtnNext_Click(object sender, EventArgs e)
        {
            switch (pStatusUpdate)
            {
                case ProcedureStatus.BackupRequest:
                    // Yes opens the backup panel; No skips the backup and goes straight to the
                    // directory-clearing panel.
                    if (pPnlYesNo.GetChoice())
                    {
                        ShowPnlBkp();
                        pStatusUpdate = ProcedureStatus.Backup;
                    }
                    else
                    {
                        showPnlClearCustomized();
                        pStatusUpdate = ProcedureStatus.ClearCustomized;
                    }
                    break;
                case ProcedureStatus.Backup:
                    BackupStatus();
                    break;
                case ProcedureStatus.Restore:
                    RestoreStatus();
                    break;
                case ProcedureStatus.RestoreRequest:
                    // Answering No to the restore question closes the wizard without restoring.
                    if (pPnlYesNo.GetChoice())
                    {
                        ShowPnlRestore();
                        pStatusUpdate = ProcedureStatus.Restore;
                    }
                    else
                        End();
                    break;
                case ProcedureStatus.UpdateEnd:
                    ToRestoreRequest();
                    break;
                case ProcedureStatus.UpdateStart:
                    ToUpdate();
                    break;
                case ProcedureStatus.Update:
                    UpdateStatus();
                    break;
                case ProcedureStatus.Updating:
                    Updating();
                    break;
                case ProcedureStatus.ClearCustomized:
                    // After BackupStatus the state is already ClearCustomized while the message
                    // panel is still showing. The first Next therefore only shows the clear panel,
                    // and the second one deletes the chosen directories and opens the update
                    // panel.
                    if (!pClearCustomizedPanel.Visible)
                    {
                        showPnlClearCustomized();
                        break;
                    }
                    ClearCustomized();
                    ToUpdate();
                    break;
                case ProcedureStatus.End:
                    End();
                    break;
            }
        }

        /// <summary>
        /// Deletes each directory the clear panel returns. A failure on one path is logged and the
        /// loop goes on to the next path, so a partial deletion does not stop the wizard. Refresh
        /// repaints the hidden buttons before the blocking work starts.
        /// </summary>
        private void ClearCustomized()
        {
            Cursor.Current = Cursors.WaitCursor;
            DisableButton();
            this.Refresh();

            foreach (string path in pClearCustomizedPanel.GetDir())
            {
                try
                {
                    FileSystemManager.DeleteDirectory(path);
                }
                catch (Exception ex)
                {
                    ApplicationLogger.WriteLog(path + " delete error: " + ex.Message);
                }
            }
            EnableButton();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// While no file is selected this returns at once, so the user can pick one and press Next
        /// again. If the version check declines or throws, the wizard stays on the update panel in
        /// the Updating step.
        /// </summary>
        private void Updating()
        {
            if (string.IsNullOrEmpty(pPnlUpdate.GetFileName()))
            {
                return;
            }
            try
            {
                // check the sw code using the xml file in the zip package and the actual xml file
                if (!checkVersion(pPnlUpdate.GetFileName()))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                //if error check xml, no update, but write on the log
                ApplicationLogger.WriteLog("Check version before update error: " + ex.Message);
                return;
            }


            DisableButton();

            // ShowPnlMsg hides the progress bar, so the bar has to be turned on after that call.
            ShowPnlMsg(StartResourceManager.Instance.GetString("Update_progress"));
            pPnlMsg.ProgressBarVisible = true;
            pPnlMsg.LabelName = StartResourceManager.Instance.GetString("Extraction_progress");
            pPnlMsg.Refresh();
            pPnlMsg.PerformStep(10);
            // Setting Update before the direct call makes pBtnNext_Click route to UpdateStatus at
            // once.
            pStatusUpdate = ProcedureStatus.Update;
            this.Refresh();
            pBtnNext_Click(null, null);
        }

        /// <summary>
        /// Returns true, allowing the update, when no installed build.xml exists or when the zip
        /// has no Public\Build.xml entry. If that entry has no PlatformVersion element, the user is
        /// told and false is returned. Otherwise the Name attributes are compared, and, when they
        /// are equal, only the first character of each Version. Any difference asks the user, and
        /// declining gives false. Exceptions propagate to Updating.
        /// </summary>
        private bool checkVersion(string fileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (!File.Exists("NAND_Flash\\Public\\build.xml"))
            {
                return true;
            }
            bool isOk = true;
            ZipArchive zipArchive = ZipArchive.Open(fileName);
            if (zipArchive.Exist("Public\\Build.xml"))
            {
                ZipStream buildFile = zipArchive.OpenFile("Public\\Build.xml", ZipFileMode.Extract);
                XmlReaderSettings xrs = new XmlReaderSettings();
                xrs.IgnoreComments = true;
                xrs.IgnoreWhitespace = true;
                XmlReader buildReaderZip = XmlReader.Create(buildFile, xrs);
                buildReaderZip.MoveToContent();
                if (buildReaderZip.ReadToFollowing("PlatformVersion"))
                {
                    string name = buildReaderZip.GetAttribute("Name");
                    string version = buildReaderZip.GetAttribute("Version");

                    StreamReader s = new StreamReader("NAND_Flash\\Public\\build.xml");
                    XmlReader buildReader = XmlReader.Create(s, xrs);
                    buildReader.ReadToFollowing("PlatformVersion");
                    string actualName = buildReader.GetAttribute("Name");
                    string actualVersion = buildReader.GetAttribute("Version");
                    string str = StartResourceManager.Instance.GetString("SWcode") + " " + actualName + " " + actualVersion + "\r\n" +
                                 StartResourceManager.Instance.GetString("Update_SWcode") + " " + name + " " + version + ". ";
                    string[] bts = { StartResourceManager.Instance.GetString("Update_Yes"), StartResourceManager.Instance.GetString("Update_No") };

                    if (actualName != name)
                    {
                        Cursor.Current = Cursors.Default;

                        if (!MessageBoxEx.ShowYesCancel(StartResourceManager.Instance.GetString("Update_zipDifferentCode") + ". " +
                                                        StartResourceManager.Instance.GetString("Update_Continue") + "\r\n" + str, true, bts))
                        {
                            isOk = false;
                        }
                    }
                    else if (actualVersion[0] != version[0])
                    {
                        Cursor.Current = Cursors.Default;
                        if (!MessageBoxEx.ShowYesCancel(StartResourceManager.Instance.GetString("Update_zipDifferentVersion") + ". " +
                                                        StartResourceManager.Instance.GetString("Update_Continue") + "\r\n" + str, true, bts))
                        {
                            isOk = false;
                        }
                    }
                    buildReader.Close();
                    s.Close();
                }
                else
                {
                    MessageBoxEx.Show(StartResourceManager.Instance.GetString("Update_zipVersionMissing"));
                    isOk = false;
                }
                buildReaderZip.Close();    //close xml reader
                buildFile.Close(); //close zip element file
            }
            zipArchive.Close();

            Cursor.Current = Cursors.Default;
            return isOk;
        }

        /// <summary>
        /// Restores the items checked on the restore panel. On success and on failure alike the
        /// step becomes End with Next visible, so the following click closes the form. On failure
        /// the exception message is appended to the error label.
        /// </summary>
        private void RestoreStatus()
        {
            pBtnBack.Visible = false;
            ShowPnlMsg(StartResourceManager.Instance.GetString("Restore_progress"));
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DisableButton();

                UpdateManager.FolderRestore(pPnlRestore.GetCheckedItems());
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_ok");

                ConfigurationLogger.WriteLog("Configuration restored", true);
                ApplicationLogger.WriteLog("Configuration restored");
            }
            catch (Exception ex)
            {
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Restore_err") + ex.Message;
                ApplicationLogger.WriteLog("Configuration restored error: " + ex.Message);
            }
            finally
            {
                pStatusUpdate = ProcedureStatus.End;
                pBtnNext.Visible = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void EnableButton()
        {
            pBtnBack.Visible = true;
            pBtnNext.Visible = true;
        }

        private void DisableButton()
        {
            pBtnBack.Visible = false;
            pBtnNext.Visible = false;
        }

        /// <summary>
        /// Every exit through the wizard's buttons comes here, so UpdateManager.DeleteMoveFolder
        /// runs before the form closes.
        /// </summary>
        private void End()
        {
            UpdateManager.DeleteMoveFolder();
            this.Close();
        }

        /// <summary>
        /// Runs the update with the file and directory chosen on the update panel. The message
        /// panel's progress delegate is passed so that UpdateManager can advance the bar. An empty
        /// name is turned into an exception, so it reaches the same error display as a failed
        /// update. In every case the step becomes UpdateEnd with Next visible, which leads to the
        /// restore question.
        /// </summary>
        private void UpdateStatus()
        {
            try
            {
                DisableButton();

                Cursor.Current = Cursors.WaitCursor;
                // A second 10-step advance, after the one made in Updating.
                pPnlMsg.PerformStep(10);

                string fileName = pPnlUpdate.GetFileName();
                string dirName = pPnlUpdate.GetDirName();

                if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(dirName))
                {
                    throw new Exception("filename empty");
                }
                UpdateManager.Update(fileName, dirName, new ProgressDelegate(pPnlMsg.ProgressDelegate));
                // ShowPnlMsg hides the progress bar again once the update has finished.
                ShowPnlMsg(StartResourceManager.Instance.GetString("Update_ok"));

                ConfigurationLogger.WriteLog("Software updated", true);
                ApplicationLogger.WriteLog("Software updated");
            }
            catch (Exception ex)
            {
                ShowPnlMsg(StartResourceManager.Instance.GetString("Update_err") + ex.Message);
                ApplicationLogger.WriteLog("Software updated error: " + ex.Message);
            }
            finally
            {
                pBtnNext.Visible = true;
                Cursor.Current = Cursors.Default;
                pStatusUpdate = ProcedureStatus.UpdateEnd;
            }
        }

        /// <summary>
        /// With nothing checked this returns without changing the step, leaving the user on the
        /// backup panel. The label shows saved against selected counts: if Backup returns 3 while 5
        /// items are checked, it reads "[3/5] " followed by the localized success text.
        /// </summary>
        private void BackupStatus()
        {
            if (pPnlBkp.GetCheckedItems().Count <= 0)
            {
                return;
            }

            pBtnBack.Visible = false;
            ShowPnlMsg(StartResourceManager.Instance.GetString("Bkp_progress"));

            Cursor.Current = Cursors.WaitCursor;
            DisableButton();
            this.Refresh();

            try
            {
                int count = UpdateManager.Backup(pPnlBkp.GetCheckedItems(), pPnlBkp.GetStorageDevice());
                pPnlMsg.LabelText = string.Format("[{0}/{1}] {2}", count, pPnlBkp.GetCheckedItems().Count, StartResourceManager.Instance.GetString("Bkp_ok"));
                ApplicationLogger.WriteLog(string.Format("Configuration backup [UpdateForm - {0}/{1}]", count, pPnlBkp.GetCheckedItems().Count));
            }
            catch (Exception ex)
            {
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Bkp_err") + ex.Message;
                ApplicationLogger.WriteLog("Configuration backup error: " + ex.Message);
            }
            finally
            {
                // Whether the backup succeeded or failed, the next Next shows the
                // clear-customized step, so a failed backup does not block the update.
                pStatusUpdate = ProcedureStatus.ClearCustomized;

                Cursor.Current = Cursors.Default;
                pBtnNext.Visible = true;
            }
        }

        /// <summary>
        /// ShowPnlYesNo makes Back visible, so it is hidden again here and the restore question can
        /// only be answered with Next.
        /// </summary>
        private void ToRestoreRequest()
        {
            ShowPnlYesNo(StartResourceManager.Instance.GetString("Restore_request"));
            pStatusUpdate = ProcedureStatus.RestoreRequest;
            pBtnBack.Visible = false;
        }

        /// <summary>
        /// Shows the backup panel and hides the other five; pBtnNext is not touched and stays as
        /// the previous step left it.
        /// </summary>
        private void ShowPnlBkp()
        {
            pPnlRestore.Visible = false;
            pPnlYesNo.Visible = false;
            pPnlBkp.Visible = true;
            pPnlMsg.Visible = false;
            pPnlUpdate.Visible = false;

            pBtnBack.Visible = true;
            pClearCustomizedPanel.Visible = false;
        }

        private void ShowPnlRestore()
        {
            pPnlRestore.Visible = true;
            pPnlYesNo.Visible = false;
            pPnlBkp.Visible = false;
            pPnlMsg.Visible = false;
            pPnlUpdate.Visible = false;

            pBtnBack.Visible = true;
            pClearCustomizedPanel.Visible = false;
        }

        private void ToUpdate()
        {
            ShowPnlUpdate();
            pStatusUpdate = ProcedureStatus.Updating;
        }

        /// <summary>
        /// Also shows both buttons, because this can follow BackupStatus, which hid Back through
        /// DisableButton.
        /// </summary>
        private void showPnlClearCustomized()
        {
            pClearCustomizedPanel.Visible = true;
            pPnlRestore.Visible = false;
            pPnlYesNo.Visible = false;
            pPnlBkp.Visible = false;
            pPnlMsg.Visible = false;
            pPnlUpdate.Visible = false;

            pBtnBack.Visible = true;
            pBtnNext.Visible = true;
        }

        private void ShowPnlYesNo(string text)
        {
            pPnlYesNo.LabelText = text;

            pPnlRestore.Visible = false;
            pPnlYesNo.Visible = true;
            pPnlBkp.Visible = false;
            pPnlMsg.Visible = false;
            pPnlUpdate.Visible = false;

            pBtnBack.Visible = true;
            pBtnNext.Visible = true;
            pClearCustomizedPanel.Visible = false;
        }

        /// <summary>
        /// Hides Back and the progress bar; callers that need progress turn the bar back on after
        /// calling this.
        /// </summary>
        private void ShowPnlMsg(string text)
        {
            pPnlMsg.LabelText = text;

            pPnlRestore.Visible = false;
            pPnlYesNo.Visible = false;
            pPnlBkp.Visible = false;
            pPnlMsg.Visible = true;
            pPnlUpdate.Visible = false;

            pBtnBack.Visible = false;
            pPnlMsg.ProgressBarVisible = false;
            pClearCustomizedPanel.Visible = false;

        }

        /// <summary>
        /// While this panel shows, the step is Updating, so Back closes the wizard and Next starts
        /// the version check.
        /// </summary>
        private void ShowPnlUpdate()
        {
            pPnlRestore.Visible = false;
            pPnlYesNo.Visible = false;
            pPnlBkp.Visible = false;
            pPnlMsg.Visible = false;
            pPnlUpdate.Visible = true;

            pBtnBack.Visible = true;
            pClearCustomizedPanel.Visible = false;
        }

    }
}
