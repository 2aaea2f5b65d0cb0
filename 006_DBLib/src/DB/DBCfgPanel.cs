using System;
using System.Windows.Forms;

namespace DBLib.DB
{
    /// <summary>
    /// The DB settings screen of the configuration menu. It hosts DBCfgForm, which binds its controls only once it
    /// has a parent, and closes the menu's window when the form closes.
    /// </summary>
    public class DBCfgPanel : UserControl
    {
        public DBCfgPanel()
        {
            DBCfgForm form = new DBCfgForm();
            form.TopLevel = false;
            form.FormClosed += delegate
            {
                Form owner = FindForm();
                if (owner != null)
                    owner.Close();
            };
            Size = form.Size;
            Controls.Add(form);
            form.Show();
        }
    }
}
