namespace BelneMex.Panel.SerialScale
{
    partial class SerialScaleParamPanel
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulisce le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialScaleParamPanel));
            this.uiGridPanel1 = new Renvaren.UIElements.UIGridPanel();
            this.pLblTitle = new Renvaren.UIElements.UILabel();
            this.pGridFeautures = new Renvaren.UIElements.UIGridPanel();
            this.pLblDD = new Renvaren.UIElements.UILabel();
            this.pComboDD = new AdvUIControls.AdvUIComboBox();
            this.pLblUm = new Renvaren.UIElements.UILabel();
            this.pComboUM = new Renvaren.UIElements.UIComboBox();
            this.pLblCapacity = new Renvaren.UIElements.UILabel();
            this.pTxtCapacity = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton2 = new Renvaren.UIElements.UITextBoxButton();
            this.pLblActivation = new Renvaren.UIElements.UILabel();
            this.pComboDistara = new Renvaren.UIElements.UIComboBox();
            this.pLblKeepTare = new Renvaren.UIElements.UILabel();
            this.pSwitchKeepTare = new Renvaren.UIElements.UISwitchButton();
            this.pLblCom = new Renvaren.UIElements.UILabel();
            this.pComboPort = new Renvaren.UIElements.UIComboBox();
            this.SuspendLayout();
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.Children.Add(this.pLblTitle, 0, 0);
            this.uiGridPanel1.Children.Add(this.pGridFeautures, 0, 1);
            this.uiGridPanel1.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            640,
            480});
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(10D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.TabIndex = 1;
            // 
            // pLblTitle
            // 
            this.pLblTitle.AutoSize = false;
            this.pLblTitle.BackColor = System.Drawing.Color.Aqua;
            resources.ApplyResources(this.pLblTitle, "pLblTitle");
            this.pLblTitle.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            5,
            5,
            5,
            5,
            630,
            33});
            this.pLblTitle.Name = "pLblTitle";
            this.pLblTitle.RoundedCornerRadius = 10;
            this.pLblTitle.TextAlignment = Renvaren.Drawing.Alignment.Center;
            // 
            // pGridFeautures
            // 
            this.pGridFeautures.Children.Add(this.pLblDD, 0, 1);
            this.pGridFeautures.Children.Add(this.pComboDD, 1, 1);
            this.pGridFeautures.Children.Add(this.pLblUm, 0, 2);
            this.pGridFeautures.Children.Add(this.pComboUM, 1, 2);
            this.pGridFeautures.Children.Add(this.pLblCapacity, 0, 0);
            this.pGridFeautures.Children.Add(this.pTxtCapacity, 1, 0);
            this.pGridFeautures.Children.Add(this.pLblActivation, 0, 3);
            this.pGridFeautures.Children.Add(this.pComboDistara, 1, 3);
            this.pGridFeautures.Children.Add(this.pLblKeepTare, 0, 4);
            this.pGridFeautures.Children.Add(this.pSwitchKeepTare, 1, 4);
            this.pGridFeautures.Children.Add(this.pLblCom, 0, 5);
            this.pGridFeautures.Children.Add(this.pComboPort, 1, 5);
            this.pGridFeautures.Columns.Add(new Renvaren.UIElements.GridLinePosition(110D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            640,
            436});
            this.pGridFeautures.Name = "pGridFeautures";
            this.pGridFeautures.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Relative, true));
            this.pGridFeautures.TabIndex = 1;
            // 
            // pLblDD
            // 
            this.pLblDD.AutoSize = false;
            resources.ApplyResources(this.pLblDD, "pLblDD");
            this.pLblDD.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            335,
            72});
            this.pLblDD.Name = "pLblDD";
            this.pLblDD.Padding = new Renvaren.UIElements.Thickness(0, 0, 10, 0);
            this.pLblDD.TextAlignment = Renvaren.Drawing.Alignment.LeftCenter;
            this.pLblDD.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboDD
            // 
            this.pComboDD.BackColor = System.Drawing.Color.Transparent;
            this.pComboDD.BorderColor = System.Drawing.Color.Black;
            this.pComboDD.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedItem", "PARAM_DD", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            resources.ApplyResources(this.pComboDD, "pComboDD");
            this.pComboDD.IsFocusable = false;
            this.pComboDD.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            5,
            5,
            5,
            5,
            294,
            62});
            this.pComboDD.Name = "pComboDD";
            this.pComboDD.RoundedCornerRadius = 10;
            this.pComboDD.TabIndex = 1;
            // 
            // pLblUm
            // 
            this.pLblUm.AutoSize = false;
            resources.ApplyResources(this.pLblUm, "pLblUm");
            this.pLblUm.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            335,
            72});
            this.pLblUm.Name = "pLblUm";
            this.pLblUm.Padding = new Renvaren.UIElements.Thickness(0, 0, 10, 0);
            this.pLblUm.TabIndex = 2;
            this.pLblUm.TextAlignment = Renvaren.Drawing.Alignment.LeftCenter;
            this.pLblUm.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboUM
            // 
            this.pComboUM.BackColor = System.Drawing.Color.Transparent;
            this.pComboUM.BorderColor = System.Drawing.Color.Black;
            this.pComboUM.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedItem", "PARAM_UNITM", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            resources.ApplyResources(this.pComboUM, "pComboUM");
            this.pComboUM.ForeColor = System.Drawing.Color.Black;
            this.pComboUM.IsFocusable = false;
            this.pComboUM.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            5,
            5,
            5,
            5,
            294,
            62});
            this.pComboUM.Name = "pComboUM";
            this.pComboUM.RoundedCornerRadius = 10;
            this.pComboUM.TabIndex = 3;
            // 
            // pLblCapacity
            // 
            this.pLblCapacity.AutoSize = false;
            resources.ApplyResources(this.pLblCapacity, "pLblCapacity");
            this.pLblCapacity.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            335,
            72});
            this.pLblCapacity.Name = "pLblCapacity";
            this.pLblCapacity.Padding = new Renvaren.UIElements.Thickness(0, 0, 10, 0);
            this.pLblCapacity.TabIndex = 8;
            this.pLblCapacity.TextAlignment = Renvaren.Drawing.Alignment.LeftCenter;
            this.pLblCapacity.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pTxtCapacity
            // 
            this.pTxtCapacity.BackColor = System.Drawing.Color.Transparent;
            this.pTxtCapacity.BorderColor = System.Drawing.Color.Black;
            this.pTxtCapacity.Buttons.Add(this.uiTextBoxButton2);
            this.pTxtCapacity.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "PARAM_MAX", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pTxtCapacity.DataType = AdvUIControls.AdvUITextBox.DataTypeEnum.Number;
            this.pTxtCapacity.DefaultText = "20000";
            resources.ApplyResources(this.pTxtCapacity, "pTxtCapacity");
            this.pTxtCapacity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pTxtCapacity.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            5,
            5,
            5,
            5,
            294,
            62});
            this.pTxtCapacity.MaxLength = 20;
            this.pTxtCapacity.MinValue = 0;
            this.pTxtCapacity.Name = "pTxtCapacity";
            this.pTxtCapacity.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.pTxtCapacity.RoundedCornerRadius = 10;
            this.pTxtCapacity.SelectedBackColor = System.Drawing.Color.Transparent;
            this.pTxtCapacity.SelectedForeColor = System.Drawing.Color.Black;
            this.pTxtCapacity.TabIndex = 9;
            // 
            // uiTextBoxButton2
            // 
            this.uiTextBoxButton2.Action = Renvaren.UIElements.TextBoxAction.ClearTextBox;
            this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.BorderThickness = 0;
            this.uiTextBoxButton2.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton2.Name = "uiTextBoxButton2";
            this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton2.StateIcon = Renvaren.UIElements.StateIcon.Remove;
            this.uiTextBoxButton2.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.WhenNotEmpty;
            // 
            // pLblActivation
            // 
            this.pLblActivation.AutoSize = false;
            resources.ApplyResources(this.pLblActivation, "pLblActivation");
            this.pLblActivation.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            335,
            72});
            this.pLblActivation.Name = "pLblActivation";
            this.pLblActivation.TabIndex = 4;
            this.pLblActivation.TextAlignment = Renvaren.Drawing.Alignment.LeftCenter;
            this.pLblActivation.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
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
            this.pComboDistara.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            5,
            5,
            5,
            5,
            390,
            139});
            this.pComboDistara.Name = "pComboDistara";
            this.pComboDistara.RoundedCornerRadius = 10;
            this.pComboDistara.TabIndex = 3;
            this.pComboDistara.ValueMember = "Value";
            // 
            // pLblKeepTare
            // 
            this.pLblKeepTare.AutoSize = false;
            resources.ApplyResources(this.pLblKeepTare, "pLblKeepTare");
            this.pLblKeepTare.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            335,
            72});
            this.pLblKeepTare.Name = "pLblKeepTare";
            this.pLblKeepTare.TabIndex = 8;
            this.pLblKeepTare.TextAlignment = Renvaren.Drawing.Alignment.LeftCenter;
            this.pLblKeepTare.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pSwitchKeepTare
            // 
            this.pSwitchKeepTare.IsFocusable = false;
            this.pSwitchKeepTare.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Top, new int[] {
            0,
            0,
            0,
            0,
            75,
            24});
            this.pSwitchKeepTare.Name = "pSwitchKeepTare";
            this.pSwitchKeepTare.TabIndex = 9;
            // 
            // pLblCom
            // 
            this.pLblCom.AutoSize = false;
            resources.ApplyResources(this.pLblCom, "pLblCom");
            this.pLblCom.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            0,
            0,
            0,
            0,
            335,
            72});
            this.pLblCom.Name = "pLblCom";
            this.pLblCom.TabIndex = 8;
            this.pLblCom.TextAlignment = Renvaren.Drawing.Alignment.LeftCenter;
            this.pLblCom.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboPort
            // 
            this.pComboPort.BackColor = System.Drawing.Color.Transparent;
            this.pComboPort.BorderColor = System.Drawing.Color.Black;
            this.pComboPort.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedItem", "PARAM_PORT", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            resources.ApplyResources(this.pComboPort, "pComboPort");
            this.pComboPort.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, new int[] {
            5,
            5,
            5,
            5,
            294,
            62});
            this.pComboPort.Name = "pComboPort";
            this.pComboPort.RoundedCornerRadius = 10;
            this.pComboPort.TabIndex = 6;
            // 
            // SerialScaleParamPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiGridPanel1);
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout();

        }
        #endregion


        private Renvaren.UIElements.UIGridPanel uiGridPanel1;
        private Renvaren.UIElements.UIGridPanel pGridFeautures;
        private Renvaren.UIElements.UILabel pLblDD;
        private AdvUIControls.AdvUIComboBox pComboDD;
        private Renvaren.UIElements.UILabel pLblUm;
        private Renvaren.UIElements.UIComboBox pComboUM;
        private Renvaren.UIElements.UILabel pLblCapacity;
        private AdvUIControls.AdvUITextBox pTxtCapacity;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton2;
        private Renvaren.UIElements.UILabel pLblActivation;
        private Renvaren.UIElements.UIComboBox pComboDistara;
        private Renvaren.UIElements.UILabel pLblKeepTare;
        private Renvaren.UIElements.UISwitchButton pSwitchKeepTare;
        private Renvaren.UIElements.UILabel pLblCom;
        private Renvaren.UIElements.UIComboBox pComboPort;
        public  Renvaren.UIElements.UILabel pLblTitle;

    }
}
