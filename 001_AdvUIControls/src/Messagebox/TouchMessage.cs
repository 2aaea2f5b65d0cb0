using System.Windows.Forms;
using Renvaren.Controls.MessageBox;
using MenuItem = Renvaren.Controls.MessageBox.MenuItem;

namespace AdvUIControls.Messagebox
{
	/// <summary>
	/// Shows a message box the way YesNoCancelMessage does: Tahoma 16 (overwriting the global
	/// MessageBoxEx settings) and items 100 px high, one per given answer.
	/// </summary>
	internal static class TouchMessage
	{
		public static DialogResult Show(string message, params MenuItem[] items)
		{
			MessageBoxSettings s = new MessageBoxSettings();
			s.TextFont = new System.Drawing.Font("Tahoma", 16, System.Drawing.FontStyle.Regular);
			s.TitleFont = new System.Drawing.Font("Tahoma", 16, System.Drawing.FontStyle.Bold);
			MessageBoxEx.Settings = s;
			foreach (MenuItem item in items)
				item.Height = 100;
			return MessageBoxEx.Show(MessageBoxIcon.None, true, message, items);
		}
	}
}
