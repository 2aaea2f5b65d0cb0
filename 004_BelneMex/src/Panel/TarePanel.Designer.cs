using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Renvaren.UIElements;
using Renvaren.Controls;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.SmartGrid;
using System.Drawing.Drawing2D;

namespace BelneMex.Panel
{
	partial class TarePanel
	{
		private System.ComponentModel.IContainer components;

		private Renvaren.UIElements.UIGridPanel pGridTare;
		private Renvaren.UIElements.UILabel pLblActivation;
		private Renvaren.UIElements.UILabel pLblTare;
		private Renvaren.UIElements.UIComboBox pComboDistara;
		private Renvaren.UIElements.UIComboBox pComboMultipleTare;
		private Renvaren.UIElements.UILabel pLblKeepTare;
		private Renvaren.UIElements.UISwitchButton pSwitchKeepTare;
		public Renvaren.UIElements.UILabel pLblTitle;


		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TarePanel));
			this.pGridTare = new Renvaren.UIElements.UIGridPanel();
			this.pLblActivation = new Renvaren.UIElements.UILabel();
			this.pLblTare = new Renvaren.UIElements.UILabel();
			this.pComboDistara = new Renvaren.UIElements.UIComboBox();
			this.pComboMultipleTare = new Renvaren.UIElements.UIComboBox();
			this.pLblKeepTare = new Renvaren.UIElements.UILabel();
			this.pSwitchKeepTare = new Renvaren.UIElements.UISwitchButton();
			this.pLblTitle = new Renvaren.UIElements.UILabel();
			this.SuspendLayout();
			// 
			// pGridTare
			// 
			this.pGridTare.Children.Add(this.pLblActivation, 0, 0);
			this.pGridTare.Children.Add(this.pLblTare, 0, 1);
			this.pGridTare.Children.Add(this.pComboDistara, 1, 0);
			this.pGridTare.Children.Add(this.pComboMultipleTare, 1, 1);
			this.pGridTare.Children.Add(this.pLblKeepTare, 0, 2);
			this.pGridTare.Children.Add(this.pSwitchKeepTare, 1, 2);
			this.pGridTare.Columns.Add(new Renvaren.UIElements.GridLinePosition(60D, Renvaren.UIElements.GridLineValueType.Weight, true));
			this.pGridTare.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Weight, true));
			this.pGridTare.IsFocusable = true;
			this.pGridTare.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, ((int)(0)), ((int)(31)), ((int)(0)), ((int)(0)), ((int)(640)), ((int)(449)));
			this.pGridTare.Name = "pGridTare";
			this.pGridTare.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Weight, true));
			this.pGridTare.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Weight, true));
			this.pGridTare.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Weight, true));
			// 
			// pLblActivation
			// 
			this.pLblActivation.AutoSize = false;
			resources.ApplyResources(this.pLblActivation, "pLblActivation");
			this.pLblActivation.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, ((int)(0)), ((int)(0)), ((int)(0)), ((int)(0)), ((int)(240)), ((int)(149)));
			this.pLblActivation.Name = "pLblActivation";
			this.pLblActivation.TabIndex = 4;
			this.pLblActivation.TextAlignment = Renvaren.Drawing.Alignment.Center;
			this.pLblActivation.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
			// 
			// pLblTare
			// 
			this.pLblTare.AutoSize = false;
			resources.ApplyResources(this.pLblTare, "pLblTare");
			this.pLblTare.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, ((int)(0)), ((int)(0)), ((int)(0)), ((int)(0)), ((int)(240)), ((int)(149)));
			this.pLblTare.Name = "pLblTare";
			this.pLblTare.TabIndex = 8;
			this.pLblTare.TextAlignment = Renvaren.Drawing.Alignment.Center;
			this.pLblTare.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
			// 
			// pComboDistara
			// 
			this.pComboDistara.BackColor = System.Drawing.Color.Transparent;
			this.pComboDistara.BorderColor = System.Drawing.Color.Black;
			this.pComboDistara.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedValue", "PARAM_DISTARA", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.pComboDistara.DisabledBackground.BorderColor = System.Drawing.Color.Gainsboro;
			this.pComboDistara.DisabledBackground.BorderThickness = 0;
			this.pComboDistara.DisabledText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.pComboDistara.DisabledText.ForeColor = System.Drawing.Color.Black;
			this.pComboDistara.DisplayMember = "Translated";
			resources.ApplyResources(this.pComboDistara, "pComboDistara");
			this.pComboDistara.ForeColor = System.Drawing.Color.Black;
			this.pComboDistara.IsFocusable = false;
			this.pComboDistara.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, ((int)(5)), ((int)(5)), ((int)(5)), ((int)(5)), ((int)(390)), ((int)(139)));
			this.pComboDistara.Name = "pComboDistara";
			this.pComboDistara.RoundedCornerRadius = 10;
			this.pComboDistara.TabIndex = 3;
			this.pComboDistara.ValueMember = "Value";
			// 
			// pComboMultipleTare
			// 
			this.pComboMultipleTare.BackColor = System.Drawing.Color.Transparent;
			this.pComboMultipleTare.BorderColor = System.Drawing.Color.Black;
			this.pComboMultipleTare.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedValue", "PARAM_TARAIMP", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.pComboMultipleTare.DisabledBackground.BackColor = System.Drawing.Color.Gainsboro;
			this.pComboMultipleTare.DisabledBackground.BorderThickness = 0;
			this.pComboMultipleTare.DisabledText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.pComboMultipleTare.DisabledText.ForeColor = System.Drawing.Color.Black;
			this.pComboMultipleTare.DisplayMember = "Translated";
			resources.ApplyResources(this.pComboMultipleTare, "pComboMultipleTare");
			this.pComboMultipleTare.ForeColor = System.Drawing.Color.Black;
			this.pComboMultipleTare.IsFocusable = false;
			this.pComboMultipleTare.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, ((int)(5)), ((int)(5)), ((int)(5)), ((int)(5)), ((int)(390)), ((int)(139)));
			this.pComboMultipleTare.Name = "pComboMultipleTare";
			this.pComboMultipleTare.RoundedCornerRadius = 10;
			this.pComboMultipleTare.TabIndex = 3;
			this.pComboMultipleTare.ValueMember = "Value";
			// 
			// pLblKeepTare
			// 
			this.pLblKeepTare.AutoSize = false;
			resources.ApplyResources(this.pLblKeepTare, "pLblKeepTare");
			this.pLblKeepTare.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, ((int)(0)), ((int)(0)), ((int)(0)), ((int)(0)), ((int)(240)), ((int)(149)));
			this.pLblKeepTare.Name = "pLblKeepTare";
			this.pLblKeepTare.TabIndex = 8;
			this.pLblKeepTare.TextAlignment = Renvaren.Drawing.Alignment.Center;
			this.pLblKeepTare.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
			// 
			// pSwitchKeepTare
			// 
			this.pSwitchKeepTare.IsFocusable = false;
			this.pSwitchKeepTare.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Center, ((int)(0)), ((int)(0)), ((int)(0)), ((int)(0)), ((int)(75)), ((int)(24)));
			this.pSwitchKeepTare.Name = "pSwitchKeepTare";
			this.pSwitchKeepTare.TabIndex = 9;
			// 
			// pLblTitle
			// 
			this.pLblTitle.AutoSize = false;
			this.pLblTitle.BackColor = System.Drawing.Color.Aqua;
			resources.ApplyResources(this.pLblTitle, "pLblTitle");
			this.pLblTitle.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Top, ((int)(5)), ((int)(5)), ((int)(5)), ((int)(5)), ((int)(630)), ((int)(26)));
			this.pLblTitle.Name = "pLblTitle";
			this.pLblTitle.RoundedCornerRadius = 10;
			this.pLblTitle.TabIndex = 1;
			this.pLblTitle.TextAlignment = Renvaren.Drawing.Alignment.Left;
			// 
			// TarePanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Children.Add(this.pGridTare);
			this.Children.Add(this.pLblTitle);
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout();
		}
	}
}
