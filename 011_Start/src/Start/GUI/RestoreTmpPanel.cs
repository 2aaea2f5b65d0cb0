/*
 * Builds a restore-selection panel with a checkbox list of four restorable areas. Each row holds a
 * display name, the folder path shown in the Path column and a second path prefixed with
 * UpdateManager.PUBLIC_FOLDER. The constructor fills the labels from StartResourceManager and adds
 * the rows before the columns. Clicking a row toggles its check, and checking the third row
 * reveals a warning line that is otherwise hidden. Callers read the selection through
 * GetCheckedItems, which returns the folder path of each checked row.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.Xml.Serialization;
using Renvaren.Controls.OutlookControls;
using Start.GUI.Utilities;

namespace Start.GUI
{
    /// <summary>
    /// Summary description for RestoreTmpPanel.
    /// </summary>
    public class RestoreTmpPanel : UserControl
    {
        private System.Windows.Forms.ListView pListView;

        private System.Windows.Forms.Label pLblElement;
        private System.Windows.Forms.Label pLblText;
        /// <summary>
        /// Disabled image button used only as a message line; it stays hidden until the database
        /// row is checked.
        /// </summary>
        private ImageButton txtMsg;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public RestoreTmpPanel()
        {
            InitializeComponent();

            pLblText.Text = StartResourceManager.Instance.GetString("Restore");
            pLblElement.Text = StartResourceManager.Instance.GetString("Restore_element");
            txtMsg.Text = StartResourceManager.Instance.GetString("MsgRestore_db");
            txtMsg.Visible = false;

            //Add CheckBox item
            ListViewItem item1 = new ListViewItem("");
            // The two configuration rows start checked and the database and customization rows
            // start unchecked, so by default only configuration is restored.
            item1.Checked = true;
            item1.SubItems.Add(StartResourceManager.Instance.GetString("BkpRst_UMFconfig"));
            // SubItems[0] is the empty item text under the checkbox column, so this path lands at
            // SubItems[2], the index GetCheckedItems reads; the PUBLIC_FOLDER-prefixed entry after
            // it becomes SubItems[3].
            item1.SubItems.Add(UpdateManager.NATIVE_CONFIG_FOLDER);
            item1.SubItems.Add(UpdateManager.PUBLIC_FOLDER + UpdateManager.NATIVE_CONFIG_FOLDER);
            pListView.Items.Add(item1);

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

            ListViewItem item4 = new ListViewItem("");
            item4.Checked = false;
            item4.SubItems.Add(StartResourceManager.Instance.GetString("Customization"));
            // Both path entries here are the same literal, whereas the other rows put
            // PUBLIC_FOLDER in front of the second one.
            item4.SubItems.Add(@"\nand_flash\extern\customized");
            item4.SubItems.Add(@"\nand_flash\extern\customized");
            pListView.Items.Add(item4);

            // and at least ADD one column just to serve as the CB column
            pListView.Columns.Add("", 20,HorizontalAlignment.Center);
            // Only three columns are added, so in Details view the SubItems[3] of each row has no
            // column to appear in.
            pListView.Columns.Add("Name", 210, HorizontalAlignment.Left);
            pListView.Columns.Add("Path", 350, HorizontalAlignment.Left);
        }

        #region Listview
        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            // Activation is OneClick, so a single click on a row lands here; SelectedIndices[0]
            // needs a selected row, and setting Checked raises ItemCheck, which keeps the message
            // in step with the database row.
            int index = pListView.SelectedIndices[0];
            //Toggle checkbox of selected item
            pListView.Items[index].Checked = !pListView.Items[index].Checked;
        }

        /// <summary>
        /// Walks the rows in list order and returns SubItems[2] of each checked one. For example,
        /// with only the first two rows checked it yields NATIVE_CONFIG_FOLDER, then
        /// MANAGED_CONFIG_FOLDER. With nothing checked it returns an empty list, not null.
        /// </summary>
        public List<String> GetCheckedItems()
        {
            List<String> directoryList = new List<string>();
            foreach (ListViewItem item in pListView.Items)
            {
                if (item.Checked)
                {
                    directoryList.Add(item.SubItems[2].Text);
                }
            }
            return directoryList;
        }
        #endregion

        #region Designers Auto Code

        private void pListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Index 2 is the database row; ItemCheck fires before the check state changes, so
            // NewValue, not the item's Checked, gives the state being applied.
            if ( e.Index == 2 )
            {
                if (e.NewValue == CheckState.Checked)
                {
                    //Show message
                    txtMsg.Visible = true;
                }
                else
                {
                    //Hide message
                    txtMsg.Visible = false;
                }
            }
        }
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
            this.pListView = new System.Windows.Forms.ListView();
            this.pLblElement = new System.Windows.Forms.Label();
            this.pLblText = new System.Windows.Forms.Label();
            this.txtMsg = new Renvaren.Controls.OutlookControls.ImageButton();
            this.SuspendLayout();
            // 
            // pListView
            // 
            this.pListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.pListView.CheckBoxes = true;
            this.pListView.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.pListView.FullRowSelect = true;
            this.pListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.pListView.Location = new System.Drawing.Point(0, 115);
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
            this.pLblElement.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.pLblElement.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblElement.Location = new System.Drawing.Point(20, 80);
            this.pLblElement.Name = "pLblElement";
            this.pLblElement.Size = new System.Drawing.Size(617, 20);
            this.pLblElement.Text = "label1";
            // 
            // pLblText
            // 
            this.pLblText.BackColor = System.Drawing.SystemColors.Highlight;
            this.pLblText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pLblText.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.pLblText.Location = new System.Drawing.Point(0, 20);
            this.pLblText.Name = "pLblText";
            this.pLblText.Size = new System.Drawing.Size(400, 30);
            this.pLblText.Text = "label1";
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.SystemColors.Window;
            this.txtMsg.Enabled = false;
            this.txtMsg.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.txtMsg.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMsg.Location = new System.Drawing.Point(0, 245);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(640, 32);
            this.txtMsg.TabIndex = 13;
            this.txtMsg.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.BottomLeft;
            // 
            // RestoreTmpPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pLblElement);
            this.Controls.Add(this.pLblText);
            this.Controls.Add(this.pListView);
            this.Controls.Add(this.txtMsg);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "RestoreTmpPanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
     
    }
}
