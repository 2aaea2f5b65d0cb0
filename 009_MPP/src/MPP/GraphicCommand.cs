/*
 * Static entry points that open plugin dialogs modally: each method builds a new form and blocks
 * in ShowDialog until the form closes. Only the password dialog reports an outcome, through its
 * return value and the ref user.
 */
using System.Windows.Forms;

namespace MPP
{
    /// <summary>
    /// 界面命令
    /// </summary>
    public class GraphicCommand
    {
        /// <summary>
        /// 显示用户密码窗口
        /// </summary>
        /// <param name="user">验证通过的用户</param>
        /// <returns>是否验证通过</returns>
        public static bool ShowYearPwdForm(ref string user)
        {
            // Cleared before the dialog opens, so any outcome other than OK leaves the caller with
            // an empty user.
            user = string.Empty;
            PluginCbMpp.Graphic.YearPwdForm fm = new PluginCbMpp.Graphic.YearPwdForm();
            DialogResult dr = fm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Copied only on OK; the form's User stays empty unless its password check passed.
                user = fm.User;
                return true;
            }
            return false;
        }        

        /// <summary>
        /// 显示计量信息窗口
        /// </summary>
        public static void ShowMetroInfo()
        {
            PluginCbMpp.Graphic.MetroInfoForm fm = new PluginCbMpp.Graphic.MetroInfoForm();
            // Init runs before ShowDialog, so whatever it loads is in place when the modal form
            // first appears.
            fm.Init();
            fm.ShowDialog();
        }

        public static void ShowSeal()
        {
            PluginCbMpp.Graphic.LawForm fm = new PluginCbMpp.Graphic.LawForm();
            fm.Init();
            fm.ShowDialog();
        }

        public static void ShowEventLogger()
        {
            PluginCbMpp.Graphic.EventLoggerForm fm = new PluginCbMpp.Graphic.EventLoggerForm();
            fm.ShowDialog();
        }

        public static void ShowMetroMenu()
        {
            PluginCbMpp.Graphic.MetroMenuForm fm = new PluginCbMpp.Graphic.MetroMenuForm();
            fm.ShowDialog();
        }
    }
}
