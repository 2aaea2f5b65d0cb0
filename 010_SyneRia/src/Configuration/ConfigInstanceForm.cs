/*
 * Provides a base form that switches one window between two pages. The list page has a button per
 * instance, a name box and Add. The detail page shows the control a subclass builds for one
 * instance, with Save, Delete and Cancel. Subclasses supply the title and five hooks (list,
 * create, delete, open, save), while the base decides when each runs. Every return to the list,
 * whether on load, after Save, after Delete or on Cancel, disposes the open page and rebuilds the
 * buttons from Instances().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AdvUIControls;
using AdvUIControls.Messagebox;

namespace SyneRia.Configuration
{
    /// <summary>
    /// Settings screen of a printer's instances: the list (one button per instance, a new one
    /// added by name on the on-screen keyboard), then the chosen instance's page with Save, Delete and Cancel.
    /// </summary>
    public abstract class ConfigInstanceForm : Form
    {
        private Label pLblTitle;
        private FlowLayoutPanel pPnlList;
        private Panel pPnlDetail;
        private AdvUITextBox pTxtInstance;
        private Button pBtnAdd;
        private Button pBtnClose;
        private Button pBtnSave;
        private Button pBtnDel;
        private Button pBtnCancel;
        /// <summary>
        /// The instance shown on the detail page. ShowInstance sets it and Delete reads it.
        /// </summary>
        private string pInstance;

        protected ConfigInstanceForm()
        {
            Font = new Font("Tahoma", 14F, FontStyle.Regular);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(0, 0, 640, 480);
            BackColor = Color.WhiteSmoke;

            pLblTitle = new Label();
            pLblTitle.Bounds = new Rectangle(5, 5, 630, 30);
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pPnlList = new FlowLayoutPanel();
            pPnlList.Bounds = new Rectangle(5, 40, 630, 320);
            pPnlList.AutoScroll = true;
            pTxtInstance = new AdvUITextBox();
            pTxtInstance.Name = "pTxtInstance";
            pTxtInstance.SetVirtualKeyboard(new AdvKeyboard(this));
            pTxtInstance.Bounds = new Rectangle(5, 370, 400, 40);
            pTxtInstance.MaxLength = 50;
            pBtnAdd = NewButton("pBtnAdd", Resource.Resource.pBtnAdd, new Rectangle(415, 365, 220, 50), pBtnAdd_Click);
            pBtnClose = NewButton("pBtnClose", "Esc", new Rectangle(535, 420, 100, 55), delegate { Close(); });

            pPnlDetail = new Panel();
            // The detail panel covers the top 420 pixels, leaving the strip from 420 down for
            // Save, Delete and Cancel. That strip also holds Esc, and SetPage shows only one set
            // at a time.
            pPnlDetail.Bounds = new Rectangle(0, 0, 640, 420);
            pPnlDetail.Visible = false;
            pBtnSave = NewButton("pBtnSave", Resource.Resource.pBtnSave, new Rectangle(5, 420, 200, 55), pBtnSave_Click);
            pBtnDel = NewButton("pBtnDel", Resource.Resource.pBtnDel, new Rectangle(220, 420, 200, 55), pBtnDel_Click);
            pBtnCancel = NewButton("pBtnCancel", Resource.Resource.pBtnCancel, new Rectangle(435, 420, 200, 55), delegate { ShowList(); });

            // pPnlDetail is added first, so it is in front of the list-page controls it overlaps.
            Controls.AddRange(new Control[] { pPnlDetail, pLblTitle, pPnlList, pTxtInstance, pBtnAdd, pBtnClose, pBtnSave, pBtnDel, pBtnCancel });
            // ListTitle and Instances are first called here, when the form loads, not in the
            // constructor.
            Load += delegate { ShowList(); };
        }

        protected abstract string ListTitle { get; }

        protected abstract List<string> Instances();

        protected abstract void CreateInstance(string instance);

        protected abstract void DeleteInstance(string instance);

        /// <summary>
        /// The page that edits the instance.
        /// </summary>
        protected abstract Control OpenInstance(string instance);

        protected abstract void SaveInstance();

        private void ShowList()
        {
            // Controls.Clear removes controls without disposing them, so the open page is disposed
            // explicitly first.
            foreach (Control page in pPnlDetail.Controls)
            {
                page.Dispose();
            }
            pPnlDetail.Controls.Clear();
            pPnlList.Controls.Clear();
            List<string> instances = Instances();
            foreach (string instance in instances)
            {
                // Copied into a local so each button's handler keeps its own name, however the
                // loop variable is scoped.
                string name = instance;
                Button item = NewButton("pBtn_" + name, name, new Rectangle(0, 0, 300, 52), delegate { ShowInstance(name); });
                pPnlList.Controls.Add(item);
            }
            pLblTitle.Text = ListTitle;
            SetPage(false);
        }

        private void ShowInstance(string instance)
        {
            // Set before OpenInstance so that Delete on this page targets the instance just
            // opened.
            pInstance = instance;
            Control page = OpenInstance(instance);
            page.Dock = DockStyle.Fill;
            pPnlDetail.Controls.Add(page);
            SetPage(true);
        }

        private void SetPage(bool detail)
        {
            // true shows the detail panel and its three buttons and hides the title, list, name
            // box, Add and Esc; false does the reverse. Esc is therefore only reachable from the
            // list page.
            pPnlDetail.Visible = pBtnSave.Visible = pBtnDel.Visible = pBtnCancel.Visible = detail;
            pLblTitle.Visible = pPnlList.Visible = pTxtInstance.Visible = pBtnAdd.Visible = pBtnClose.Visible = !detail;
        }

        private void pBtnAdd_Click(object sender, EventArgs e)
        {
            // Leading and trailing spaces are trimmed, so "  Pdf1 " is checked and created as
            // "Pdf1".
            string instance = pTxtInstance.Text.Trim();
            // Contains compares exactly and case-sensitively: if "Pdf1" exists, "pdf1" is still
            // accepted. An empty name is rejected too.
            if (instance.Length == 0 || Instances().Contains(instance))
            {
                OkMessage.ShowDialog(Resource.Resource.err_instance_name);
                return;
            }
            // The instance is stored before its page opens. Cancel on that page returns to the
            // list without removing what CreateInstance stored.
            CreateInstance(instance);
            pTxtInstance.Text = string.Empty;
            ShowInstance(instance);
        }

        private void pBtnSave_Click(object sender, EventArgs e)
        {
            SaveInstance();
            ShowList();
        }

        private void pBtnDel_Click(object sender, EventArgs e)
        {
            // Only Yes deletes and returns to the list; any other answer leaves the detail page
            // open.
            if (YesNoMessage.ShowDialog(string.Format(Resource.Resource.confirm_delete_instance, pInstance)) == DialogResult.Yes)
            {
                DeleteInstance(pInstance);
                ShowList();
            }
        }

        /// <summary>
        /// Shared with ConfigFtpForm so both forms build their buttons the same way.
        /// </summary>
        internal static Button NewButton(string name, string text, Rectangle bounds, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Bounds = bounds;
            button.BackColor = Color.White;
            button.Click += click;
            return button;
        }
    }
}
