using Renvaren.Drawing;
using Renvaren.UIElements;

namespace BelneMex.Template
{
	internal class ScaleTemplate : UIUserPanel
	{
		public ScaleTemplate()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleTemplate));
			this.pLblName = new Renvaren.UIElements.UILabel();
			this.pBtn = new Renvaren.UIElements.UIButton();
			this.pLblType = new Renvaren.UIElements.UILabel();
			this.SuspendLayout();
			// 
			// pLblName
			// 
			((Renvaren.UIElements.UIElement)(this.pLblName)).AutoSize = false;
			((Renvaren.UIElements.UIControl)(this.pLblName)).DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "InstanceName", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			((Renvaren.UIElements.UIControl)(this.pLblName)).Font = new System.Drawing.Font("Tahoma", 26F);
			((Renvaren.UIElements.UIElement)(this.pLblName)).Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Bottom, 0, 0, 16, 0, 120, 55);
			((Renvaren.UIElements.UIElement)(this.pLblName)).Name = "pLblName";
			((Renvaren.UIElements.UIControl)(this.pLblName)).TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
			// 
			// pBtn
			// 
			((Renvaren.UIElements.UIElement)(this.pBtn)).BackColor = System.Drawing.Color.Silver;
			((Renvaren.UIElements.UIElement)(this.pBtn)).BorderThickness = 0;
			((Renvaren.UIElements.UIControl)(this.pBtn)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			((Renvaren.UIElements.UILabel)(this.pBtn)).Image = ((System.Drawing.Image)(resources.GetObject("pBtn.Image")));
			((Renvaren.UIElements.UILabel)(this.pBtn)).ImageTransparentColor = System.Drawing.Color.Fuchsia;
			((Renvaren.UIElements.UIElement)(this.pBtn)).IsFocusable = false;
			((Renvaren.UIElements.UIElement)(this.pBtn)).Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
			| Renvaren.UIElements.VAlignment.Center))), 0, 0, 0, 0, 100, 72);
			((Renvaren.UIElements.UIElement)(this.pBtn)).Name = "pBtn";
			((Renvaren.UIElements.UIElement)(this.pBtn)).Padding = new Renvaren.UIElements.Thickness(2, 2, 2, 2);
			this.pBtn.PressedBackground.BackColor = System.Drawing.Color.SteelBlue;
			this.pBtn.PressedBackground.BorderThickness = 0;
			this.pBtn.PressedContentOffset = 0;
			((Renvaren.UIElements.UIElement)(this.pBtn)).RoundedCornerRadius = 5;
			((Renvaren.UIElements.UIElement)(this.pBtn)).TabIndex = 6;
			((Renvaren.UIElements.UILabel)(this.pBtn)).TextImageRelation = Renvaren.UIElements.TextImageRelation.Overlay;
			((Renvaren.UIElements.UIElement)(this.pBtn)).Visible = false;
			// 
			// pLblType
			// 
			((Renvaren.UIElements.UIElement)(this.pLblType)).AutoSize = false;
			((Renvaren.UIElements.UIControl)(this.pLblType)).Font = new System.Drawing.Font("Tahoma", 16F);
			((Renvaren.UIElements.UIElement)(this.pLblType)).Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
			| Renvaren.UIElements.VAlignment.Center))), 120, 0, 0, 0, 386, 72);
			((Renvaren.UIElements.UIElement)(this.pLblType)).Name = "pLblType";
			((Renvaren.UIElements.UIElement)(this.pLblType)).TabIndex = 7;
			((Renvaren.UIElements.UIControl)(this.pLblType)).TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
			// 
			// ScaleTemplate
			// 
			this.AllowedScrollDirection = Renvaren.UIElements.ScrollDirection.None;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BorderColor = System.Drawing.Color.Black;
			this.BorderThickness = 1;
			this.Children.Add(this.pLblName);
			this.Children.Add(this.pBtn);
			this.Children.Add(this.pLblType);
			this.Padding = new Renvaren.UIElements.Thickness(3, 3, 3, 3);
			this.RoundedCornerRadius = 10;
			this.Size = new System.Drawing.Size(600, 80);
			this.ResumeLayout();
		}
		
		private System.ComponentModel.IContainer components;
		private UILabel pLblName;
		private UILabel pLblType;
		internal UIButton pBtn;
		#endregion
	}
}
