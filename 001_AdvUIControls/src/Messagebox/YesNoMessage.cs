using System.Windows.Forms;
using MenuItem = Renvaren.Controls.MessageBox.MenuItem;

namespace AdvUIControls.Messagebox
{
	/// <summary>
	/// Represents Yes - No message box.
	/// </summary>
	public class YesNoMessage
	{
		/// <summary>
		/// Shows Yes - No message box with message as a parameter.
		/// </summary>
		/// <param name="message">Message to be shown in a messagebox.</param>
		/// <returns>Returns DialogResult enumeration member which is user's choice.</returns>
		public static DialogResult ShowDialog(string message)
		{
			return TouchMessage.Show(message, new MenuItem(Resource.Yes, DialogResult.Yes), new MenuItem(Resource.No, DialogResult.No));
		}
	}
}
