/*
 * A restore panel: the constructor fills a checkable list of folders and a combo box of devices.
 * Picking a device lists its backup files in the file combo, and picking a file reads that
 * backup's info, checks the rows whose folders it holds and shows its program, version and time.
 * The owner reads the choice back through the public getters. The row at index 2 is the database
 * store, and a message at the bottom is shown whenever it is checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Start.GUI
{
    public class RestorePanel : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ListView pListView;
        private System.Windows.Forms.Label pLblElement;
        private System.Windows.Forms.Label pLblDevice;
        private System.Windows.Forms.ComboBox pComboStorageDevice;
        private System.Windows.Forms.ComboBox pComboFile;
        private System.Windows.Forms.Label pLblFile;
        private System.Windows.Forms.Label pLblText;
        private System.Windows.Forms.Label plblVersion;
        /// <summary>
        /// A disabled image button used only as a bottom message line. It is shown while the
        /// database row is checked.
        /// </summary>
        private Renvaren.Controls.OutlookControls.ImageButton txtMsg;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pListView = new System.Windows.Forms.ListView();
            this.pLblElement = new System.Windows.Forms.Label();
            this.pLblDevice = new System.Windows.Forms.Label();
            this.pComboStorageDevice = new System.Windows.Forms.ComboBox();
            this.pComboFile = new System.Windows.Forms.ComboBox();
            this.pLblFile = new System.Windows.Forms.Label();
            this.pLblText = new System.Windows.Forms.Label();
            this.plblVersion = new System.Windows.Forms.Label();
            this.txtMsg = new Renvaren.Controls.OutlookControls.ImageButton();
            this.SuspendLayout();
            // 
            // pListView
            // 
            this.pListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.pListView.CheckBoxes = true;
            this.pListView.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.pListView.FullRowSelect = true;
            this.pListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.pListView.Location = new System.Drawing.Point(0, 208);
            this.pListView.Name = "pListView";
            this.pListView.Size = new System.Drawing.Size(640, 130);
            this.pListView.TabIndex = 1;
            this.pListView.View = System.Windows.Forms.View.Details;
            this.pListView.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            this.pListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.pListView_ItemCheck);
            // 
            // pLblElement
            // 
            this.pLblElement.BackColor = System.Drawing.SystemColors.Window;
            this.pLblElement.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pLblElement.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblElement.Location = new System.Drawing.Point(12, 188);
            this.pLblElement.Name = "pLblElement";
            this.pLblElement.Size = new System.Drawing.Size(617, 20);
            this.pLblElement.Text = "label1";
            // 
            // pLblDevice
            // 
            this.pLblDevice.BackColor = System.Drawing.SystemColors.Window;
            this.pLblDevice.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.pLblDevice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblDevice.Location = new System.Drawing.Point(12, 80);
            this.pLblDevice.Name = "pLblDevice";
            this.pLblDevice.Size = new System.Drawing.Size(181, 40);
            this.pLblDevice.Text = "label1";
            // 
            // pComboStorageDevice
            // 
            this.pComboStorageDevice.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pComboStorageDevice.Location = new System.Drawing.Point(207, 80);
            this.pComboStorageDevice.Name = "pComboStorageDevice";
            this.pComboStorageDevice.Size = new System.Drawing.Size(430, 26);
            this.pComboStorageDevice.TabIndex = 7;
            // 
            // pComboFile
            // 
            this.pComboFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pComboFile.Location = new System.Drawing.Point(207, 115);
            this.pComboFile.Name = "pComboFile";
            this.pComboFile.Size = new System.Drawing.Size(430, 26);
            this.pComboFile.TabIndex = 8;
            this.pComboFile.SelectedIndexChanged += new System.EventHandler(this.pComboFile_SelectedIndexChanged);
            // 
            // pLblFile
            // 
            this.pLblFile.BackColor = System.Drawing.SystemColors.Window;
            this.pLblFile.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.pLblFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblFile.Location = new System.Drawing.Point(12, 115);
            this.pLblFile.Name = "pLblFile";
            this.pLblFile.Size = new System.Drawing.Size(181, 54);
            this.pLblFile.Text = "label2";
            // 
            // pLblText
            // 
            this.pLblText.BackColor = System.Drawing.SystemColors.Highlight;
            this.pLblText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblText.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.pLblText.Location = new System.Drawing.Point(0, 20);
            this.pLblText.Name = "pLblText";
            this.pLblText.Size = new System.Drawing.Size(400, 30);
            this.pLblText.Text = "label1";
            // 
            // plblVersion
            // 
            this.plblVersion.BackColor = System.Drawing.SystemColors.Window;
            this.plblVersion.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.plblVersion.ForeColor = System.Drawing.SystemColors.WindowText;
            this.plblVersion.Location = new System.Drawing.Point(207, 144);
            this.plblVersion.Name = "plblVersion";
            this.plblVersion.Size = new System.Drawing.Size(430, 45);
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.SystemColors.Window;
            this.txtMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMsg.Enabled = false;
            this.txtMsg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.txtMsg.ForeColor = System.Drawing.Color.Black;
            this.txtMsg.Location = new System.Drawing.Point(0, 338);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(640, 20);
            this.txtMsg.TabIndex = 13;
            this.txtMsg.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.BottomLeft;
            // 
            // RestorePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.plblVersion);
            this.Controls.Add(this.pLblFile);
            this.Controls.Add(this.pComboFile);
            this.Controls.Add(this.pComboStorageDevice);
            this.Controls.Add(this.pLblDevice);
            this.Controls.Add(this.pLblElement);
            this.Controls.Add(this.pLblText);
            this.Controls.Add(this.pListView);
            this.Controls.Add(this.txtMsg);
            this.Name = "RestorePanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        public RestorePanel()
        {
            InitializeComponent();

            this.pLblText.Text = StartResourceManager.Instance.GetString("Restore");
            this.pLblDevice.Text = StartResourceManager.Instance.GetString("ChooseDestDevice");
            this.pLblFile.Text = StartResourceManager.Instance.GetString("Restore_file");
            this.pLblElement.Text = StartResourceManager.Instance.GetString("Restore_element");
                        
            this.txtMsg.Text = StartResourceManager.Instance.GetString("MsgRestore_db");
            txtMsg.Visible = false;

            // Each row holds an empty subitem 0 for the checkbox column, then the name (1), the
            // folder (2, shown under Path and returned by GetCheckedItems), and the public folder
            // plus folder (3), which has no column of its own.
            ListViewItem item = new ListViewItem("");
            item.Checked = true;
            item.SubItems.Add(StartResourceManager.Instance.GetString("BkpRst_UMFconfig"));
            item.SubItems.Add(UpdateManager.NATIVE_CONFIG_FOLDER);
            item.SubItems.Add(UpdateManager.PUBLIC_FOLDER + UpdateManager.NATIVE_CONFIG_FOLDER);
            pListView.Items.Add(item);

            ListViewItem item2 = new ListViewItem("");
            item2.Checked = true;
            item2.SubItems.Add(StartResourceManager.Instance.GetString("BkpRst_MFconfig"));
            item2.SubItems.Add(UpdateManager.MANAGED_CONFIG_FOLDER);
            item2.SubItems.Add(UpdateManager.PUBLIC_FOLDER + UpdateManager.MANAGED_CONFIG_FOLDER);
            pListView.Items.Add(item2);

            ListViewItem item3 = new ListViewItem("");
            item3.Checked = false;
            item3.SubItems.Add(StartResourceManager.Instance.GetString("BkpRst_DBstore"));
            item3.SubItems.Add(UpdateManager.MANAGED_DB_FOLDER);
            item3.SubItems.Add(UpdateManager.PUBLIC_FOLDER + UpdateManager.MANAGED_DB_FOLDER);
            pListView.Items.Add(item3);

            // This row is added only when IsSealed is false. It comes after the database row, so
            // that row stays at index 2 either way and only the rows below it shift.
            if (!UpdateManager.IsSealed)
            {
                ListViewItem item4 = new ListViewItem("");
                item4.Checked = false;
                item4.SubItems.Add("\\nand_flash\\system\\");
                item4.SubItems.Add("\\nand_flash\\system\\");
                item4.SubItems.Add("\\nand_flash\\system\\");
                pListView.Items.Add(item4);
            }

            ListViewItem item5 = new ListViewItem("");
            item5.Checked = false;
            item5.SubItems.Add(StartResourceManager.Instance.GetString("Customization"));
            item5.SubItems.Add("\\nand_flash\\extern\\customized");
            item5.SubItems.Add("\\nand_flash\\extern\\customized");
            pListView.Items.Add(item5);

            // Columns are added after the rows. Their widths of 20 + 210 + 350 = 580 fit within
            // the 640-wide list.
            pListView.Columns.Add("", 20, HorizontalAlignment.Center);
            pListView.Columns.Add("Name", 210, HorizontalAlignment.Left);
            pListView.Columns.Add("Path", 350, HorizontalAlignment.Left);

            List<string> list = StorageDevice.GetDeviceList();
            foreach (string item6 in list)
            {
                pComboStorageDevice.Items.Add(item6);
            }
            // The handler is wired before index 0 is selected so that this first selection already
            // fills the file combo. At least one device is needed, since setting index 0 on an
            // empty combo throws.
            pComboStorageDevice.SelectedIndexChanged += new EventHandler(pComboStorageDevice_SelectedIndexChanged);
            pComboStorageDevice.SelectedIndex = 0;

        }

        private void pComboStorageDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first means that a device folder which doesn't exist leaves the file combo
            // empty.
            pComboFile.Items.Clear();
            if (System.IO.Directory.Exists(pComboStorageDevice.Text))
            {
                // Only files directly in the device folder with the backup extension are listed,
                // sorted by name. For example, device X and file X/b become the entry \b.
                string[] efPathList = System.IO.Directory.GetFiles(pComboStorageDevice.Text, "*" + UpdateManager.BKP_EXTENSION);
                List<string> efs = new List<string>(efPathList);
                efs.Sort();
                foreach (string s in efs)
                {
                    // Only the part after the device path is shown. GetFileName joins the device
                    // text and this remainder back into the full path.
                    // Mono lists the files with a "/" separator; the restore cuts the name at the last "\".
                    pComboFile.Items.Add(s.Replace(pComboStorageDevice.Text, string.Empty).Replace('/', '\\'));
                }
                // Selecting the first file runs pComboFile_SelectedIndexChanged, which loads that
                // backup's info. With no files, the version label keeps its earlier text.
                if (pComboFile.Items.Count > 0)
                {
                    pComboFile.SelectedIndex = 0;
                }
            }

        }     

        /// <summary>
        /// With OneClick activation, a single click on a row toggles its check, as well as a click
        /// on the checkbox itself.
        /// </summary>
        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            int i = pListView.SelectedIndices[0];
            pListView.Items[i].Checked =  !pListView.Items[i].Checked ;
        }

        /// <summary>
        /// Returns the folder (subitem 2) of each checked row, in list order; by default these are
        /// the first two rows.
        /// </summary>
        public List<string> GetCheckedItems()
        {
            List<string> list = new List<string>();
            foreach (ListViewItem item in pListView.Items)
            {
                if (item.Checked)
                    list.Add(item.SubItems[2].Text);
            }
            return list;
        }

        /// <summary>
        /// Rebuilds the full path by putting the device text back in front of the shown remainder.
        /// Returns an empty string when no file is chosen.
        /// </summary>
        public string GetFileName()
        {
            
            if (String.IsNullOrEmpty(pComboFile.Text))
                return String.Empty;
            return pComboStorageDevice.Text + pComboFile.Text;
        }

        /// <summary>
        /// Returns the selected device text, or String.Empty when that text is empty.
        /// </summary>
        public string GetDirName()
        {
            if (String.IsNullOrEmpty(pComboStorageDevice.Text))
                return String.Empty;
            return pComboStorageDevice.Text;
        }

        private void pComboFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string name = string.Empty;
                string revision = string.Empty;
                string timeStamp = string.Empty;
                // GetFileInfo returns the folders stored in the backup and fills in the program
                // name, revision and time stamp.
                List<string> items = UpdateManager.GetFileInfo(GetFileName(), out name, out revision, out timeStamp);
                // Each row ends up checked only if its folder is in the backup. Setting Checked
                // raises pListView_ItemCheck, which also shows or hides the message for the
                // database row.
                foreach (ListViewItem item in pListView.Items)
                {
                    if (items.Contains(item.SubItems[2].Text))
                    {
                        item.Checked = true;
                        if (item.Index == 2)
                        {
                            txtMsg.Visible = true;
                        }
                        else
                        {
                            txtMsg.Visible = pListView.Items[2].Checked;
                        }
                    }
                    else
                        item.Checked = false;
                }
                // The \n puts the time on a second line of the two-line label.
                this.plblVersion.Text = string.Format("Program: {0} Version: {1}\nTime: {2}",
                    name, revision, timeStamp);
            }
            catch (Exception)
            {
                // Any failure while reading the backup clears the version text and logs the file
                // name, and no error is shown. The finally block restores the cursor in both
                // cases.
                this.plblVersion.Text = String.Empty;
                ApplicationLogger.WriteLog("Info not found: " + GetFileName());
                 
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
           
        }          

        private void pListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {

            // ItemCheck fires before the check state changes, so the new state comes from
            // e.NewValue and not from the row. Only the database row at index 2 drives the
            // message.
            if (e.Index == 2)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    txtMsg.Visible = true;                    
                }
                else
                {
                    txtMsg.Visible = false;
                }
            }
        }
    }
}
