/*
 * Builds a checkbox list with one row per subfolder of UpdateManager.CUSTOMIZED_FOLDER and returns
 * the ticked paths through GetDir. The first column holds only the checkbox. The second holds the
 * path, rebuilt from the folder constant and the subfolder name. The label tells whether there is
 * anything to choose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Start.GUI.Panel
{
    /// <summary>
    /// Lists the folders of the customisation folder; the ticked ones are deleted before an update.
    /// </summary>
    public class ClearCustomizedPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label pLblText;
        private ListView pListView;

        public ClearCustomizedPanel()
        {
            InitializeComponent();

            pListView.Columns.Add("", 20, HorizontalAlignment.Center);
            pListView.Columns.Add("Path", 600, HorizontalAlignment.Left);
            // Without the customisation folder the list stays empty, and the label shows the
            // NoCustomization text.
            if (Directory.Exists(UpdateManager.CUSTOMIZED_FOLDER))
            {
                foreach (string dir in Directory.GetDirectories(UpdateManager.CUSTOMIZED_FOLDER))
                {
                    ListViewItem item = new ListViewItem("");
                    item.SubItems.Add(UpdateManager.CUSTOMIZED_FOLDER + "\\" + System.IO.Path.GetFileName(dir));
                    pListView.Items.Add(item);
                }
            }
            if (pListView.Items.Count > 0)
                pLblText.Text = StartResourceManager.Instance.GetString("Customized_deleteSelect");
            else
                pLblText.Text = StartResourceManager.Instance.GetString("NoCustomization");
        }

        /// <summary>
        /// Returns the rebuilt paths of the ticked rows in list order. With nothing ticked it
        /// returns an empty list, not null.
        /// </summary>
        public IEnumerable<string> GetDir()
        {
            List<string> list = new List<string>();
            foreach (ListViewItem item in pListView.Items)
            {
                if (item.Checked)
                    list.Add(item.SubItems[1].Text);
            }
            return list;
        }

        /// <summary>
        /// With one-click activation, a tap anywhere on a row toggles its checkbox, not only a tap
        /// on the box itself.
        /// </summary>
        private void pListView_ItemActivate(object sender, EventArgs e)
        {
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
            this.pLblText = new System.Windows.Forms.Label();
            this.pListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // pLblText
            // 
            this.pLblText.BackColor = System.Drawing.SystemColors.Window;
            this.pLblText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pLblText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pLblText.Location = new System.Drawing.Point(12, 20);
            this.pLblText.Name = "pLblText";
            this.pLblText.Size = new System.Drawing.Size(617, 40);
            // 
            // pListView
            // 
            this.pListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.pListView.CheckBoxes = true;
            this.pListView.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.pListView.FullRowSelect = true;
            this.pListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.pListView.Location = new System.Drawing.Point(0, 70);
            this.pListView.Name = "pListView";
            this.pListView.Size = new System.Drawing.Size(640, 268);
            this.pListView.TabIndex = 0;
            this.pListView.View = System.Windows.Forms.View.Details;
            this.pListView.ItemActivate += new System.EventHandler(this.pListView_ItemActivate);
            // 
            // ClearCustomizedPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pListView);
            this.Controls.Add(this.pLblText);
            this.Name = "ClearCustomizedPanel";
            this.Size = new System.Drawing.Size(640, 358);
            this.ResumeLayout(false);
        }
    }
}
