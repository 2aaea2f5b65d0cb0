using BelneMex.Resource;
using Renvaren.UIElements;

namespace BelneMex.Panel.SumScale
{
	internal class SumStabilityPanel: UIUserPanel
	{
		public SumStabilityPanel()
		{
			InitializeComponent();
			pComboDDStab.ListView.Font = new System.Drawing.Font("Tahoma", 18F);
			pComboDDStab.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 18F);
			pComboFiltrd.ListView.Font = new System.Drawing.Font("Tahoma", 18F);
			pComboFiltrd.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 18F);
			pComboNCSTAB.ListView.Font = new System.Drawing.Font("Tahoma", 18F);
			pComboNCSTAB.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 18F);

			pComboNCSTAB.DataSource = new ComboResource[]
			{
				new ComboResource("5", Resource.Resource.val_NCSTAB_VeryQuick),
				new ComboResource("10", Resource.Resource.val_NCSTAB_Quick),
				new ComboResource("20", Resource.Resource.val_NCSTAB_Slow),
				new ComboResource("40", Resource.Resource.val_NCSTAB_VerySlow)
			};

			pComboDDStab.DataSource = new string[] { "0", "1", "2", "4" };

			pComboFiltrd.DataSource = new ComboResource[]
			{
				new ComboResource("NO"),
				new ComboResource("4"),
				new ComboResource("8"),
				new ComboResource("16"),
				new ComboResource("32"),
				new ComboResource("64"),
				new ComboResource("128")
			};
		}

		public void Init(CbScaleCommunication.Scale scale)
		{
			pScale = scale;
			this.DataContext = scale;
			bool isLegalInstrument = MPP.MPP.IsLegalInstrument;
			pComboNCSTAB.Enabled = !isLegalInstrument || !MPP.MPP.IsLawNTEP;
			pComboDDStab.Enabled = !isLegalInstrument;
		}

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SumStabilityPanel));
            this.pGridStability = new Renvaren.UIElements.UIGridPanel();
            this.pLblDDStab = new Renvaren.UIElements.UILabel();
            this.pComboDDStab = new Renvaren.UIElements.UIComboBox();
            this.pLblNCSTAB = new Renvaren.UIElements.UILabel();
            this.pComboNCSTAB = new Renvaren.UIElements.UIComboBox();
            this.pLblFiltrd = new Renvaren.UIElements.UILabel();
            this.uiGridPanel7 = new Renvaren.UIElements.UIGridPanel();
            this.pComboFiltrd = new Renvaren.UIElements.UIComboBox();
            this.pLblTitle = new Renvaren.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // pGridStability
            // 
            this.pGridStability.Children.Add(this.pLblDDStab, 0, 0);
            this.pGridStability.Children.Add(this.pComboDDStab, 1, 0);
            this.pGridStability.Children.Add(this.pLblNCSTAB, 0, 1);
            this.pGridStability.Children.Add(this.pComboNCSTAB, 1, 1);
            this.pGridStability.Children.Add(this.pLblFiltrd, 0, 2);
            this.pGridStability.Children.Add(this.uiGridPanel7, 0, 9);
            this.pGridStability.Children.Add(this.pComboFiltrd, 1, 2);
            this.pGridStability.Columns.Add(new Renvaren.UIElements.GridLinePosition(90D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            ((Renvaren.UIElements.UIElement)(this.pGridStability)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 0, 38, 0, 0, 640, 442);
            ((Renvaren.UIElements.UIElement)(this.pGridStability)).Name = "pGridStability";
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
			this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
			// 
            // pLblDDStab
            // 
            ((Renvaren.UIElements.UIElement)(this.pLblDDStab)).AutoSize = false;
            resources.ApplyResources(this.pLblDDStab, "pLblDDStab");
            ((Renvaren.UIElements.UIElement)(this.pLblDDStab)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 0, 0, 0, 0, 303, 110);
            ((Renvaren.UIElements.UIElement)(this.pLblDDStab)).Name = "pLblDDStab";
            ((Renvaren.UIElements.UIControl)(this.pLblDDStab)).TextAlignment = Renvaren.Drawing.Alignment.MiddleRight;
            this.pLblDDStab.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboDDStab
            // 
            ((Renvaren.UIElements.UIElement)(this.pComboDDStab)).BackColor = System.Drawing.Color.Transparent;
            ((Renvaren.UIElements.UIElement)(this.pComboDDStab)).BorderColor = System.Drawing.Color.Black;
            ((Renvaren.UIElements.UIControl)(this.pComboDDStab)).DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedItem", "PARAM_DDSTAB", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            resources.ApplyResources(this.pComboDDStab, "pComboDDStab");
            ((Renvaren.UIElements.UIElement)(this.pComboDDStab)).IsFocusable = false;
            ((Renvaren.UIElements.UIElement)(this.pComboDDStab)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 5, 5, 5, 5, 326, 100);
            ((Renvaren.UIElements.UIElement)(this.pComboDDStab)).Name = "pComboDDStab";
            ((Renvaren.UIElements.UIElement)(this.pComboDDStab)).RoundedCornerRadius = 10;
            ((Renvaren.UIElements.UIElement)(this.pComboDDStab)).TabIndex = 1;
            // 
            // pLblNCSTAB
            // 
            ((Renvaren.UIElements.UIElement)(this.pLblNCSTAB)).AutoSize = false;
            resources.ApplyResources(this.pLblNCSTAB, "pLblNCSTAB");
            ((Renvaren.UIElements.UIElement)(this.pLblNCSTAB)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 0, 0, 0, 0, 303, 110);
            ((Renvaren.UIElements.UIElement)(this.pLblNCSTAB)).Name = "pLblNCSTAB";
            ((Renvaren.UIElements.UIElement)(this.pLblNCSTAB)).TabIndex = 2;
            ((Renvaren.UIElements.UIControl)(this.pLblNCSTAB)).TextAlignment = Renvaren.Drawing.Alignment.MiddleRight;
            this.pLblNCSTAB.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboNCSTAB
            // 
            ((Renvaren.UIElements.UIElement)(this.pComboNCSTAB)).BackColor = System.Drawing.Color.Transparent;
            ((Renvaren.UIElements.UIElement)(this.pComboNCSTAB)).BorderColor = System.Drawing.Color.Black;
            ((Renvaren.UIElements.UIControl)(this.pComboNCSTAB)).DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedValue", "PARAM_NCSTAB", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pComboNCSTAB.DisplayMember = "Translated";
            resources.ApplyResources(this.pComboNCSTAB, "pComboNCSTAB");
            ((Renvaren.UIElements.UIControl)(this.pComboNCSTAB)).ForeColor = System.Drawing.Color.Black;
            ((Renvaren.UIElements.UIElement)(this.pComboNCSTAB)).IsFocusable = false;
            ((Renvaren.UIElements.UIElement)(this.pComboNCSTAB)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 5, 5, 5, 5, 326, 100);
            ((Renvaren.UIElements.UIElement)(this.pComboNCSTAB)).Name = "pComboNCSTAB";
            ((Renvaren.UIElements.UIElement)(this.pComboNCSTAB)).RoundedCornerRadius = 10;
            ((Renvaren.UIElements.UIElement)(this.pComboNCSTAB)).TabIndex = 3;
            this.pComboNCSTAB.ValueMember = "Value";
            // 
            // pLblFiltrd
            // 
            ((Renvaren.UIElements.UIElement)(this.pLblFiltrd)).AutoSize = false;
            resources.ApplyResources(this.pLblFiltrd, "pLblFiltrd");
            ((Renvaren.UIElements.UIElement)(this.pLblFiltrd)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 0, 0, 0, 0, 303, 110);
            ((Renvaren.UIElements.UIElement)(this.pLblFiltrd)).Name = "pLblFiltrd";
            ((Renvaren.UIElements.UIElement)(this.pLblFiltrd)).TabIndex = 4;
            ((Renvaren.UIElements.UIControl)(this.pLblFiltrd)).TextAlignment = Renvaren.Drawing.Alignment.MiddleRight;
            this.pLblFiltrd.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // uiGridPanel7
            // 
            this.uiGridPanel7.Columns.Add(new Renvaren.UIElements.GridLinePosition(110D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            ((Renvaren.UIElements.UIElement)(this.uiGridPanel7)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 0, 0, 0, 0, 0, 0);
            ((Renvaren.UIElements.UIElement)(this.uiGridPanel7)).Name = "uiGridPanel7";
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            ((Renvaren.UIElements.UIElement)(this.uiGridPanel7)).TabIndex = 14;
            // 
            // pComboFiltrd
            // 
            ((Renvaren.UIElements.UIElement)(this.pComboFiltrd)).BackColor = System.Drawing.Color.Transparent;
            ((Renvaren.UIElements.UIElement)(this.pComboFiltrd)).BorderColor = System.Drawing.Color.Black;
            ((Renvaren.UIElements.UIControl)(this.pComboFiltrd)).DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedValue", "PARAM_FILTRD", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pComboFiltrd.DisplayMember = "Translated";
            resources.ApplyResources(this.pComboFiltrd, "pComboFiltrd");
            ((Renvaren.UIElements.UIControl)(this.pComboFiltrd)).ForeColor = System.Drawing.Color.Black;
            ((Renvaren.UIElements.UIElement)(this.pComboFiltrd)).IsFocusable = false;
            ((Renvaren.UIElements.UIElement)(this.pComboFiltrd)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), ((Renvaren.UIElements.VAlignment)(((Renvaren.UIElements.VAlignment.Top | Renvaren.UIElements.VAlignment.Bottom) 
            | Renvaren.UIElements.VAlignment.Center))), 5, 5, 5, 5, 326, 100);
            ((Renvaren.UIElements.UIElement)(this.pComboFiltrd)).Name = "pComboFiltrd";
            ((Renvaren.UIElements.UIElement)(this.pComboFiltrd)).RoundedCornerRadius = 10;
            ((Renvaren.UIElements.UIElement)(this.pComboFiltrd)).TabIndex = 3;
            this.pComboFiltrd.ValueMember = "Value";
            // 
            // pLblTitle
            // 
            ((Renvaren.UIElements.UIElement)(this.pLblTitle)).AutoSize = false;
            ((Renvaren.UIElements.UIElement)(this.pLblTitle)).BackColor = System.Drawing.Color.Aqua;
            resources.ApplyResources(this.pLblTitle, "pLblTitle");
            ((Renvaren.UIElements.UIElement)(this.pLblTitle)).Layout = new Renvaren.UIElements.ElementLayout(((Renvaren.UIElements.HAlignment)(((Renvaren.UIElements.HAlignment.Left | Renvaren.UIElements.HAlignment.Right) 
            | Renvaren.UIElements.HAlignment.Center))), Renvaren.UIElements.VAlignment.Top, 5, 5, 5, 5, 630, 26);
            ((Renvaren.UIElements.UIElement)(this.pLblTitle)).Name = "pLblTitle";
            ((Renvaren.UIElements.UIElement)(this.pLblTitle)).RoundedCornerRadius = 10;
            ((Renvaren.UIElements.UIElement)(this.pLblTitle)).TabIndex = 1;
            ((Renvaren.UIElements.UIControl)(this.pLblTitle)).TextAlignment = Renvaren.Drawing.Alignment.MiddleCenter;
            // 
            // SumStabilityPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.pGridStability);
            this.Children.Add(this.pLblTitle);
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout();
		}
		public Renvaren.UIElements.UILabel pLblTitle;
		#endregion
		#region Variables		
		
		
		
		
		private System.ComponentModel.IContainer components;
        private UIGridPanel pGridStability;
		private UILabel pLblDDStab;
		private UIComboBox pComboDDStab;
		private UILabel pLblNCSTAB;
		private UIComboBox pComboNCSTAB;
		private UILabel pLblFiltrd;
		private CbScaleCommunication.Scale pScale;
        private UIGridPanel uiGridPanel7;
        private UIComboBox pComboFiltrd;
		#endregion
	}
}
