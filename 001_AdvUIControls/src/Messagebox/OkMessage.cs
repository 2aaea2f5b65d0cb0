using System.Windows.Forms;
using MenuItem = Renvaren.Controls.MessageBox.MenuItem;

namespace AdvUIControls.Messagebox
{
	/// <summary>
	/// Represents OK message box.
	/// </summary>
	public class OkMessage
	{
		/// <summary>
		/// Shows OK message box with message as a parameter.
		/// </summary>
		/// <param name="message">Message to be shown in a messagebox.</param>
		/// <returns>Returns DialogResult.OK once the user has pressed it.</returns>
		public static DialogResult ShowDialog(string message)
		{
			return TouchMessage.Show(message, new MenuItem(Resource.Ok, DialogResult.OK));
		}
	}
}
