/*
 * Lets the user pick a storage device from StorageDevice.GetDeviceList and exposes the choice
 * through GetDevice; SetText sets the top label.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Start.GUI
{
	public partial class StartUpdatePanel : System.Windows.Forms.UserControl
	{
		
		
		public string GetDevice() {
			return pComboStorageDevice.Text;
		}
		public string SetText(string text)
		{
			return pLblText.Text = text;
		}		
		
		public StartUpdatePanel()
		{
			InitializeComponent();
			pLblDevice.Text = StartResourceManager.Instance.GetString("ChooseSorgDevice");
			List<String> devices = StorageDevice.GetDeviceList();
			foreach(String deviceName in devices) {
				pComboStorageDevice.Items.Add(deviceName);
			}
			// Selects the first device; an empty list makes this throw
			// ArgumentOutOfRangeException.
			pComboStorageDevice.SelectedIndex = 0;
		}
	}
}
