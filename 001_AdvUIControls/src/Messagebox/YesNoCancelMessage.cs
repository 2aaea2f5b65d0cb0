using System.Windows.Forms;
using Renvaren.Controls.MessageBox;
using MenuItem = Renvaren.Controls.MessageBox.MenuItem;

namespace AdvUIControls.Messagebox
{
	/// <summary>
	/// Represents Yes - No - Cancel message box.
	/// </summary>
	public class YesNoCancelMessage
	{
	
		/// <summary>
		/// Shows Yes - No - Cancel message box with message as a parameter.
		/// </summary>
		/// <param name="message">Message to be shown in a messagebox.</param>
		/// <returns>Returns DialogResult enumeration member which is user's choice.</returns>
		public static DialogResult ShowDialog(string message)
		{
			// Overwrites the global MessageBoxEx settings, so later message boxes also get these
			// fonts.
			MessageBoxSettings s = new MessageBoxSettings();
			s.TextFont = new System.Drawing.Font("Tahoma", 16, System.Drawing.FontStyle.Regular);
			s.TitleFont = new System.Drawing.Font("Tahoma", 16, System.Drawing.FontStyle.Bold);
			MessageBoxEx.Settings = s;						
			// Button order sets the on-screen order: Yes, No, Cancel.
			MenuItem[] items = new MenuItem[]{new MenuItem(Resource.Yes, DialogResult.Yes), new MenuItem(Resource.No, DialogResult.No), new MenuItem(Resource.Cancel, DialogResult.Cancel)};
            // Tall items give large touch targets on handheld screens.
            items[0].Height = 100;
            items[1].Height = 100;
            items[2].Height = 100;
			// Returns the DialogResult bound to the chosen item.
			return MessageBoxEx.Show(MessageBoxIcon.None, true, message, items);
		}
	}
}
