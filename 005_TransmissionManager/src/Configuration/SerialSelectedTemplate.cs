/*
 * Displays one selected row with a port label on the left, a name label stretching across the
 * middle and an image button on the right. The labels and panel are bound to param_Port,
 * param_StringName and Instance, and the constructor then applies the ColorsSet theme over the
 * layout's fixed colors.
 */
using System.Windows.Forms;

using Renvaren.UIElements;

using TelviLio.Data;
using TransmissionManager.DBStore.PluginTransmissionManager;
using AdvUIControls.Drawing;

namespace TransmissionManager.Configuration
{
	public partial class SerialSelectedTemplate : UIUserPanel
	{

		public SerialSelectedTemplate()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Colors are applied after InitializeComponent because the labels and button are
			// created there.
			this.BackColor = ColorsSet.DataBackColor;
			this.ForeColor = ColorsSet.DataForeColor;

			lblPort.BackColor = ColorsSet.DataSelectedBackColor;
			lblPort.ForeColor = ColorsSet.DataSelectedForeColor;
			lblStringName.BackColor = ColorsSet.DataSelectedBackColor;
			lblStringName.ForeColor = ColorsSet.DataSelectedForeColor;

			pBtn.BackColor = ColorsSet.DataSelectedBackColor;
			pBtn.PressedText.ForeColor = ColorsSet.ButtonPressedForeColor;
			// Overrides the SteelBlue pressed color given in InitializeComponent.
			pBtn.PressedBackground.BackColor = ColorsSet.ButtonPressedBack;
			pBtn.PressedBackground.Gradient.StartColor = ColorsSet.ButtonPressedBackGradientStart;
			pBtn.PressedBackground.Gradient.EndColor = ColorsSet.ButtonPressedBackGradientEnd;
			pBtn.DisabledBackground.BorderThickness = 0;
		}
	}
}
