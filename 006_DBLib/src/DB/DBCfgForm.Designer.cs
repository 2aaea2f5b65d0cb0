namespace DBLib.DB
{
    partial class DBCfgForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBCfgForm));
            this.uiElementPanelControl = new AdvUIControls.AdvUIElementPanelControl();
            this.uiLabelCaption = new AdvUIControls.AdvUILabel();
            this.uiUniformGridCmd = new Renvaren.UIElements.UIUniformGrid();
            this.uiButtonExit = new AdvUIControls.AdvUIButton();
            this.uiButtonSave = new AdvUIControls.AdvUIButton();
            this.uiPagePanel = new Renvaren.UIElements.UIPagePanel();
            this.uiGridPanel1 = new Renvaren.UIElements.UIGridPanel();
            this.uiGridPanelParameters1 = new Renvaren.UIElements.UIGridPanel();
            this.uiLabelConnection = new AdvUIControls.AdvUILabel();
            this.uiComboBoxDBType = new AdvUIControls.AdvUIComboBox();
            this.uiButtonNextPage = new AdvUIControls.AdvUIButton();
            this.uiGridPanel2 = new Renvaren.UIElements.UIGridPanel();
            this.uiGridPanel3 = new Renvaren.UIElements.UIGridPanel();
            this.uiLabelPath = new AdvUIControls.AdvUILabel();
            this.uiComboPath = new AdvUIControls.AdvUIComboBox();
            this.advUIButton1 = new AdvUIControls.AdvUIButton();
            this.uiGridPanel4 = new Renvaren.UIElements.UIGridPanel();
            this.uiButtonPreviousPage = new AdvUIControls.AdvUIButton();
            this.uiGridPanelParameters2 = new Renvaren.UIElements.UIGridPanel();
            this.uiTextBoxPassword = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton3 = new Renvaren.UIElements.UITextBoxButton();
            this.uiLabelDataSource = new AdvUIControls.AdvUILabel();
            this.uiLabelPassword = new AdvUIControls.AdvUILabel();
            this.uiTextBoxUserId = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton4 = new Renvaren.UIElements.UITextBoxButton();
            this.uiTextBoxDataSource = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton2 = new Renvaren.UIElements.UITextBoxButton();
            this.uiLabelInitialCatalog = new AdvUIControls.AdvUILabel();
            this.uiTextBoxInitialCatalog = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton1 = new Renvaren.UIElements.UITextBoxButton();
            this.uiLabelUserId = new AdvUIControls.AdvUILabel();
            this.btnTest = new AdvUIControls.AdvUIButton();
            this.uiGridPanel5 = new Renvaren.UIElements.UIGridPanel();
            this.advUIButton2 = new AdvUIControls.AdvUIButton();
            this.uiGridPanel6 = new Renvaren.UIElements.UIGridPanel();
            this.advUILabel4 = new AdvUIControls.AdvUILabel();
            this.uiTextBoxRemoteGarbefenDataSource = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton6 = new Renvaren.UIElements.UITextBoxButton();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.AutoColors = true;
            this.uiElementPanelControl.BackgroundImageLayout = Renvaren.UIElements.ImageLayout.None;
            this.uiElementPanelControl.Children.AddRange(new Renvaren.UIElements.UIElement[] {
            this.uiLabelCaption,
            this.uiUniformGridCmd,
            this.uiPagePanel});
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(640, 480);
            // 
            // uiLabelCaption
            // 
            this.uiLabelCaption.AutoColors = true;
            this.uiLabelCaption.AutoSize = false;
            this.uiLabelCaption.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiLabelCaption.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Top, 5, 5, 5, 5, 630, 30);
            this.uiLabelCaption.Name = "uiLabelCaption";
            this.uiLabelCaption.RoundedCornerRadius = 10;
            this.uiLabelCaption.Text = "Database connection";
            this.uiLabelCaption.TextAlignment = Renvaren.Drawing.Alignment.CenterLeft;
            // 
            // uiUniformGridCmd
            // 
            this.uiUniformGridCmd.BorderColor = System.Drawing.Color.Black;
            this.uiUniformGridCmd.BorderThickness = 1;
            this.uiUniformGridCmd.Children.AddRange(new Renvaren.UIElements.UIElement[] {
            this.uiButtonExit,
            this.uiButtonSave});
            this.uiUniformGridCmd.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Bottom, 5, 5, 5, 5, 630, 60);
            this.uiUniformGridCmd.Name = "uiUniformGridCmd";
            this.uiUniformGridCmd.Padding = new Renvaren.UIElements.Thickness(3);
            this.uiUniformGridCmd.RoundedCornerRadius = 10;
            this.uiUniformGridCmd.Rows = 1;
            this.uiUniformGridCmd.TabIndex = 1;
            // 
            // uiButtonExit
            // 
            this.uiButtonExit.AutoColors = true;
            this.uiButtonExit.BorderThickness = 0;
            this.uiButtonExit.DisabledBackground.BorderThickness = 0;
            this.uiButtonExit.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiButtonExit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonExit.Image")));
            this.uiButtonExit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.uiButtonExit.IsFocusable = false;
            this.uiButtonExit.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 311, 52);
            this.uiButtonExit.Name = "uiButtonExit";
            this.uiButtonExit.RoundedCornerRadius = 10;
            this.uiButtonExit.Text = "Close";
            this.uiButtonExit.TextImageSpacing = 5;
            this.uiButtonExit.Click += new Renvaren.UIElements.UIMouseEventHandler(this.uiButtonExit_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.AutoColors = true;
            this.uiButtonSave.BorderThickness = 0;
            this.uiButtonSave.DisabledBackground.BorderThickness = 0;
            this.uiButtonSave.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiButtonSave.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonSave.Image")));
            this.uiButtonSave.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.uiButtonSave.IsFocusable = false;
            this.uiButtonSave.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 311, 52);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.RoundedCornerRadius = 10;
            this.uiButtonSave.TabIndex = 1;
            this.uiButtonSave.Text = "Save and exit";
            this.uiButtonSave.TextImageSpacing = 5;
            this.uiButtonSave.Click += new Renvaren.UIElements.UIMouseEventHandler(this.uiButtonSave_Click);
            // 
            // uiPagePanel
            // 
            this.uiPagePanel.Children.AddRange(new Renvaren.UIElements.UIElement[] {
            this.uiGridPanel1,
            this.uiGridPanel2,
            this.uiGridPanel4,
            this.uiGridPanel5});
            this.uiPagePanel.EnableScroll = false;
            this.uiPagePanel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiPagePanel.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 5, 40, 5, 70, 630, 370);
            this.uiPagePanel.Name = "uiPagePanel";
            this.uiPagePanel.Padding = new Renvaren.UIElements.Thickness(0);
            this.uiPagePanel.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.uiPagePanel.TabIndex = 1;
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.Children.Add(this.uiGridPanelParameters1, 0, 0);
            this.uiGridPanel1.Children.Add(this.uiButtonNextPage, 1, 0);
            this.uiGridPanel1.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Columns.Add(new Renvaren.UIElements.GridLinePosition(60D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 630, 370);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.TabIndex = 3;
            // 
            // uiGridPanelParameters1
            // 
            this.uiGridPanelParameters1.CellPadding = new Renvaren.UIElements.Thickness(2);
            this.uiGridPanelParameters1.Children.Add(this.uiLabelConnection, 0, 0);
            this.uiGridPanelParameters1.Children.Add(this.uiComboBoxDBType, 1, 0);
            this.uiGridPanelParameters1.Columns.Add(new Renvaren.UIElements.GridLinePosition(70D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters1.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 570, 370);
            this.uiGridPanelParameters1.Name = "uiGridPanelParameters1";
            this.uiGridPanelParameters1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters1.TabIndex = 2;
            // 
            // uiLabelConnection
            // 
            this.uiLabelConnection.AutoColors = true;
            this.uiLabelConnection.AutoSize = false;
            this.uiLabelConnection.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiLabelConnection.IsHitTestVisible = true;
            this.uiLabelConnection.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 230, 88);
            this.uiLabelConnection.Name = "uiLabelConnection";
            this.uiLabelConnection.RoundedCornerRadius = 10;
            this.uiLabelConnection.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Left;
            this.uiLabelConnection.TabIndex = 11;
            this.uiLabelConnection.Text = "Connection";
            this.uiLabelConnection.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            // 
            // uiComboBoxDBType
            // 
            this.uiComboBoxDBType.ArrowElement.BorderColor = System.Drawing.Color.Black;
            this.uiComboBoxDBType.ArrowElement.TriangleColor = System.Drawing.Color.Black;
            this.uiComboBoxDBType.AutoColors = true;
            this.uiComboBoxDBType.BorderColor = System.Drawing.Color.Black;
            this.uiComboBoxDBType.BorderThickness = 0;
            this.uiComboBoxDBType.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedIndex", "param_Remote", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiComboBoxDBType.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiComboBoxDBType.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 331, 88);
            this.uiComboBoxDBType.Name = "uiComboBoxDBType";
            this.uiComboBoxDBType.RoundedCornerRadius = 10;
            this.uiComboBoxDBType.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Right;
            this.uiComboBoxDBType.StringData = new string[] {
        "Local",
        "Remote",
        "PC"};
            this.uiComboBoxDBType.TabIndex = 15;
            this.uiComboBoxDBType.Text = "Local";
            // 
            // uiButtonNextPage
            // 
            this.uiButtonNextPage.AutoColors = true;
            this.uiButtonNextPage.BorderThickness = 0;
            this.uiButtonNextPage.DisabledBackground.BorderThickness = 0;
            this.uiButtonNextPage.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiButtonNextPage.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonNextPage.Image")));
            this.uiButtonNextPage.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.uiButtonNextPage.IsFocusable = false;
            this.uiButtonNextPage.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 1, 1, 1, 1, 58, 368);
            this.uiButtonNextPage.Name = "uiButtonNextPage";
            this.uiButtonNextPage.RoundedCornerRadius = 10;
            this.uiButtonNextPage.TabIndex = 1;
            this.uiButtonNextPage.TextImageRelation = Renvaren.UIElements.TextImageRelation.ImageAboveText;
            this.uiButtonNextPage.Click += new Renvaren.UIElements.UIMouseEventHandler(this.uiButtonNextPage_Click);
            // 
            // uiGridPanel2
            // 
            this.uiGridPanel2.Children.Add(this.uiGridPanel3, 1, 0);
            this.uiGridPanel2.Children.Add(this.advUIButton1, 0, 0);
            this.uiGridPanel2.Columns.Add(new Renvaren.UIElements.GridLinePosition(60D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel2.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel2.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 630, 370);
            this.uiGridPanel2.Name = "uiGridPanel2";
            this.uiGridPanel2.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel2.TabIndex = 3;
            // 
            // uiGridPanel3
            // 
            this.uiGridPanel3.CellPadding = new Renvaren.UIElements.Thickness(2);
            this.uiGridPanel3.Children.Add(this.uiLabelPath, 0, 0);
            this.uiGridPanel3.Children.Add(this.uiComboPath, 1, 0);
            this.uiGridPanel3.Columns.Add(new Renvaren.UIElements.GridLinePosition(70D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel3.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel3.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 570, 370);
            this.uiGridPanel3.Name = "uiGridPanel3";
            this.uiGridPanel3.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel3.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel3.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel3.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel3.TabIndex = 2;
            // 
            // uiLabelPath
            // 
            this.uiLabelPath.AutoColors = true;
            this.uiLabelPath.AutoSize = false;
            this.uiLabelPath.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiLabelPath.IsHitTestVisible = true;
            this.uiLabelPath.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 230, 88);
            this.uiLabelPath.Name = "uiLabelPath";
            this.uiLabelPath.RoundedCornerRadius = 10;
            this.uiLabelPath.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Left;
            this.uiLabelPath.TabIndex = 11;
            this.uiLabelPath.Text = "DB path";
            this.uiLabelPath.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            // 
            // uiComboPath
            // 
            this.uiComboPath.ArrowElement.BorderColor = System.Drawing.Color.Black;
            this.uiComboPath.ArrowElement.TriangleColor = System.Drawing.Color.Black;
            this.uiComboPath.AutoColors = true;
            this.uiComboPath.BorderColor = System.Drawing.Color.Black;
            this.uiComboPath.BorderThickness = 0;
            this.uiComboPath.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedItem", "Path", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiComboPath.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiComboPath.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 331, 88);
            this.uiComboPath.Name = "uiComboPath";
            this.uiComboPath.RoundedCornerRadius = 10;
            this.uiComboPath.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Right;
            this.uiComboPath.StringData = new string[] {
        "Local",
        "Remote",
        "PC"};
            this.uiComboPath.TabIndex = 15;
            this.uiComboPath.Text = "Local";
            // 
            // advUIButton1
            // 
            this.advUIButton1.AutoColors = true;
            this.advUIButton1.BorderThickness = 0;
            this.advUIButton1.DisabledBackground.BorderThickness = 0;
            this.advUIButton1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.advUIButton1.Image = ((System.Drawing.Image)(resources.GetObject("advUIButton1.Image")));
            this.advUIButton1.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.advUIButton1.IsFocusable = false;
            this.advUIButton1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 1, 1, 1, 1, 58, 368);
            this.advUIButton1.Name = "advUIButton1";
            this.advUIButton1.RoundedCornerRadius = 10;
            this.advUIButton1.TabIndex = 2;
            this.advUIButton1.TextImageRelation = Renvaren.UIElements.TextImageRelation.ImageAboveText;
            this.advUIButton1.Click += new Renvaren.UIElements.UIMouseEventHandler(this.uiButtonPreviousPage_Click);
            // 
            // uiGridPanel4
            // 
            this.uiGridPanel4.Children.Add(this.uiButtonPreviousPage, 0, 0);
            this.uiGridPanel4.Children.Add(this.uiGridPanelParameters2, 1, 0);
            this.uiGridPanel4.Columns.Add(new Renvaren.UIElements.GridLinePosition(60D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel4.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel4.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 630, 370);
            this.uiGridPanel4.Name = "uiGridPanel4";
            this.uiGridPanel4.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel4.TabIndex = 4;
            // 
            // uiButtonPreviousPage
            // 
            this.uiButtonPreviousPage.AutoColors = true;
            this.uiButtonPreviousPage.BorderThickness = 0;
            this.uiButtonPreviousPage.DisabledBackground.BorderThickness = 0;
            this.uiButtonPreviousPage.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiButtonPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonPreviousPage.Image")));
            this.uiButtonPreviousPage.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.uiButtonPreviousPage.IsFocusable = false;
            this.uiButtonPreviousPage.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 1, 1, 1, 1, 58, 368);
            this.uiButtonPreviousPage.Name = "uiButtonPreviousPage";
            this.uiButtonPreviousPage.RoundedCornerRadius = 10;
            this.uiButtonPreviousPage.TabIndex = 2;
            this.uiButtonPreviousPage.TextImageRelation = Renvaren.UIElements.TextImageRelation.ImageAboveText;
            this.uiButtonPreviousPage.Click += new Renvaren.UIElements.UIMouseEventHandler(this.uiButtonPreviousPage_Click);
            // 
            // uiGridPanelParameters2
            // 
            this.uiGridPanelParameters2.CellPadding = new Renvaren.UIElements.Thickness(2);
            this.uiGridPanelParameters2.Children.Add(this.uiTextBoxPassword, 1, 3);
            this.uiGridPanelParameters2.Children.Add(this.uiLabelDataSource, 0, 0);
            this.uiGridPanelParameters2.Children.Add(this.uiLabelPassword, 0, 3);
            this.uiGridPanelParameters2.Children.Add(this.uiTextBoxUserId, 1, 2);
            this.uiGridPanelParameters2.Children.Add(this.uiTextBoxDataSource, 1, 0);
            this.uiGridPanelParameters2.Children.Add(this.uiLabelInitialCatalog, 0, 1);
            this.uiGridPanelParameters2.Children.Add(this.uiTextBoxInitialCatalog, 1, 1);
            this.uiGridPanelParameters2.Children.Add(this.uiLabelUserId, 0, 2);
            this.uiGridPanelParameters2.Children.Add(this.btnTest, 1, 4);
            this.uiGridPanelParameters2.Columns.Add(new Renvaren.UIElements.GridLinePosition(80D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters2.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters2.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 570, 370);
            this.uiGridPanelParameters2.Name = "uiGridPanelParameters2";
            this.uiGridPanelParameters2.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters2.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters2.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters2.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters2.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanelParameters2.TabIndex = 2;
            // 
            // uiTextBoxPassword
            // 
            this.uiTextBoxPassword.AutoColors = true;
            this.uiTextBoxPassword.BorderThickness = 0;
            this.uiTextBoxPassword.Buttons.Add(this.uiTextBoxButton3);
            this.uiTextBoxPassword.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_Password", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBoxPassword.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiTextBoxPassword.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiTextBoxPassword.KeyboardPosition = AdvUIControls.AdvUITextBox.KeyboardPositionEnum.Bottom;
            this.uiTextBoxPassword.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 312, 70);
            this.uiTextBoxPassword.MaxLength = 30;
            this.uiTextBoxPassword.Name = "uiTextBoxPassword";
            this.uiTextBoxPassword.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.uiTextBoxPassword.PasswordChar = '*';
            this.uiTextBoxPassword.RoundedCornerRadius = 10;
            this.uiTextBoxPassword.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Right;
            this.uiTextBoxPassword.TabIndex = 14;
            // 
            // uiTextBoxButton3
            // 
            this.uiTextBoxButton3.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton3.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton3.BorderThickness = 0;
            this.uiTextBoxButton3.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton3.Name = "uiTextBoxButton3";
            this.uiTextBoxButton3.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton3.Size = new System.Drawing.Size(50, 50);
            this.uiTextBoxButton3.StateIcon = Renvaren.UIElements.StateIcon.Clear;
            this.uiTextBoxButton3.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.TextLength;
            // 
            // uiLabelDataSource
            // 
            this.uiLabelDataSource.AutoColors = true;
            this.uiLabelDataSource.AutoSize = false;
            this.uiLabelDataSource.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiLabelDataSource.IsHitTestVisible = true;
            this.uiLabelDataSource.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 249, 70);
            this.uiLabelDataSource.Name = "uiLabelDataSource";
            this.uiLabelDataSource.RoundedCornerRadius = 10;
            this.uiLabelDataSource.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Left;
            this.uiLabelDataSource.TabIndex = 13;
            this.uiLabelDataSource.Text = "Data source";
            this.uiLabelDataSource.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            // 
            // uiLabelPassword
            // 
            this.uiLabelPassword.AutoColors = true;
            this.uiLabelPassword.AutoSize = false;
            this.uiLabelPassword.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiLabelPassword.IsHitTestVisible = true;
            this.uiLabelPassword.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 249, 70);
            this.uiLabelPassword.Name = "uiLabelPassword";
            this.uiLabelPassword.RoundedCornerRadius = 10;
            this.uiLabelPassword.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Left;
            this.uiLabelPassword.TabIndex = 15;
            this.uiLabelPassword.Text = "Password";
            this.uiLabelPassword.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            // 
            // uiTextBoxUserId
            // 
            this.uiTextBoxUserId.AutoColors = true;
            this.uiTextBoxUserId.BorderThickness = 0;
            this.uiTextBoxUserId.Buttons.Add(this.uiTextBoxButton4);
            this.uiTextBoxUserId.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_UserId", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBoxUserId.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiTextBoxUserId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiTextBoxUserId.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 312, 70);
            this.uiTextBoxUserId.MaxLength = 30;
            this.uiTextBoxUserId.Name = "uiTextBoxUserId";
            this.uiTextBoxUserId.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.uiTextBoxUserId.RoundedCornerRadius = 10;
            this.uiTextBoxUserId.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Right;
            this.uiTextBoxUserId.TabIndex = 14;
            // 
            // uiTextBoxButton4
            // 
            this.uiTextBoxButton4.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton4.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton4.BorderThickness = 0;
            this.uiTextBoxButton4.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton4.Name = "uiTextBoxButton4";
            this.uiTextBoxButton4.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton4.Size = new System.Drawing.Size(50, 50);
            this.uiTextBoxButton4.StateIcon = Renvaren.UIElements.StateIcon.Clear;
            this.uiTextBoxButton4.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.TextLength;
            // 
            // uiTextBoxDataSource
            // 
            this.uiTextBoxDataSource.AutoColors = true;
            this.uiTextBoxDataSource.BorderThickness = 0;
            this.uiTextBoxDataSource.Buttons.Add(this.uiTextBoxButton2);
            this.uiTextBoxDataSource.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_DataSource", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBoxDataSource.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiTextBoxDataSource.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiTextBoxDataSource.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 312, 70);
            this.uiTextBoxDataSource.MaxLength = 30;
            this.uiTextBoxDataSource.Name = "uiTextBoxDataSource";
            this.uiTextBoxDataSource.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.uiTextBoxDataSource.RoundedCornerRadius = 10;
            this.uiTextBoxDataSource.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Right;
            this.uiTextBoxDataSource.TabIndex = 14;
            // 
            // uiTextBoxButton2
            // 
            this.uiTextBoxButton2.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.BorderThickness = 0;
            this.uiTextBoxButton2.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton2.Name = "uiTextBoxButton2";
            this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.Size = new System.Drawing.Size(50, 50);
            this.uiTextBoxButton2.StateIcon = Renvaren.UIElements.StateIcon.Clear;
            this.uiTextBoxButton2.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.TextLength;
            // 
            // uiLabelInitialCatalog
            // 
            this.uiLabelInitialCatalog.AutoColors = true;
            this.uiLabelInitialCatalog.AutoSize = false;
            this.uiLabelInitialCatalog.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiLabelInitialCatalog.IsHitTestVisible = true;
            this.uiLabelInitialCatalog.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 249, 70);
            this.uiLabelInitialCatalog.Name = "uiLabelInitialCatalog";
            this.uiLabelInitialCatalog.RoundedCornerRadius = 10;
            this.uiLabelInitialCatalog.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Left;
            this.uiLabelInitialCatalog.TabIndex = 11;
            this.uiLabelInitialCatalog.Text = "Initial catalog";
            this.uiLabelInitialCatalog.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            // 
            // uiTextBoxInitialCatalog
            // 
            this.uiTextBoxInitialCatalog.AutoColors = true;
            this.uiTextBoxInitialCatalog.BorderThickness = 0;
            this.uiTextBoxInitialCatalog.Buttons.Add(this.uiTextBoxButton1);
            this.uiTextBoxInitialCatalog.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_InitCatalog", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBoxInitialCatalog.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiTextBoxInitialCatalog.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiTextBoxInitialCatalog.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 312, 70);
            this.uiTextBoxInitialCatalog.MaxLength = 30;
            this.uiTextBoxInitialCatalog.Name = "uiTextBoxInitialCatalog";
            this.uiTextBoxInitialCatalog.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.uiTextBoxInitialCatalog.RoundedCornerRadius = 10;
            this.uiTextBoxInitialCatalog.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Right;
            this.uiTextBoxInitialCatalog.TabIndex = 14;
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.Size = new System.Drawing.Size(50, 50);
            this.uiTextBoxButton1.StateIcon = Renvaren.UIElements.StateIcon.Clear;
            this.uiTextBoxButton1.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.TextLength;
            // 
            // uiLabelUserId
            // 
            this.uiLabelUserId.AutoColors = true;
            this.uiLabelUserId.AutoSize = false;
            this.uiLabelUserId.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiLabelUserId.IsHitTestVisible = true;
            this.uiLabelUserId.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 249, 70);
            this.uiLabelUserId.Name = "uiLabelUserId";
            this.uiLabelUserId.RoundedCornerRadius = 10;
            this.uiLabelUserId.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Left;
            this.uiLabelUserId.TabIndex = 14;
            this.uiLabelUserId.Text = "User id";
            this.uiLabelUserId.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            // 
            // btnTest
            // 
            this.btnTest.AutoColors = true;
            this.btnTest.BorderColor = System.Drawing.Color.Black;
            this.btnTest.DisabledBackground.BorderThickness = 0;
            this.btnTest.Font = new System.Drawing.Font("Tahoma", 16F);
            this.btnTest.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnTest.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 312, 70);
            this.btnTest.Name = "btnTest";
            this.btnTest.RoundedCornerRadius = 10;
            this.btnTest.TabIndex = 16;
            this.btnTest.Text = "Test";
            this.btnTest.Click += new Renvaren.UIElements.UIMouseEventHandler(this.btnTest_Click);
            // 
            // uiGridPanel5
            // 
            this.uiGridPanel5.Children.Add(this.advUIButton2, 0, 0);
            this.uiGridPanel5.Children.Add(this.uiGridPanel6, 1, 0);
            this.uiGridPanel5.Columns.Add(new Renvaren.UIElements.GridLinePosition(60D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel5.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel5.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 630, 370);
            this.uiGridPanel5.Name = "uiGridPanel5";
            this.uiGridPanel5.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel5.TabIndex = 5;
            // 
            // advUIButton2
            // 
            this.advUIButton2.AutoColors = true;
            this.advUIButton2.BorderThickness = 0;
            this.advUIButton2.DisabledBackground.BorderThickness = 0;
            this.advUIButton2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.advUIButton2.Image = ((System.Drawing.Image)(resources.GetObject("advUIButton2.Image")));
            this.advUIButton2.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.advUIButton2.IsFocusable = false;
            this.advUIButton2.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 1, 1, 1, 1, 58, 368);
            this.advUIButton2.Name = "advUIButton2";
            this.advUIButton2.RoundedCornerRadius = 10;
            this.advUIButton2.TabIndex = 2;
            this.advUIButton2.TextImageRelation = Renvaren.UIElements.TextImageRelation.ImageAboveText;
            this.advUIButton2.Click += new Renvaren.UIElements.UIMouseEventHandler(this.uiButtonPreviousPage_Click);
            // 
            // uiGridPanel6
            // 
            this.uiGridPanel6.CellPadding = new Renvaren.UIElements.Thickness(2);
            this.uiGridPanel6.Children.Add(this.advUILabel4, 0, 0);
            this.uiGridPanel6.Children.Add(this.uiTextBoxRemoteGarbefenDataSource, 1, 0);
            this.uiGridPanel6.Columns.Add(new Renvaren.UIElements.GridLinePosition(80D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel6.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel6.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 570, 370);
            this.uiGridPanel6.Name = "uiGridPanel6";
            this.uiGridPanel6.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel6.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel6.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel6.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel6.TabIndex = 2;
            // 
            // advUILabel4
            // 
            this.advUILabel4.AutoColors = true;
            this.advUILabel4.AutoSize = false;
            this.advUILabel4.Font = new System.Drawing.Font("Tahoma", 16F);
            this.advUILabel4.IsHitTestVisible = true;
            this.advUILabel4.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 249, 88);
            this.advUILabel4.Name = "advUILabel4";
            this.advUILabel4.RoundedCornerRadius = 10;
            this.advUILabel4.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Left;
            this.advUILabel4.TabIndex = 13;
            this.advUILabel4.Text = "Data source";
            this.advUILabel4.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            // 
            // uiTextBoxRemoteGarbefenDataSource
            // 
            this.uiTextBoxRemoteGarbefenDataSource.AutoColors = true;
            this.uiTextBoxRemoteGarbefenDataSource.BorderThickness = 0;
            this.uiTextBoxRemoteGarbefenDataSource.Buttons.Add(this.uiTextBoxButton6);
            this.uiTextBoxRemoteGarbefenDataSource.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_DataSource", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBoxRemoteGarbefenDataSource.Font = new System.Drawing.Font("Tahoma", 16F);
            this.uiTextBoxRemoteGarbefenDataSource.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.uiTextBoxRemoteGarbefenDataSource.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 312, 88);
            this.uiTextBoxRemoteGarbefenDataSource.MaxLength = 30;
            this.uiTextBoxRemoteGarbefenDataSource.Name = "uiTextBoxRemoteGarbefenDataSource";
            this.uiTextBoxRemoteGarbefenDataSource.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.uiTextBoxRemoteGarbefenDataSource.RoundedCornerRadius = 10;
            this.uiTextBoxRemoteGarbefenDataSource.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.Right;
            this.uiTextBoxRemoteGarbefenDataSource.TabIndex = 14;
            // 
            // uiTextBoxButton6
            // 
            this.uiTextBoxButton6.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton6.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton6.BorderThickness = 0;
            this.uiTextBoxButton6.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton6.Name = "uiTextBoxButton6";
            this.uiTextBoxButton6.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton6.Size = new System.Drawing.Size(50, 50);
            this.uiTextBoxButton6.StateIcon = Renvaren.UIElements.StateIcon.Clear;
            this.uiTextBoxButton6.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.TextLength;
            // 
            // DBCfgForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.uiElementPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DBCfgForm";
            this.Text = "Database connection";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ParentChanged += new System.EventHandler(this.DBCfgForm_ParentChanged);
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private AdvUIControls.AdvUIElementPanelControl uiElementPanelControl;
        private AdvUIControls.AdvUILabel uiLabelCaption;
        private Renvaren.UIElements.UIUniformGrid uiUniformGridCmd;
        private AdvUIControls.AdvUIButton uiButtonExit;
        private AdvUIControls.AdvUIButton uiButtonSave;
        private Renvaren.UIElements.UIPagePanel uiPagePanel;
        private Renvaren.UIElements.UIGridPanel uiGridPanel1;
        private Renvaren.UIElements.UIGridPanel uiGridPanelParameters1;
        private AdvUIControls.AdvUILabel uiLabelConnection;
        private AdvUIControls.AdvUIComboBox uiComboBoxDBType;
        private AdvUIControls.AdvUIButton uiButtonNextPage;
        private Renvaren.UIElements.UIGridPanel uiGridPanel2;
        private Renvaren.UIElements.UIGridPanel uiGridPanel3;
        private AdvUIControls.AdvUILabel uiLabelPath;
        private AdvUIControls.AdvUIComboBox uiComboPath;
        private AdvUIControls.AdvUIButton advUIButton1;
        private Renvaren.UIElements.UIGridPanel uiGridPanel4;
        private AdvUIControls.AdvUIButton uiButtonPreviousPage;
        private Renvaren.UIElements.UIGridPanel uiGridPanelParameters2;
        private AdvUIControls.AdvUITextBox uiTextBoxPassword;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton3;
        private AdvUIControls.AdvUILabel uiLabelDataSource;
        private AdvUIControls.AdvUILabel uiLabelPassword;
        private AdvUIControls.AdvUITextBox uiTextBoxUserId;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton4;
        private AdvUIControls.AdvUITextBox uiTextBoxDataSource;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton2;
        private AdvUIControls.AdvUILabel uiLabelInitialCatalog;
        private AdvUIControls.AdvUITextBox uiTextBoxInitialCatalog;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton1;
        private AdvUIControls.AdvUILabel uiLabelUserId;
        private Renvaren.UIElements.UIGridPanel uiGridPanel5;
        private AdvUIControls.AdvUIButton advUIButton2;
        private Renvaren.UIElements.UIGridPanel uiGridPanel6;
        private AdvUIControls.AdvUILabel advUILabel4;
        private AdvUIControls.AdvUITextBox uiTextBoxRemoteGarbefenDataSource;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton6;
        private AdvUIControls.AdvUIButton btnTest;


    }
}
