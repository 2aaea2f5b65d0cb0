/*
 * Shows and edits the network printer settings for one named instance. The constructor fills the
 * three drop-down lists, and Init loads that instance's stored record (creating a default one if
 * none exists) and makes it the grid's DataContext. The controls are bound to the record's
 * param_IP, param_Port, param_Driver, param_Color and param_PrintDriver fields and update them as
 * the user edits. Save then passes that same record to the repository, so Init must run before
 * Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.UIElements;
using DesignPatterns;
using AdvUIControls;
using PtPrint.ExtensionPoint;
using SyneRia.Resource;
using PluginPtPrint.DBStore.PluginPtPrint;

namespace SyneRia.Configuration
{
    public class ConfigNetPrinterPanel : UIUserPanel
    {
        private IContainer components;
        private AdvUICaption pLblTitle;
        private UIGridPanel uiGridPanel1;
        private AdvUILabel pLblPort;
        private AdvUITextBox pTxtPort;
		private UITextBoxButton uiTextBoxButton1;
		private UITextBoxButton uiTextBoxButton2;
		private UITextBoxButton uiTextBoxButton3;
		private UITextBoxButton uiTextBoxButton4;
		private AdvUILabel pLblIP;
		private UITextBoxButton uiTextBoxButton5;
        private AdvUILabel pLblColor;
        private AdvUILabel pLblDriver;
        private AdvUIComboBox pComboDriver;
        private AdvUIComboBox pComboColor;
		private AdvUITextBox pTxtIP;
        /// <summary>
        /// Init reads records through this repository and Save writes them back through it.
        /// </summary>
        private ConfigNetPrinterRepository repository = new ConfigNetPrinterRepository();
        private AdvUILabel pLblPrintDriver;
        private AdvUIComboBox pComboPrintDriver;

        public ConfigNetPrinterPanel()
        {
            // InitializeComponent must run first because it creates the labels and combo boxes
            // that the following lines set up.
            InitializeComponent();
            initResources();
            // The drop-down lists get their own fonts: 14pt for the two driver lists and 16pt for
            // the color list.
            pComboDriver.ListView.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            pComboDriver.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            pComboColor.ListView.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            pComboColor.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            pComboPrintDriver.ListView.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            pComboPrintDriver.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            // Each entry passes the same constant for both constructor arguments; the combo shows
            // the "Translated" member and binds its "Value" member to param_Driver.
            pComboDriver.DataSource = new PrinterDriver[]
            {
                new PrinterDriver(PrinterDriver.VAL_CAN1, PrinterDriver.VAL_CAN1),
                new PrinterDriver(PrinterDriver.VAL_CAN2, PrinterDriver.VAL_CAN2),
                new PrinterDriver(PrinterDriver.VAL_CAN3, PrinterDriver.VAL_CAN3),
                new PrinterDriver(PrinterDriver.VAL_HPPCL5, PrinterDriver.VAL_HPPCL5),
                new PrinterDriver(PrinterDriver.VAL_HPPCL3, PrinterDriver.VAL_HPPCL3),
                new PrinterDriver(PrinterDriver.VAL_AMT, PrinterDriver.VAL_AMT),
                new PrinterDriver(PrinterDriver.VAL_EPS1, PrinterDriver.VAL_EPS1),
                new PrinterDriver(PrinterDriver.VAL_EPS2, PrinterDriver.VAL_EPS2),
                new PrinterDriver(PrinterDriver.VAL_EPS3, PrinterDriver.VAL_EPS3),
                new PrinterDriver(PrinterDriver.VAL_M1P, PrinterDriver.VAL_M1P),
                new PrinterDriver(PrinterDriver.VAL_MP, PrinterDriver.VAL_MP),
                new PrinterDriver(PrinterDriver.VAL_MTE, PrinterDriver.VAL_MTE),
                new PrinterDriver(PrinterDriver.VAL_ON3, PrinterDriver.VAL_ON3),
                new PrinterDriver(PrinterDriver.VAL_ON4, PrinterDriver.VAL_ON4),
                new PrinterDriver(PrinterDriver.VAL_PJ1, PrinterDriver.VAL_PJ1),
                new PrinterDriver(PrinterDriver.VAL_PJ2, PrinterDriver.VAL_PJ2),
                new PrinterDriver(PrinterDriver.VAL_SPT, PrinterDriver.VAL_SPT),
                new PrinterDriver(PrinterDriver.VAL_ZEB, PrinterDriver.VAL_ZEB),
            };
            pComboColor.DataSource = new PrinterColor[]
            {
                new PrinterColor(PrinterColor.VAL_MONO, PrinterColor.VAL_MONO),
                new PrinterColor(PrinterColor.VAL_3COL, PrinterColor.VAL_3COL),
                new PrinterColor(PrinterColor.VAL_4COL, PrinterColor.VAL_4COL),
            };
            // This combo binds SelectedItem rather than SelectedValue, so the chosen driver name
            // itself is stored in param_PrintDriver.
            pComboPrintDriver.DataSource = Singleton<PrintManager>.Instance.DriversName;
        }

        private void initResources()
        {
            pLblColor.Text = Resource.Resource.pLblColor;
            pLblDriver.Text = Resource.Resource.pLblDriver;
            pLblIP.Text = Resource.Resource.pLblIP;
            pLblPort.Text = Resource.Resource.pLblPort;
            pLblPrintDriver.Text = Resource.Resource.pLblPrintDriver;
            // Replaces the designer's title text; Init later appends the instance name to whatever
            // this sets.
            pLblTitle.Text = Resource.Resource.pLblTitleCfgPrinterPanel;
        }

        internal void Init(string instance)
        {
            pLblTitle.Text += " " + instance;
            List<ConfigNetPrinter> configNetPrinterList = repository.SelectByInstance(instance);
            if (configNetPrinterList == null || configNetPrinterList.Count == 0)
            {
                repository.Create(instance, "127.0.0.1", PrinterDriver.Default, PrinterColor.Default, 9100, "Default");
                configNetPrinterList = repository.SelectByInstance(instance);
            }
            // Only the first record is edited, even if the instance has several.
            uiGridPanel1.DataContext = configNetPrinterList[0];
        }

        internal void Save()
        {
            // The "as" cast yields null if DataContext is not a ConfigNetPrinter, for example when
            // Init has not been called.
            repository.Update(uiGridPanel1.DataContext as ConfigNetPrinter);
        }

        #region Helper Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true.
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
            this.uiGridPanel1 = new Renvaren.UIElements.UIGridPanel();
            this.pLblPort = new AdvUIControls.AdvUILabel();
            this.pTxtPort = new AdvUIControls.AdvUITextBox();
            this.pLblIP = new AdvUIControls.AdvUILabel();
            this.pLblColor = new AdvUIControls.AdvUILabel();
            this.pLblDriver = new AdvUIControls.AdvUILabel();
            this.pComboDriver = new AdvUIControls.AdvUIComboBox();
            this.pComboColor = new AdvUIControls.AdvUIComboBox();
            this.pTxtIP = new AdvUIControls.AdvUITextBox();
            this.pLblPrintDriver = new AdvUIControls.AdvUILabel();
            this.pComboPrintDriver = new AdvUIControls.AdvUIComboBox();
            this.uiTextBoxButton1 = new Renvaren.UIElements.UITextBoxButton();
            this.uiTextBoxButton2 = new Renvaren.UIElements.UITextBoxButton();
            this.uiTextBoxButton3 = new Renvaren.UIElements.UITextBoxButton();
            this.uiTextBoxButton4 = new Renvaren.UIElements.UITextBoxButton();
            this.uiTextBoxButton5 = new Renvaren.UIElements.UITextBoxButton();
            this.pLblTitle = new AdvUIControls.AdvUICaption();
            this.SuspendLayout();
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Renvaren.UIElements.Thickness(2, 2, 2, 2);
            this.uiGridPanel1.Children.Add(this.pLblPort, 0, 1);
            this.uiGridPanel1.Children.Add(this.pTxtPort, 1, 1);
            this.uiGridPanel1.Children.Add(this.pLblIP, 0, 0);
            this.uiGridPanel1.Children.Add(this.pLblColor, 0, 3);
            this.uiGridPanel1.Children.Add(this.pLblDriver, 0, 2);
            this.uiGridPanel1.Children.Add(this.pComboDriver, 1, 2);
            this.uiGridPanel1.Children.Add(this.pComboColor, 1, 3);
            this.uiGridPanel1.Children.Add(this.pTxtIP, 1, 0);
            this.uiGridPanel1.Children.Add(this.pLblPrintDriver, 0, 4);
            this.uiGridPanel1.Children.Add(this.pComboPrintDriver, 1, 4);
            this.uiGridPanel1.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 5, 40, 5, 5, 630, 435);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.TabIndex = 2;
            // 
            // pLblPort
            // 
            this.pLblPort.AutoColors = true;
            this.pLblPort.AutoSize = false;
            this.pLblPort.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pLblPort.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pLblPort.Name = "pLblPort";
            this.pLblPort.RoundedCornerRadius = 10;
            this.pLblPort.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            this.pLblPort.TabIndex = 1;
            this.pLblPort.Text = "Port";
            this.pLblPort.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // pTxtPort
            // 
            this.pTxtPort.AutoColors = true;
            this.pTxtPort.BorderThickness = 0;
            this.pTxtPort.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_Port", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pTxtPort.DataType = AdvUIControls.AdvUITextBox.DataTypeEnum.Integer;
            this.pTxtPort.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pTxtPort.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pTxtPort.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pTxtPort.Name = "pTxtPort";
            this.pTxtPort.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.pTxtPort.RoundedCornerRadius = 10;
            this.pTxtPort.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            this.pTxtPort.TabIndex = 5;
            // 
            // pLblIP
            // 
            this.pLblIP.AutoColors = true;
            this.pLblIP.AutoSize = false;
            this.pLblIP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pLblIP.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pLblIP.Name = "pLblIP";
            this.pLblIP.RoundedCornerRadius = 10;
            this.pLblIP.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            this.pLblIP.TabIndex = 12;
            this.pLblIP.Text = "IP Address";
            this.pLblIP.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // pLblColor
            // 
            this.pLblColor.AutoColors = true;
            this.pLblColor.AutoSize = false;
            this.pLblColor.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pLblColor.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pLblColor.Name = "pLblColor";
            this.pLblColor.RoundedCornerRadius = 10;
            this.pLblColor.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            this.pLblColor.TabIndex = 1;
            this.pLblColor.Text = "Color";
            this.pLblColor.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // pLblDriver
            // 
            this.pLblDriver.AutoColors = true;
            this.pLblDriver.AutoSize = false;
            this.pLblDriver.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pLblDriver.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pLblDriver.Name = "pLblDriver";
            this.pLblDriver.RoundedCornerRadius = 10;
            this.pLblDriver.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            this.pLblDriver.TabIndex = 1;
            this.pLblDriver.Text = "Printer";
            this.pLblDriver.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // pComboDriver
            // 
            this.pComboDriver.AutoColors = true;
            this.pComboDriver.BorderThickness = 0;
            this.pComboDriver.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedValue", "param_Driver", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pComboDriver.DisplayMember = "Translated";
            this.pComboDriver.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pComboDriver.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pComboDriver.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pComboDriver.Name = "pComboDriver";
            this.pComboDriver.RoundedCornerRadius = 10;
            this.pComboDriver.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            this.pComboDriver.TabIndex = 13;
            this.pComboDriver.ValueMember = "Value";
            // 
            // pComboColor
            // 
            this.pComboColor.AutoColors = true;
            this.pComboColor.BorderThickness = 0;
            this.pComboColor.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedValue", "param_Color", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pComboColor.DisplayMember = "Translated";
            this.pComboColor.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pComboColor.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pComboColor.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pComboColor.Name = "pComboColor";
            this.pComboColor.RoundedCornerRadius = 10;
            this.pComboColor.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            this.pComboColor.TabIndex = 13;
            this.pComboColor.ValueMember = "Value";
            // 
            // pTxtIP
            // 
            this.pTxtIP.AutoColors = true;
            this.pTxtIP.BorderThickness = 0;
            this.pTxtIP.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "param_IP", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pTxtIP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pTxtIP.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pTxtIP.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pTxtIP.MaxLength = 15;
            this.pTxtIP.Name = "pTxtIP";
            this.pTxtIP.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.pTxtIP.RoundedCornerRadius = 10;
            this.pTxtIP.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            this.pTxtIP.TabIndex = 5;
            // 
            // pLblPrintDriver
            // 
            this.pLblPrintDriver.AutoColors = true;
            this.pLblPrintDriver.AutoSize = false;
            this.pLblPrintDriver.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pLblPrintDriver.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pLblPrintDriver.Name = "pLblPrintDriver";
            this.pLblPrintDriver.RoundedCornerRadius = 10;
            this.pLblPrintDriver.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            this.pLblPrintDriver.TabIndex = 1;
            this.pLblPrintDriver.Text = "Print driver";
            this.pLblPrintDriver.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // pComboPrintDriver
            // 
            this.pComboPrintDriver.AutoColors = true;
            this.pComboPrintDriver.BorderThickness = 0;
            this.pComboPrintDriver.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedItem", "param_PrintDriver", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pComboPrintDriver.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pComboPrintDriver.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pComboPrintDriver.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 311, 83);
            this.pComboPrintDriver.Name = "pComboPrintDriver";
            this.pComboPrintDriver.RoundedCornerRadius = 10;
            this.pComboPrintDriver.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            this.pComboPrintDriver.TabIndex = 13;
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Renvaren.UIElements.TextBoxAction.HideKeyboard;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 18);
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.StateIcon = Renvaren.UIElements.StateIcon.Icon2;
            this.uiTextBoxButton1.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.Auto;
            // 
            // uiTextBoxButton2
            // 
            this.uiTextBoxButton2.Action = Renvaren.UIElements.TextBoxAction.HideKeyboard;
            this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.BorderThickness = 0;
            this.uiTextBoxButton2.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 18);
            this.uiTextBoxButton2.Name = "uiTextBoxButton2";
            this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.StateIcon = Renvaren.UIElements.StateIcon.Icon2;
            this.uiTextBoxButton2.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.Auto;
            // 
            // uiTextBoxButton3
            // 
            this.uiTextBoxButton3.Action = Renvaren.UIElements.TextBoxAction.HideKeyboard;
            this.uiTextBoxButton3.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton3.BorderThickness = 0;
            this.uiTextBoxButton3.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 18);
            this.uiTextBoxButton3.Name = "uiTextBoxButton3";
            this.uiTextBoxButton3.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton3.StateIcon = Renvaren.UIElements.StateIcon.Icon2;
            this.uiTextBoxButton3.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.Auto;
            // 
            // uiTextBoxButton4
            // 
            this.uiTextBoxButton4.Action = Renvaren.UIElements.TextBoxAction.HideKeyboard;
            this.uiTextBoxButton4.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton4.BorderThickness = 0;
            this.uiTextBoxButton4.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 18);
            this.uiTextBoxButton4.Name = "uiTextBoxButton4";
            this.uiTextBoxButton4.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton4.StateIcon = Renvaren.UIElements.StateIcon.Icon2;
            this.uiTextBoxButton4.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.Auto;
            // 
            // uiTextBoxButton5
            // 
            this.uiTextBoxButton5.Action = Renvaren.UIElements.TextBoxAction.HideKeyboard;
            this.uiTextBoxButton5.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton5.BorderThickness = 0;
            this.uiTextBoxButton5.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 18);
            this.uiTextBoxButton5.Name = "uiTextBoxButton5";
            this.uiTextBoxButton5.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton5.StateIcon = Renvaren.UIElements.StateIcon.Icon2;
            this.uiTextBoxButton5.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.Auto;
            // 
            // pLblTitle
            // 
            this.pLblTitle.AutoColors = true;
            this.pLblTitle.AutoSize = false;
            this.pLblTitle.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.pLblTitle.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Top, 5, 5, 5, 5, 630, 30);
            this.pLblTitle.Name = "pLblTitle";
            this.pLblTitle.RoundedCornerRadius = 10;
            this.pLblTitle.TabIndex = 3;
            this.pLblTitle.Text = "Net and PDF Printers > Network Printers >";
            this.pLblTitle.TextAlignment = Renvaren.Drawing.Alignment.TopLeft;
            // 
            // ConfigNetPrinterPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.pLblTitle);
            this.Children.Add(this.uiGridPanel1);
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout();

        }

        #endregion


        #region AdvUITextBox.AdvKeyboard

        /// <summary>
        /// Write-only property that attaches the same virtual keyboard to the port and IP text
        /// boxes; the combo boxes get none.
        /// </summary>
        public AdvUIControls.AdvKeyboard Keyboard
        {
            set
            {
                this.pTxtPort.SetVirtualKeyboard(value);
                this.pTxtIP.SetVirtualKeyboard(value);
            }
        }

        #endregion

    }
}
