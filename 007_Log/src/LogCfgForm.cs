/*
 * Edits the log settings in a full-screen dialog. The constructor loads the stored record and
 * copies it into the controls. Save copies the controls back into that same record and stores it,
 * while Cancel only closes and leaves the stored settings as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Log.Configuration.Localization;

namespace Log
{
    /// <summary>
    /// Log settings dialog: display, file and e-mail levels, log folder and mail addresses.
    /// Save writes LogCfg.xml through LogCfgManager; ShowCfg, which shows it, reloads the settings.
    /// </summary>
    public class LogCfgForm : Form
    {
        private LogCfg pItem;
        private Label pLblTitleLogForm;
        private TabControl pTabControl;
        private TabPage uiTabPage1;
        private TabPage uiTabPage2;
        private ComboBox pComboDisplayLVL;
        private ComboBox pComboFileLVL;
        private ComboBox pComboPath;
        private ComboBox pComboEmailLVL;
        private CheckBox pChkEnabledMail;
        private TextBox pTxtMailTo;
        private TextBox pTxtMailCc;
        private TextBox pTxtMailBcc;
        private Button pBtnSave;
        private Button pBtnCancel;

        public LogCfgForm()
        {
            InitializeComponent();

            pItem = LogCfgManager.Instance.Load();
            fillLevels(pComboDisplayLVL, pItem.param_DisplayLVL);
            fillLevels(pComboFileLVL, pItem.param_FileLVL);
            fillLevels(pComboEmailLVL, pItem.param_EmailLVL);

            // The saved folder is added when it is not among the current devices, so it can still
            // be selected.
            foreach (string device in Path.StorageDevice.GetDeviceList())
            {
                pComboPath.Items.Add(device);
            }
            if (!pComboPath.Items.Contains(pItem.param_FilePath))
            {
                pComboPath.Items.Add(pItem.param_FilePath);
            }
            pComboPath.SelectedItem = pItem.param_FilePath;

            pTxtMailTo.Text = pItem.param_MailTo;
            pTxtMailCc.Text = pItem.param_MailCc;
            pTxtMailBcc.Text = pItem.param_MailBcc;
            pChkEnabledMail.Checked = pItem.param_EnabledMail;
        }

        /// <summary>
        /// The empty entry means no threshold.
        /// </summary>
        private static void fillLevels(ComboBox combo, string level)
        {
            // The empty entry comes first and is selected by default, so a null level, or one that
            // matches no name, leaves no threshold selected.
            combo.Items.Add(string.Empty);
            combo.Items.AddRange(Enum.GetNames(typeof(DebugLVL)));
            combo.SelectedIndex = 0;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                // Letter case is ignored, so stored text in any case selects the enum name it
                // spells.
                if (string.Equals((string)combo.Items[i], level, StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    break;
                }
            }
        }

        private void pBtnSave_Click(object sender, EventArgs e)
        {
            // The empty entry is saved as an empty string, not as null.
            pItem.param_DisplayLVL = (string)pComboDisplayLVL.SelectedItem;
            pItem.param_FileLVL = (string)pComboFileLVL.SelectedItem;
            pItem.param_EmailLVL = (string)pComboEmailLVL.SelectedItem;
            // Because the combo is a drop-down list, only a device name or the previously saved
            // folder can be chosen.
            pItem.param_FilePath = (string)pComboPath.SelectedItem;
            pItem.param_MailTo = pTxtMailTo.Text;
            pItem.param_MailCc = pTxtMailCc.Text;
            pItem.param_MailBcc = pTxtMailBcc.Text;
            pItem.param_EnabledMail = pChkEnabledMail.Checked;

            // The record is stored first; only then does the dialog close with OK.
            LogCfgManager.Instance.Save(pItem);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pBtnCancel_Click(object sender, EventArgs e)
        {
            // Edits stay in the controls only; pItem and the stored file are left untouched.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Builds a fixed 640 by 480 borderless layout at the screen origin, with the level and
        /// folder choices on the first tab and the mail settings on the second.
        /// </summary>
        private void InitializeComponent()
        {
            Font font = new Font("Tahoma", 12F, FontStyle.Bold);
            Font = font;
            Text = Resource.pLblTitleLogForm;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            ClientSize = new Size(640, 480);
            BackColor = Color.White;

            pLblTitleLogForm = new Label();
            pLblTitleLogForm.Text = Resource.pLblTitleLogForm;
            pLblTitleLogForm.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pLblTitleLogForm.TextAlign = ContentAlignment.MiddleCenter;
            pLblTitleLogForm.Bounds = new Rectangle(0, 0, 640, 44);
            Controls.Add(pLblTitleLogForm);

            pTabControl = new TabControl();
            pTabControl.Bounds = new Rectangle(10, 48, 620, 360);
            uiTabPage1 = new TabPage(Resource.uiTabPage1);
            uiTabPage2 = new TabPage(Resource.uiTabPage2);
            pTabControl.TabPages.Add(uiTabPage1);
            pTabControl.TabPages.Add(uiTabPage2);
            Controls.Add(pTabControl);

            addLabel(uiTabPage1, "pLblDisplayMng", Resource.pLblDisplayMng, 10, 420);
            addLabel(uiTabPage1, "pLblDisplayLVL", Resource.pLblDisplayLVL, 60, 200);
            pComboDisplayLVL = addCombo(uiTabPage1, "pComboDisplayLVL", 60);
            addLabel(uiTabPage1, "pLblFileLvl", Resource.pLblFileLvl, 120, 200);
            pComboFileLVL = addCombo(uiTabPage1, "pComboFileLVL", 120);
            addLabel(uiTabPage1, "pLbLPath", Resource.pLbLPath, 180, 200);
            pComboPath = addCombo(uiTabPage1, "pComboPath", 180);

            pChkEnabledMail = new CheckBox();
            pChkEnabledMail.Name = "pChkEnabledMail";
            pChkEnabledMail.Text = Resource.pLblEmail;
            pChkEnabledMail.Bounds = new Rectangle(10, 10, 420, 36);
            uiTabPage2.Controls.Add(pChkEnabledMail);
            addLabel(uiTabPage2, "pLblEmailLVL", Resource.pLblEmailLVL, 60, 200);
            pComboEmailLVL = addCombo(uiTabPage2, "pComboEmailLVL", 60);
            addLabel(uiTabPage2, "pLblMailTo", Resource.pLblMailTo, 120, 200);
            pTxtMailTo = addText(uiTabPage2, "pTxtMailTo", 120);
            addLabel(uiTabPage2, "pLblMailCc", Resource.pLblMailCc, 180, 200);
            pTxtMailCc = addText(uiTabPage2, "pTxtMailCc", 180);
            addLabel(uiTabPage2, "pLblMailBcc", Resource.pLblMailBcc, 240, 200);
            pTxtMailBcc = addText(uiTabPage2, "pTxtMailBcc", 240);

            pBtnSave = new Button();
            pBtnSave.Name = "pBtnSave";
            pBtnSave.Text = Resource.pBtnSave;
            pBtnSave.Bounds = new Rectangle(330, 418, 140, 52);
            pBtnSave.Click += new EventHandler(pBtnSave_Click);
            Controls.Add(pBtnSave);

            pBtnCancel = new Button();
            pBtnCancel.Name = "pBtnCancel";
            pBtnCancel.Text = Resource.pBtnCancel;
            pBtnCancel.Bounds = new Rectangle(490, 418, 140, 52);
            pBtnCancel.Click += new EventHandler(pBtnCancel_Click);
            Controls.Add(pBtnCancel);
        }

        /// <summary>
        /// Labels sit in the left column at x 10 and are 36 pixels high; the top value lines each
        /// one up with the field beside it.
        /// </summary>
        private static void addLabel(Control parent, string name, string text, int top, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Bounds = new Rectangle(10, top, width, 36);
            parent.Controls.Add(label);
        }

        /// <summary>
        /// DropDownList allows only the listed items; fields start at x 220, to the right of the
        /// 200-wide labels.
        /// </summary>
        private static ComboBox addCombo(Control parent, string name, int top)
        {
            ComboBox combo = new ComboBox();
            combo.Name = name;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Bounds = new Rectangle(220, top, 370, 36);
            parent.Controls.Add(combo);
            return combo;
        }

        private static TextBox addText(Control parent, string name, int top)
        {
            TextBox text = new TextBox();
            text.Name = name;
            text.Bounds = new Rectangle(220, top, 370, 36);
            parent.Controls.Add(text);
            return text;
        }
    }
}
