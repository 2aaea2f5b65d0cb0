/*
 * Shows a full-screen editor for the MPP transmission settings. The constructor builds the
 * controls, replaces their texts with localized ones and fills each combo with its options. init()
 * then adds the instance names and finally binds the grid panel to
 * ConfigFunctions.Instance.ConfigConfigMpp. Save passes that object to the repository's Update,
 * logs any error and closes the form either way. While the form is open,
 * TransmissionManager.Instance.ConfigWindowOpen is true.
 */
namespace TransmissionManager.Configuration
{
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AdvUIControls;
using Renvaren.UIElements;
using global::TransmissionManager.DBStore.PluginTransmissionManager;
using global::TransmissionManager.Localization;
using DataTransmission = global::TransmissionManager.DBStore.PluginTransmissionManager.DataTransmission;

#endregion

    internal class ConfigMppForm : Form
    {
        private IContainer components;
        private AdvUIElementPanelControl uiElementPanelControl1;
        private UIUniformGrid uiUniformGrid1;
        private AccessLvl.AdvUIButton pBtnCancel;
        private AccessLvl.AdvUIButton pBtnSave;
        private UIGridPanel uiGridPanel1;
        private AdvUITextBox pTxtTerminal;
        private AdvUIComboBox pComboResponse;
        private AdvUILabel pLblResponse;
        private AdvUILabel pLblNr;
        private AdvUILabel lblWeighingRequest;
        private AdvUIComboBox cmbWeighingRequest;
        private AdvUILabel lblDataTransmission;
        private AdvUIComboBox cmbDataTransmission;
        private AdvUICheckBox chkMemoriseTare;
        private AdvUILabel lblMemoriseTare;
        private AdvUILabel lblTransmission;
        private AdvUIComboBox cmbTransmission;
        private AdvUICaption pLblTitle;

