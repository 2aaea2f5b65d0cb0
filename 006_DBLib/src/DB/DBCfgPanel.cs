using System;
using System.Windows.Forms;

namespace DBLib.DB
{
    /// <summary>
    /// The DB settings screen of the configuration menu. It hosts DBCfgForm, which binds its controls only once it
    /// has a parent, shows it once the panel has a window of its own, and closes the menu's window when the form closes.
    /// </summary>
    public class DBCfgPanel : UserControl
    {
        private DBCfgForm pForm;

        public DBCfgPanel()
        {
            pForm = new DBCfgForm();
            pForm.TopLevel = false;
            pForm.Dock = DockStyle.Fill;
            pForm.FormClosed += delegate
            {
                Form owner = FindForm();
                if (owner != null)
                    owner.Close();
            };
            Size = pForm.Size;
            Controls.Add(pForm);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Shown before the panel has a window, the form would become an unmapped window of its own.
            pForm.Show();
        }
    }
}
