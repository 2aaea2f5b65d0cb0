namespace TransmissionManager.Configuration
{
	partial class SerialSelectedTemplate
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialSelectedTemplate));
			this.pBtn = new Renvaren.UIElements.UIButton();
			this.lblPort = new Renvaren.UIElements.UILabel();
			this.lblStringName = new Renvaren.UIElements.UILabel();
			this.SuspendLayout();
			// 
			// pBtn
			// 
			this.pBtn.BorderThickness = 0;
			this.pBtn.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.pBtn.Image = ((System.Drawing.Image)(resources.GetObject("pBtn.Image")));
			this.pBtn.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pBtn.IsFocusable = false;
			this.pBtn.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 80, 51);
			this.pBtn.Name = "pBtn";
			this.pBtn.Padding = new Renvaren.UIElements.Thickness(10);
			this.pBtn.PressedBackground.BackColor = System.Drawing.Color.SteelBlue;
			this.pBtn.PressedBackground.BorderThickness = 0;
			this.pBtn.PressedContentOffset = 0;
			this.pBtn.RoundedCornerRadius = 5;
			this.pBtn.TabIndex = 6;
			this.pBtn.TextImageRelation = Renvaren.UIElements.TextImageRelation.Overlay;
			// 
			// lblPort
			// 
			this.lblPort.AutoSize = false;
			this.lblPort.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_Port", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.lblPort.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.lblPort.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 150, 51);
			this.lblPort.Name = "lblPort";
			this.lblPort.Padding = new Renvaren.UIElements.Thickness(10, 0, 0, 0);
			this.lblPort.TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
			// 
			// lblStringName
			// 
			this.lblStringName.AutoSize = false;
			this.lblStringName.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_StringName", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.lblStringName.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.lblStringName.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 150, 0, 80, 0, 378, 51);
			this.lblStringName.Name = "lblStringName";
			this.lblStringName.Padding = new Renvaren.UIElements.Thickness(10, 0, 0, 0);
			this.lblStringName.TabIndex = 7;
			this.lblStringName.TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
			// 
			// SerialSelectedTemplate
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BorderColor = System.Drawing.Color.Black;
			this.BorderThickness = 1;
			this.Children.Add(this.pBtn);
			this.Children.Add(this.lblPort);
			this.Children.Add(this.lblStringName);
			this.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "Instance", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.Padding = new Renvaren.UIElements.Thickness(3);
			this.RoundedCornerRadius = 10;
			this.Size = new System.Drawing.Size(616, 59);
			this.ResumeLayout();
		}

		#endregion

		public Renvaren.UIElements.UIButton pBtn;
		private Renvaren.UIElements.UILabel lblPort;
		private Renvaren.UIElements.UILabel lblStringName;
	}
}
