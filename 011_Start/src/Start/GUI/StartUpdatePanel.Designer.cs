namespace Start.GUI
{
	partial class StartUpdatePanel
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.pLblDevice = new System.Windows.Forms.Label();
			this.pComboStorageDevice = new System.Windows.Forms.ComboBox();
			this.pLblText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pLblDevice
			// 
			this.pLblDevice.BackColor = System.Drawing.SystemColors.Window;
			this.pLblDevice.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.pLblDevice.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pLblDevice.Location = new System.Drawing.Point(20, 80);
			this.pLblDevice.Name = "pLblDevice";
			this.pLblDevice.Size = new System.Drawing.Size(181, 40);
			this.pLblDevice.Text = "label1";
			// 
			// pComboStorageDevice
			// 
			this.pComboStorageDevice.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.pComboStorageDevice.Location = new System.Drawing.Point(207, 80);
			this.pComboStorageDevice.Name = "pComboStorageDevice";
			this.pComboStorageDevice.Size = new System.Drawing.Size(430, 29);
			this.pComboStorageDevice.TabIndex = 7;
			// 
			// pLblText
			// 
			this.pLblText.BackColor = System.Drawing.SystemColors.Highlight;
			this.pLblText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pLblText.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.pLblText.Location = new System.Drawing.Point(0, 20);
			this.pLblText.Name = "pLblText";
			this.pLblText.Size = new System.Drawing.Size(400, 30);
			this.pLblText.Text = "label1";
			// 
			// StartUpdatePanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.pComboStorageDevice);
			this.Controls.Add(this.pLblDevice);
			this.Controls.Add(this.pLblText);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "StartUpdatePanel";
			this.Size = new System.Drawing.Size(640, 358);
			this.ResumeLayout(false);
		}
		public System.Windows.Forms.Label pLblDevice;
		private System.Windows.Forms.ComboBox pComboStorageDevice;
		private System.Windows.Forms.Label pLblText;
	}
}
