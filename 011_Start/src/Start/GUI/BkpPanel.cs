/*
 * Shows four folders, each with a check box, and a list of storage devices. The first two folders
 * start checked. Backup reads the choice through GetCheckedItems and GetStorageDevice. Tapping a
 * row toggles its check box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    /// <summary>
    /// Backup choice: the folders to save (full paths; Backup adds the system folder itself) and
    /// the destination storage device.
    /// </summary>
    public class BkpPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ListView pListView;
        private Label pLblText;
        private Label pLblDevice;
        private Label pLblElement;
        private ComboBox pComboStorageDevice;

        public BkpPanel()
        {
            InitializeComponent();

            pLblText.Text = StartResourceManager.Instance.GetString("Bkp");
            pLblDevice.Text = StartResourceManager.Instance.GetString("ChooseDestDevice");
            pLblElement.Text = StartResourceManager.Instance.GetString("Bkp_element");

            // The two config folders start checked. The database and customized folders start
            // unchecked.
            AddItem("BkpRst_UMFconfig", UpdateManager.PUBLIC_FOLDER + UpdateManager.NATIVE_CONFIG_FOLDER, true);
            AddItem("BkpRst_MFconfig", UpdateManager.PUBLIC_FOLDER + UpdateManager.MANAGED_CONFIG_FOLDER, true);
            AddItem("BkpRst_DBstore", UpdateManager.PUBLIC_FOLDER + UpdateManager.MANAGED_DB_FOLDER, false);
            AddItem("BkpRst_Customized", UpdateManager.CUSTOMIZED_FOLDER, false);

            // The empty first column holds the check box. The full path sits in the third column,
            // which GetCheckedItems reads.
            pListView.Columns.Add("", 20, HorizontalAlignment.Center);
            pListView.Columns.Add("Name", 210, HorizontalAlignment.Left);
            pListView.Columns.Add("Path", 400, HorizontalAlignment.Left);

            foreach (string device in StorageDevice.GetDeviceList())
            {
                pComboStorageDevice.Items.Add(device);
            }
            // Selects the first device, so the device list must have at least one entry.
            // GetStorageDevice returns this text until the user picks another device.
            pComboStorageDevice.SelectedIndex = 0;
        }

        private void AddItem(string key, string path, bool check)
        {
            ListViewItem item = new ListViewItem("");
            item.Checked = check;
            item.SubItems.Add(StartResourceManager.Instance.GetString(key));
            item.SubItems.Add(path);
            pListView.Items.Add(item);
        }

        /// <summary>
        /// A new list on each call: Backup appends the system folder to the list it is given.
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

        public string GetStorageDevice()
        {
            // The combo box is a DropDownList, so Text is always the selected device name.
            return pComboStorageDevice.Text;
        }

        private void pListView_ItemActivate(object sender, EventArgs e)
        {
            // Activation is set to OneClick, so a single tap lands here. SelectedIndices[0] is the
            // row that was tapped, and its check box is flipped.
            int i = pListView.SelectedIndices[0];
            pListView.Items[i].Checked = !pListView.Items[i].Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pListView = new System.Windows.Forms.ListView();
            this.pLblText = new System.Windows.Forms.Label();
            this.pLblDevice = new System.Windows.Forms.Label();
            this.pLblElement = new System.Windows.Forms.Label();
            this.pComboStorageDevice = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // pListView
            // 
            this.pListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.pListView.CheckBoxes = true;
            this.pListView.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.pListView.FullRowSelect = true;
            this.pListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.pListView.Location = new System.Drawing.Point(0, 158);
            this.pListView.Name = "pListView";
            this.pListView.Size = new System.Drawing.Size(640, 180);
            this.pListView.TabIndex = 1;
            this.pListView.View = System.Windows.Forms.View.Details;
            this.pListView.ItemActivate += new System.EventHandler(this.pListView_ItemActivate);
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
            // pLblElement
            // 
            this.pLblElement.BackColor = System.Drawing.SystemColors.Window;
            this.pLblElement.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pLblElement.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblElement.Location = new System.Drawing.Point(12, 135);
            this.pLblElement.Name = "pLblElement";
            this.pLblElement.Size = new System.Drawing.Size(617, 20);
            // 
            // BkpPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pComboStorageDevice);
            this.Controls.Add(this.pLblDevice);
            this.Controls.Add(this.pLblElement);
            this.Controls.Add(this.pLblText);
            this.Controls.Add(this.pListView);
            this.Name = "BkpPanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);
        }
    }
}
