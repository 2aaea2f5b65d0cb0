/*
 * Lets the user pick a storage device and then an image file on it. The constructor fills the
 * device list from StorageDevice and selects the first entry. That selection fires the handler
 * that lists the files ending in UpdateManager.GHOST_EXTENSION, and the caller then reads the
 * choice through GetFileName and GetDirName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// Choice of the terminal image (*_img.zip) to restore: storage device, then file.
    /// </summary>
    public class GhostRestorePanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label pLblText;
        private Label pLblDevice;
        private Label pLblFile;
        private ComboBox pComboStorageDevice;
        private ComboBox pComboFile;

        public GhostRestorePanel()
        {
            InitializeComponent();

            pLblText.Text = StartResourceManager.Instance.GetString("GhostRestore");
            pLblDevice.Text = StartResourceManager.Instance.GetString("ChooseSorgDevice");
            pLblFile.Text = StartResourceManager.Instance.GetString("Restore_file_img");

            foreach (string device in StorageDevice.GetDeviceList())
            {
                pComboStorageDevice.Items.Add(device);
            }
            // The handler is attached before the first selection, so moving SelectedIndex from -1
            // to 0 fills the file list straight away.
            pComboStorageDevice.SelectedIndexChanged += new EventHandler(pComboStorageDevice_SelectedIndexChanged);
            pComboStorageDevice.SelectedIndex = 0;
        }

        private void pComboStorageDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first, so a device whose folder is missing or holds no image leaves an empty
            // list, and GetFileName then returns an empty string.
            pComboFile.Items.Clear();
            if (Directory.Exists(pComboStorageDevice.Text))
            {
                List<string> files = new List<string>(Directory.GetFiles(pComboStorageDevice.Text, "*" + UpdateManager.GHOST_EXTENSION));
                // The full paths all share one folder, so sorting them orders the files by name;
                // the first after sorting is preselected.
                files.Sort();
                foreach (string file in files)
                {
                    pComboFile.Items.Add(Path.GetFileName(file));
                }
                if (pComboFile.Items.Count > 0)
                    pComboFile.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Full path of the chosen image; empty when none is chosen.
        /// </summary>
        public string GetFileName()
        {
            if (String.IsNullOrEmpty(pComboFile.Text))
                return String.Empty;
            // Joins the device text and the file name with one backslash: device folder F and file
            // x_img.zip give F\x_img.zip.
            return pComboStorageDevice.Text + "\\" + pComboFile.Text;
        }

        public string GetDirName()
        {
            // The selected device folder, returned whether or not a file is chosen.
            return pComboStorageDevice.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pLblText = new System.Windows.Forms.Label();
            this.pLblDevice = new System.Windows.Forms.Label();
            this.pLblFile = new System.Windows.Forms.Label();
            this.pComboStorageDevice = new System.Windows.Forms.ComboBox();
            this.pComboFile = new System.Windows.Forms.ComboBox();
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
            // pLblDevice
            // 
            this.pLblDevice.BackColor = System.Drawing.SystemColors.Window;
            this.pLblDevice.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.pLblDevice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblDevice.Location = new System.Drawing.Point(12, 80);
            this.pLblDevice.Name = "pLblDevice";
            this.pLblDevice.Size = new System.Drawing.Size(181, 40);
            // 
            // pComboStorageDevice
            // 
            this.pComboStorageDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pComboStorageDevice.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pComboStorageDevice.Location = new System.Drawing.Point(207, 80);
            this.pComboStorageDevice.Name = "pComboStorageDevice";
            this.pComboStorageDevice.Size = new System.Drawing.Size(430, 26);
            this.pComboStorageDevice.TabIndex = 0;
            // 
            // pLblFile
            // 
            this.pLblFile.BackColor = System.Drawing.SystemColors.Window;
            this.pLblFile.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.pLblFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblFile.Location = new System.Drawing.Point(12, 130);
            this.pLblFile.Name = "pLblFile";
            this.pLblFile.Size = new System.Drawing.Size(181, 54);
            // 
            // pComboFile
            // 
            this.pComboFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pComboFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pComboFile.Location = new System.Drawing.Point(207, 130);
            this.pComboFile.Name = "pComboFile";
            this.pComboFile.Size = new System.Drawing.Size(430, 26);
            this.pComboFile.TabIndex = 1;
            // 
            // GhostRestorePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pComboFile);
            this.Controls.Add(this.pLblFile);
            this.Controls.Add(this.pComboStorageDevice);
            this.Controls.Add(this.pLblDevice);
            this.Controls.Add(this.pLblText);
            this.Name = "GhostRestorePanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);
        }
    }
}
