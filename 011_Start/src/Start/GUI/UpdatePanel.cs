/*
 * Lets the user pick an update archive. One combo lists storage devices from
 * StorageDevice.GetDeviceList. Choosing a device refills a second combo with the .zip files found
 * directly in it, sorted and shown without the device prefix. GetFileName rebuilds the full path
 * by putting the device text back in front of the chosen name, and GetDirName returns the device
 * alone; both return null until both combos have text. SetText replaces the heading label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.Xml.Serialization;
using Start.GUI.Utilities;
using System.IO;



namespace Start.GUI
{
	/// <summary>
	/// Summary description for UpdatePanel.
	/// </summary>
	public class UpdatePanel : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
                
        private System.Windows.Forms.Label pLblDevice;
        private System.Windows.Forms.ComboBox pComboStorageDevice;
        private System.Windows.Forms.ComboBox pComboFile;
        private System.Windows.Forms.Label pLblFile;

        private System.Windows.Forms.Label pLblText;



        public UpdatePanel()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			pLblText.Text = StartResourceManager.Instance.GetString("SwUpdate");                       
            pLblDevice.Text = StartResourceManager.Instance.GetString("ChooseSorgDevice");
            pLblFile.Text = StartResourceManager.Instance.GetString("Update_file");

            
            List<String> storageList = StorageDevice.GetDeviceList();

            foreach (string name in storageList)
            {
                pComboStorageDevice.Items.Add(name);
            }

            // The handler is attached before SelectedIndex is set to 0, so that first selection
            // already runs it and fills the file list; with no devices nothing is selected and the
            // file combo stays empty.
            pComboStorageDevice.SelectedIndexChanged += new EventHandler(pComboStorageDevice_SelectedIndexChanged);

            if (pComboStorageDevice.Items.Count > 0)
            {
                pComboStorageDevice.SelectedIndex = 0;
            }
        }

        private void pComboStorageDevice_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // Cleared first so that a device that is missing or holds no archives leaves no stale
            // names from the previously selected device.
            pComboFile.Items.Clear();            
            if (Directory.Exists(pComboStorageDevice.Text))
            {                
                // A search pattern without SearchOption looks only in the top directory, not in
                // subfolders.
                string[] fileList = Directory.GetFiles(pComboStorageDevice.Text, "*.zip");

                List<String> orderList = new List<string>(fileList);
                // Sorted with the default string comparer so archives appear in name order; the
                // first one is then preselected.
                orderList.Sort();

                foreach (String fileName in orderList)
                {
                    pComboFile.Items.Add(fileName.Replace(pComboStorageDevice.Text, String.Empty));
                }
                if (pComboFile.Items.Count > 0)
                {
                    pComboFile.SelectedIndex = 0;
                }
            }
        }

        public String GetFileName()
        {
            if ( String.IsNullOrEmpty(pComboStorageDevice.Text) || String.IsNullOrEmpty(pComboFile.Text) ) { return null; }
            else { return pComboStorageDevice.Text + pComboFile.Text; }            
        }
        public String GetDirName()
        {
            // Uses the same null rule as GetFileName, so a device with no chosen archive yields
            // null even though the device text is set.
            if (String.IsNullOrEmpty(pComboStorageDevice.Text) || String.IsNullOrEmpty(pComboFile.Text)) { return null; }
            else { return pComboStorageDevice.Text; }            
        }

        public string SetText( string text)
        {
            // The assignment expression's value is returned, which is the text passed in.
            return pLblText.Text = text;
        }
		#region Designers Generate Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pLblDevice = new System.Windows.Forms.Label();
            this.pComboStorageDevice = new System.Windows.Forms.ComboBox();
            this.pComboFile = new System.Windows.Forms.ComboBox();
            this.pLblFile = new System.Windows.Forms.Label();
            this.pLblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pLblDevice
            // 
            this.pLblDevice.BackColor = System.Drawing.SystemColors.Window;
            this.pLblDevice.Font = new System.Drawing.Font("Tahoma", 11F,  System.Drawing.FontStyle.Bold);
            this.pLblDevice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblDevice.Location = new System.Drawing.Point(20, 80);
            this.pLblDevice.Name = "pLblDevice";
            this.pLblDevice.Size = new System.Drawing.Size(181, 40);
            this.pLblDevice.Text = "label1";
            // 
            // pComboStorageDevice
            // 
            this.pComboStorageDevice.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.pComboStorageDevice.Location = new System.Drawing.Point(207, 80);
            this.pComboStorageDevice.Name = "pComboStorageDevice";
            this.pComboStorageDevice.Size = new System.Drawing.Size(430, 29);
            this.pComboStorageDevice.TabIndex = 7;
            // 
            // pComboFile
            // 
            this.pComboFile.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.pComboFile.Location = new System.Drawing.Point(207, 132);
            this.pComboFile.Name = "pComboFile";
            this.pComboFile.Size = new System.Drawing.Size(430, 29);
            this.pComboFile.TabIndex = 8;
            // 
            // pLblFile
            // 
            this.pLblFile.BackColor = System.Drawing.SystemColors.Window;
            this.pLblFile.Font = new System.Drawing.Font("Tahoma", 11F,  System.Drawing.FontStyle.Bold);
            this.pLblFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblFile.Location = new System.Drawing.Point(20, 132);
            this.pLblFile.Name = "pLblFile";
            this.pLblFile.Size = new System.Drawing.Size(181, 40);
            this.pLblFile.Text = "label2";
            // 
            // pLblText
            // 
            this.pLblText.BackColor = System.Drawing.SystemColors.Highlight;
            this.pLblText.Font = new System.Drawing.Font("Tahoma", 12F,  System.Drawing.FontStyle.Bold);
            this.pLblText.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.pLblText.Location =new System.Drawing.Point(0, 20);
            this.pLblText.Name = "pLblText";
            this.pLblText.Size = new System.Drawing.Size(400, 30);
            this.pLblText.Text = "label1";
            // 
            // UpdatePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pLblFile);
            this.Controls.Add(this.pComboFile);
            this.Controls.Add(this.pComboStorageDevice);
            this.Controls.Add(this.pLblDevice);
            this.Controls.Add(this.pLblText);
            this.Name = "UpdatePanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);
        }
		#endregion
		#endregion
	}
}