        /// <summary>
        /// The combos receive their option arrays before init() sets the data context, so they
        /// already hold their items when the bound values arrive.
        /// </summary>
        public ConfigMppForm()
        {
            InitializeComponent();
            initResources();
            // Only the response list uses 12-point text in its drop-down; the other three lists
            // use 16 points.
            pComboResponse.ListView.Font = new Font("Tahoma", 12, FontStyle.Regular);
            pComboResponse.ListView.SelectedFont = new Font("Tahoma", 12, FontStyle.Regular);
            cmbDataTransmission.ListView.Font = new Font("Tahoma", 16, FontStyle.Regular);
            cmbDataTransmission.ListView.SelectedFont = new Font("Tahoma", 16, FontStyle.Regular);
            cmbWeighingRequest.ListView.Font = new Font("Tahoma", 16, FontStyle.Regular);
            cmbWeighingRequest.ListView.SelectedFont = new Font("Tahoma", 16, FontStyle.Regular);
            cmbTransmission.ListView.Font = new Font("Tahoma", 16, FontStyle.Regular);
            cmbTransmission.ListView.SelectedFont = new Font("Tahoma", 16, FontStyle.Regular);
            // The terminal number is an integer from 0 to 999. MaxLength is set only here; the
            // designer sets only the limits.
            pTxtTerminal.MaxValue = 999;
            pTxtTerminal.MinValue = 0;
            pTxtTerminal.MaxLength = 9;
            // Each entry pairs a stored constant with its localized text. The combo shows the
            // Translated member and writes the Value member to param_TipoRisposta.
            pComboResponse.DataSource = new ConfigMppResponse[]
                                        {
                                            new ConfigMppResponse(ConfigMppResponse.STANDARD,
                                                                  Resource.val_Standard),
                                            new ConfigMppResponse(ConfigMppResponse.SPEC,
                                                                  Resource.val_Spec),
                                            new ConfigMppResponse(ConfigMppResponse.TERMINALNR,
                                                                  Resource.val_NumeroTerminale),
                                            new ConfigMppResponse(ConfigMppResponse.SERIALNR,
                                                                  Resource.val_NumeroMatricola)
                                        };
            // Shows a localized Serial or Key choice and binds its Value to
            // param_RichiestaPesatura.
            cmbWeighingRequest.DataSource = new WeighingRequest[]
                                             {
                                                 new WeighingRequest(WeighingRequest.Serial,
                                                                       Resource.val_Serial),
                                                 new WeighingRequest(WeighingRequest.Key,
                                                                       Resource.val_Key)
                                             };
            // Shows a localized Serial or EndOperation choice and binds its Value to
            // param_TrasmissioneDati.
            cmbDataTransmission.DataSource = new DataTransmission[]
                                             {
                                                 new DataTransmission(DataTransmission.Serial,
                                                                       Resource.val_Serial),
                                                 new DataTransmission(DataTransmission.EndOperation,
                                                                       Resource.val_EndOperation)
                                             };
            init();
            initKeyboard();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column grid with labels on the left and editors on the right. Its six
        /// rows are weighing request, data transmission, memorise tare, response type, terminal
        /// number and transmission. The bindings name properties on the grid panel's data context,
        /// and the English texts here are defaults that initResources overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigMppForm));
            uiElementPanelControl1 = new AdvUIElementPanelControl();
            uiUniformGrid1 = new UIUniformGrid();
            pBtnCancel = new AccessLvl.AdvUIButton();
            pBtnSave = new AccessLvl.AdvUIButton();
            uiGridPanel1 = new UIGridPanel();
            pTxtTerminal = new AdvUITextBox();
            pComboResponse = new AdvUIComboBox();
            pLblResponse = new AdvUILabel();
            pLblNr = new AdvUILabel();
            lblWeighingRequest = new AdvUILabel();
            cmbWeighingRequest = new AdvUIComboBox();
            lblDataTransmission = new AdvUILabel();
            cmbDataTransmission = new AdvUIComboBox();
            chkMemoriseTare = new AdvUICheckBox();
            lblMemoriseTare = new AdvUILabel();
            lblTransmission = new AdvUILabel();
            cmbTransmission = new AdvUIComboBox();
            pLblTitle = new AdvUICaption();
            uiElementPanelControl1.SuspendElementLayout();
            SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            uiElementPanelControl1.AutoColors = true;
            uiElementPanelControl1.BackgroundImageLayout = Renvaren.UIElements.ImageLayout.Center;
            uiElementPanelControl1.Children.Add(uiUniformGrid1);
            uiElementPanelControl1.Children.Add(uiGridPanel1);
            uiElementPanelControl1.Children.Add(pLblTitle);
            uiElementPanelControl1.Dock = DockStyle.Fill;
            uiElementPanelControl1.Name = "uiElementPanelControl1";
            uiElementPanelControl1.Size = new Size(640, 480);
            // 
            // uiUniformGrid1
            // 
            uiUniformGrid1.BorderColor = Color.Black;
            uiUniformGrid1.BorderThickness = 1;
            uiUniformGrid1.Children.Add(pBtnCancel);
            uiUniformGrid1.Children.Add(pBtnSave);
            uiUniformGrid1.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Bottom, 5, 5, 5, 5, 630, 60);
            uiUniformGrid1.Name = "uiUniformGrid1";
            uiUniformGrid1.Padding = new Thickness(3);
            uiUniformGrid1.RoundedCornerRadius = 10;
            uiUniformGrid1.Rows = 1;
            uiUniformGrid1.TabIndex = 1;
            // 
            // pBtnCancel
            // 
            pBtnCancel.AutoColors = true;
            pBtnCancel.BorderColor = Color.Black;
            pBtnCancel.BorderThickness = 0;
            pBtnCancel.DisabledBackground.BorderThickness = 0;
            pBtnCancel.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            pBtnCancel.ForeColor = Color.FromArgb(0, 0, 0);
            pBtnCancel.Image = (Image)resources.GetObject("pBtnCancel.Image");
            pBtnCancel.ImageTransparentColor = Color.Fuchsia;
            pBtnCancel.IsFocusable = false;
            pBtnCancel.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 52);
            pBtnCancel.Name = "pBtnCancel";
            pBtnCancel.RoundedCornerRadius = 10;
            pBtnCancel.Text = "Close";
            pBtnCancel.TextImageSpacing = 5;
            pBtnCancel.Click += new UIMouseEventHandler(uiButton1_Click);
            // 
            // pBtnSave
            // 
            pBtnSave.AutoColors = true;
            pBtnSave.BackColor = Color.Transparent;
            pBtnSave.BorderThickness = 0;
            pBtnSave.DisabledBackground.BorderThickness = 0;
            pBtnSave.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            pBtnSave.ForeColor = Color.FromArgb(0, 0, 0);
            pBtnSave.Image = (Image)resources.GetObject("pBtnSave.Image");
            pBtnSave.ImageTransparentColor = Color.Fuchsia;
            pBtnSave.IsFocusable = false;
            pBtnSave.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 52);
            pBtnSave.Name = "pBtnSave";
            pBtnSave.RoundedCornerRadius = 10;
            pBtnSave.TabIndex = 1;
            pBtnSave.Text = "Save";
            pBtnSave.TextImageSpacing = 5;
            pBtnSave.Click += new UIMouseEventHandler(pBtnSave_Click);
            // 
            // uiGridPanel1
            // 
            uiGridPanel1.CellPadding = new Thickness(2);
            uiGridPanel1.Children.Add(pTxtTerminal, 1, 4);
            uiGridPanel1.Children.Add(pComboResponse, 1, 3);
            uiGridPanel1.Children.Add(pLblResponse, 0, 3);
            uiGridPanel1.Children.Add(pLblNr, 0, 4);
            uiGridPanel1.Children.Add(lblWeighingRequest, 0, 0);
            uiGridPanel1.Children.Add(cmbWeighingRequest, 1, 0);
            uiGridPanel1.Children.Add(lblDataTransmission, 0, 1);
            uiGridPanel1.Children.Add(cmbDataTransmission, 1, 1);
            uiGridPanel1.Children.Add(chkMemoriseTare, 1, 2);
            uiGridPanel1.Children.Add(lblMemoriseTare, 0, 2);
            uiGridPanel1.Children.Add(lblTransmission, 0, 5);
            uiGridPanel1.Children.Add(cmbTransmission, 1, 5);
            uiGridPanel1.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 40, 5, 70, 630, 370);
            uiGridPanel1.Name = "uiGridPanel1";
            uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            uiGridPanel1.TabIndex = 2;
            // 
            // pTxtTerminal
            // 
            pTxtTerminal.AutoColors = true;
            pTxtTerminal.BorderColor = Color.Black;
            pTxtTerminal.BorderThickness = 0;
            pTxtTerminal.DataBindings.Add(new ElementBinding("Text", "param_NumeroTerminale", DataSourceUpdateMode.OnPropertyChanged, false));
            pTxtTerminal.DataType = AdvUITextBox.DataTypeEnum.Integer;
            pTxtTerminal.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            pTxtTerminal.ForeColor = Color.FromArgb(0, 0, 0);
            pTxtTerminal.KeyboardPosition = AdvUITextBox.KeyboardPositionEnum.Default;
            pTxtTerminal.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            pTxtTerminal.MaxValue = 999;
            pTxtTerminal.MinValue = 0;
            pTxtTerminal.Name = "pTxtTerminal";
            pTxtTerminal.Padding = new Thickness(5, 3, 5, 3);
            pTxtTerminal.RoundedCornerRadius = 10;
            pTxtTerminal.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            pTxtTerminal.TabIndex = 5;
            // 
            // pComboResponse
            // 
            pComboResponse.AutoColors = true;
            pComboResponse.BorderThickness = 0;
            pComboResponse.DataBindings.Add(new ElementBinding("SelectedValue", "param_TipoRisposta", DataSourceUpdateMode.OnPropertyChanged, false));
            pComboResponse.DisplayMember = "Translated";
            pComboResponse.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            pComboResponse.ForeColor = Color.FromArgb(0, 0, 0);
            pComboResponse.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            pComboResponse.Name = "pComboResponse";
            pComboResponse.RoundedCornerRadius = 10;
            pComboResponse.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            pComboResponse.TabIndex = 13;
            pComboResponse.ValueMember = "Value";
            // 
            // pLblResponse
            // 
            pLblResponse.AutoColors = true;
            pLblResponse.AutoSize = false;
            pLblResponse.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            pLblResponse.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            pLblResponse.Name = "pLblResponse";
            pLblResponse.Padding = new Thickness(0, 0, 5, 0);
            pLblResponse.RoundedCornerRadius = 10;
            pLblResponse.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            pLblResponse.TabIndex = 12;
            pLblResponse.Text = "Type of response";
            pLblResponse.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // pLblNr
            // 
            pLblNr.AutoColors = true;
            pLblNr.AutoSize = false;
            pLblNr.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            pLblNr.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            pLblNr.Name = "pLblNr";
            pLblNr.Padding = new Thickness(0, 0, 5, 0);
            pLblNr.RoundedCornerRadius = 10;
            pLblNr.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            pLblNr.TabIndex = 12;
            pLblNr.Text = "Terminal number";
            pLblNr.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // lblWeighingRequest
            // 
            lblWeighingRequest.AutoColors = true;
            lblWeighingRequest.AutoSize = false;
            lblWeighingRequest.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            lblWeighingRequest.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            lblWeighingRequest.Name = "lblWeighingRequest";
            lblWeighingRequest.Padding = new Thickness(0, 0, 5, 0);
            lblWeighingRequest.RoundedCornerRadius = 10;
            lblWeighingRequest.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            lblWeighingRequest.TabIndex = 12;
            lblWeighingRequest.Text = "Weighing request";
            lblWeighingRequest.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // cmbWeighingRequest
            // 
            cmbWeighingRequest.AutoColors = true;
            cmbWeighingRequest.BorderThickness = 0;
            cmbWeighingRequest.DataBindings.Add(new ElementBinding("SelectedValue", "param_RichiestaPesatura", DataSourceUpdateMode.OnPropertyChanged, false));
            cmbWeighingRequest.DisplayMember = "Translated";
            cmbWeighingRequest.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            cmbWeighingRequest.ForeColor = Color.FromArgb(0, 0, 0);
            cmbWeighingRequest.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            cmbWeighingRequest.Name = "cmbWeighingRequest";
            cmbWeighingRequest.RoundedCornerRadius = 10;
            cmbWeighingRequest.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            cmbWeighingRequest.TabIndex = 13;
            cmbWeighingRequest.ValueMember = "Value";
            // 
            // lblDataTransmission
            // 
            lblDataTransmission.AutoColors = true;
            lblDataTransmission.AutoSize = false;
            lblDataTransmission.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            lblDataTransmission.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            lblDataTransmission.Name = "lblDataTransmission";
            lblDataTransmission.Padding = new Thickness(0, 0, 5, 0);
            lblDataTransmission.RoundedCornerRadius = 10;
            lblDataTransmission.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            lblDataTransmission.TabIndex = 12;
            lblDataTransmission.Text = "Data transmission";
            lblDataTransmission.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // cmbDataTransmission
            // 
            cmbDataTransmission.AutoColors = true;
            cmbDataTransmission.BorderThickness = 0;
            cmbDataTransmission.DataBindings.Add(new ElementBinding("SelectedValue", "param_TrasmissioneDati", DataSourceUpdateMode.OnPropertyChanged, false));
            cmbDataTransmission.DisplayMember = "Translated";
            cmbDataTransmission.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            cmbDataTransmission.ForeColor = Color.FromArgb(0, 0, 0);
            cmbDataTransmission.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            cmbDataTransmission.Name = "cmbDataTransmission";
            cmbDataTransmission.RoundedCornerRadius = 10;
            cmbDataTransmission.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            cmbDataTransmission.TabIndex = 13;
            cmbDataTransmission.ValueMember = "Value";
            // 
            // chkMemoriseTare
            // 
            chkMemoriseTare.AutoColors = true;
            chkMemoriseTare.AutoSize = false;
            chkMemoriseTare.DataBindings.Add(new ElementBinding("Checked", "param_MemorizzaTara", DataSourceUpdateMode.OnPropertyChanged, false));
            chkMemoriseTare.ForeColor = Color.FromArgb(0, 0, 0);
            chkMemoriseTare.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            chkMemoriseTare.Name = "chkMemoriseTare";
            chkMemoriseTare.RoundedCornerRadius = 10;
            chkMemoriseTare.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            chkMemoriseTare.TabIndex = 14;
            chkMemoriseTare.Text = "\r\n";
            // 
            // lblMemoriseTare
            // 
            lblMemoriseTare.AutoColors = true;
            lblMemoriseTare.AutoSize = false;
            lblMemoriseTare.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            lblMemoriseTare.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            lblMemoriseTare.Name = "lblMemoriseTare";
            lblMemoriseTare.Padding = new Thickness(0, 0, 5, 0);
            lblMemoriseTare.RoundedCornerRadius = 10;
            lblMemoriseTare.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            lblMemoriseTare.TabIndex = 12;
            lblMemoriseTare.Text = "Memorise tare";
            lblMemoriseTare.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // lblTransmission
            // 
            lblTransmission.AutoColors = true;
            lblTransmission.AutoSize = false;
            lblTransmission.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            lblTransmission.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            lblTransmission.Name = "lblTransmission";
            lblTransmission.Padding = new Thickness(0, 0, 5, 0);
            lblTransmission.RoundedCornerRadius = 10;
            lblTransmission.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopLeft | Renvaren.Drawing.RoundedCornerStyles.BottomLeft;
            lblTransmission.TabIndex = 12;
            lblTransmission.Text = "Transmission";
            lblTransmission.TextAlignment = Renvaren.Drawing.Alignment.TopRight;
            // 
            // cmbTransmission
            // 
            cmbTransmission.AutoColors = true;
            cmbTransmission.BorderThickness = 0;
            cmbTransmission.DataBindings.Add(new ElementBinding("SelectedItem", "Transmission", DataSourceUpdateMode.OnPropertyChanged, false));
            cmbTransmission.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            cmbTransmission.ForeColor = Color.FromArgb(0, 0, 0);
            cmbTransmission.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 311, 57);
            cmbTransmission.Name = "cmbTransmission";
            cmbTransmission.RoundedCornerRadius = 10;
            cmbTransmission.RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.TopRight | Renvaren.Drawing.RoundedCornerStyles.BottomRight;
            cmbTransmission.TabIndex = 13;
            // 
            // pLblTitle
            // 
            pLblTitle.AutoColors = true;
            pLblTitle.AutoSize = false;
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pLblTitle.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 5, 5, 5, 5, 630, 30);
            pLblTitle.Name = "pLblTitle";
            pLblTitle.RoundedCornerRadius = 10;
            pLblTitle.TabIndex = 3;
            pLblTitle.Text = "Transmission > MPP";
            pLblTitle.TextAlignment = Renvaren.Drawing.Alignment.TopLeft;
            // 
            // ConfigMppForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(640, 480);
            ControlBox = false;
            Controls.Add(uiElementPanelControl1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ConfigMppForm";
            Text = "Transmission > MPP";
            WindowState = FormWindowState.Maximized;
            uiElementPanelControl1.ResumeElementLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Replaces the designer texts of the labels, buttons and title with Resource strings; the
        /// editors' contents are left alone.
        /// </summary>
        private void initResources()
        {
            lblDataTransmission.Text = Resource.lblDataTransmission;
            lblMemoriseTare.Text = Resource.lblMemoriseTare;
            lblTransmission.Text = Resource.lblTransmission;
            lblWeighingRequest.Text = Resource.lblWeighingRequest;
            pBtnCancel.Text = Resource.pBtnCancel;
            pBtnSave.Text = Resource.pBtnSave;
            pLblNr.Text = Resource.pLblNr;
            pLblResponse.Text = Resource.pLblResponse;
            pLblTitle.Text = Resource.pLblTitleCfgMppForm;
        }

        /// <summary>
        /// Only the terminal number field gets the on-screen keyboard.
        /// </summary>
        private void initKeyboard()
        {
            AdvKeyboard kbd = new AdvKeyboard(this);
            pTxtTerminal.SetVirtualKeyboard(kbd);
        }
        /// <summary>
        /// Closing without saving leaves the store, and so the settings in use, unchanged.
        /// </summary>
        private void uiButton1_Click(object sender, UIMouseEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The channels accept no clients while this screen is open.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            global::TransmissionManager.TransmissionManager.Instance.ConfigWindowOpen = true;
            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Runs whichever button closed the form, so the flag set in OnLoad is always cleared.
            global::TransmissionManager.TransmissionManager.Instance.ConfigWindowOpen = false;
            base.OnClosed(e);
        }

        /// <summary>
        /// Any exception from Update is only logged, and the finally block closes the form whether
        /// saving worked or not.
        /// </summary>
        private void pBtnSave_Click(object sender, UIMouseEventArgs e)
        {
            try
            {
                try
                {
                    // The as cast yields null if the data context is anything but a ConfigMpp, and
                    // that null is passed on to Update.
                    ConfigFunctions.Instance.ConfigRepository.ConfigMpp.Update(uiGridPanel1.DataContext as ConfigMpp);
                }
                catch (Exception ex)
                {
                    Log.LogFile.ReportError(ex);
                }
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Builds the choices for cmbTransmission: an empty entry first, then each distinct
        /// Instance name from the serial, network and fieldbus records, in that order. For example,
        /// serial A, B and network B, C give "", A, B, C.
        /// </summary>
        private void init()
        {
            List<string> Istances = new List<string>();
            Istances.Add("");
            // -------------------------------------------------------------------------
            // Plugin serial
            List<Serial> SerialList = ConfigFunctions.Instance.ConfigRepository.Serial.ToList();
            // A null list skips its group without adding names.
            if (SerialList != null)
            {
                foreach (Serial Sobj in SerialList)
                {
                    // Contains compares strings exactly, so names differing only in case stay
                    // separate.
                    if (!Istances.Contains(Sobj.Instance))
                    {
                        Istances.Add(Sobj.Instance);
                    }
                }
            }

            // -------------------------------------------------------------------------
            // Plugin network

            List<Network> NetworkList = ConfigFunctions.Instance.ConfigRepository.Network.ToList();
            if (NetworkList != null)
            {
                foreach (Network Nobj in NetworkList)
                {
                    if (!Istances.Contains(Nobj.Instance))
                    {
                        Istances.Add(Nobj.Instance);
                    }
                }
            }

            // -------------------------------------------------------------------------
            // Plugin Fieldbus

            List<Fieldbus> FielbusList = ConfigFunctions.Instance.ConfigRepository.Fieldbus.ToList();
            if (FielbusList != null)
            {
                foreach (Fieldbus Fobj in FielbusList)
                {
                    if (!Istances.Contains(Fobj.Instance))
                    {
                        Istances.Add(Fobj.Instance);
                    }
                }
            }


            // The combo binds SelectedItem, so the chosen string itself is written to the
            // Transmission property.
            cmbTransmission.DataSource = Istances.ToArray();

            // Assigned last, after every combo already has its options.
            uiGridPanel1.DataContext = ConfigFunctions.Instance.ConfigConfigMpp;

        }
    }
}
