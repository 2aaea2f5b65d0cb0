/*
 * A settings panel for a scale's stability and filter parameters. Its combo boxes, text boxes and
 * switch are bound by property name to the Scale given to Init. The constructor builds the layout
 * and fills the fixed lists. Init then sets the data context, picks the filter list for digital or
 * analog scales, adds the remaining bindings and enables controls according to the MPP
 * legal-instrument and NTEP flags. When the filter selection changes, the handler reads the
 * scale's PARAM_FILTRD to show or hide the advanced filter controls. InitKeyboard attaches a
 * virtual keyboard to the two numeric fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renvaren.UIElements;
using MPP;
using CbScaleCommunication;
using BelneMex.Resource;
using AdvUIControls;
using CbHardwareConfiguration;
using ScaleDefinition;

namespace BelneMex.Panel
{
    class StabilityPanel : UIUserPanel
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Scale passed to Init; the selection handler reads its PARAM_FILTRD and IsDigital, so
        /// Init must run before selections change.
        /// </summary>
        private Scale pScale;
        private Renvaren.UIElements.UIGridPanel pGridStability;
        private Renvaren.UIElements.UILabel pLblDDStab;
        private Renvaren.UIElements.UIComboBox pComboDDStab;
        private Renvaren.UIElements.UILabel pLblNCSTAB;
        private Renvaren.UIElements.UIComboBox pComboNCSTAB;
        private Renvaren.UIElements.UILabel pLblFiltrd;
        private Renvaren.UIElements.UILabel pLblF_HIMON;
        private Renvaren.UIElements.UIGridPanel uiGridPanel7;
        private Renvaren.UIElements.UISwitchButton pSwitchF_HIMON;
        private Renvaren.UIElements.UILabel pLblFilt_som;
        private AdvUITextBox pTxtFilt_Som;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton1;
        private Renvaren.UIElements.UILabel pLblFilt_Mon;
        private AdvUITextBox pTxtFilt_Mon;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton2;
        private Renvaren.UIElements.UILabel pLblFilter_FIR;
        private Renvaren.UIElements.UIComboBox pComboFilt_FIR;
        public Renvaren.UIElements.UILabel pLblTitle;
        private Renvaren.UIElements.UIComboBox pComboFiltrd;



        /// <summary>
        /// Disposes the designer component container, if there is one, when called with disposing
        /// true, then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StabilityPanel));
            this.pGridStability = new Renvaren.UIElements.UIGridPanel();
            this.pLblDDStab = new Renvaren.UIElements.UILabel();
            this.pComboDDStab = new Renvaren.UIElements.UIComboBox();
            this.pLblNCSTAB = new Renvaren.UIElements.UILabel();
            this.pComboNCSTAB = new Renvaren.UIElements.UIComboBox();
            this.pLblFiltrd = new Renvaren.UIElements.UILabel();
            this.pLblF_HIMON = new Renvaren.UIElements.UILabel();
            this.uiGridPanel7 = new Renvaren.UIElements.UIGridPanel();
            this.pSwitchF_HIMON = new Renvaren.UIElements.UISwitchButton();
            this.pLblFilt_som = new Renvaren.UIElements.UILabel();
            this.pTxtFilt_Som = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton1 = new Renvaren.UIElements.UITextBoxButton();
            this.pLblFilt_Mon = new Renvaren.UIElements.UILabel();
            this.pTxtFilt_Mon = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton2 = new Renvaren.UIElements.UITextBoxButton();
            this.pLblFilter_FIR = new Renvaren.UIElements.UILabel();
            this.pComboFilt_FIR = new Renvaren.UIElements.UIComboBox();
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
            this.pGridStability.Children.Add(this.pLblF_HIMON, 0, 6);
            this.pGridStability.Children.Add(this.uiGridPanel7, 0, 9);
            this.pGridStability.Children.Add(this.pSwitchF_HIMON, 1, 6);
            this.pGridStability.Children.Add(this.pLblFilt_som, 0, 3);
            this.pGridStability.Children.Add(this.pTxtFilt_Som, 1, 3);
            this.pGridStability.Children.Add(this.pLblFilt_Mon, 0, 4);
            this.pGridStability.Children.Add(this.pTxtFilt_Mon, 1, 4);
            this.pGridStability.Children.Add(this.pLblFilter_FIR, 0, 5);
            this.pGridStability.Children.Add(this.pComboFilt_FIR, 1, 5);
            this.pGridStability.Children.Add(this.pComboFiltrd, 1, 2);
            this.pGridStability.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Font = null;
            this.pGridStability.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 35, 0, 0, 640, 445);
            this.pGridStability.Name = "pGridStability";
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.pGridStability.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));

            // 
            // pLblDDStab
            // 
            this.pLblDDStab.AutoSize = false;
            resources.ApplyResources(this.pLblDDStab, "pLblDDStab");
            this.pLblDDStab.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 320, 63);
            this.pLblDDStab.Name = "pLblDDStab";
            this.pLblDDStab.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            this.pLblDDStab.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboDDStab
            // 
            this.pComboDDStab.BackColor = System.Drawing.Color.Transparent;
            this.pComboDDStab.BorderColor = System.Drawing.Color.Black;
            this.pComboDDStab.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedItem", "PARAM_DDSTAB", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pComboDDStab.DisabledText.ForeColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.pComboDDStab, "pComboDDStab");
            this.pComboDDStab.ForeColor = System.Drawing.Color.Black;
            this.pComboDDStab.IsFocusable = false;
            this.pComboDDStab.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 5, 5, 5, 5, 310, 54);
            this.pComboDDStab.Name = "pComboDDStab";
            this.pComboDDStab.RoundedCornerRadius = 10;
            this.pComboDDStab.TabIndex = 1;
            // 
            // pLblNCSTAB
            // 
            this.pLblNCSTAB.AutoSize = false;
            resources.ApplyResources(this.pLblNCSTAB, "pLblNCSTAB");
            this.pLblNCSTAB.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 320, 64);
            this.pLblNCSTAB.Name = "pLblNCSTAB";
            this.pLblNCSTAB.TabIndex = 2;
            this.pLblNCSTAB.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            this.pLblNCSTAB.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboNCSTAB
            // 
            this.pComboNCSTAB.BackColor = System.Drawing.Color.Transparent;
            this.pComboNCSTAB.BorderColor = System.Drawing.Color.Black;
            this.pComboNCSTAB.DataBindings.Add(new Renvaren.UIElements.ElementBinding("SelectedValue", "PARAM_NCSTAB", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pComboNCSTAB.DisplayMember = "Translated";
            resources.ApplyResources(this.pComboNCSTAB, "pComboNCSTAB");
            this.pComboNCSTAB.ForeColor = System.Drawing.Color.Black;
            this.pComboNCSTAB.IsFocusable = false;
            this.pComboNCSTAB.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 5, 5, 5, 5, 310, 54);
            this.pComboNCSTAB.Name = "pComboNCSTAB";
            this.pComboNCSTAB.RoundedCornerRadius = 10;
            this.pComboNCSTAB.TabIndex = 3;
            this.pComboNCSTAB.ValueMember = "Value";
            // 
            // pLblFiltrd
            // 
            this.pLblFiltrd.AutoSize = false;
            resources.ApplyResources(this.pLblFiltrd, "pLblFiltrd");
            this.pLblFiltrd.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 320, 64);
            this.pLblFiltrd.Name = "pLblFiltrd";
            this.pLblFiltrd.TabIndex = 4;
            this.pLblFiltrd.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            this.pLblFiltrd.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pLblF_HIMON
            // 
            this.pLblF_HIMON.AutoSize = false;
            resources.ApplyResources(this.pLblF_HIMON, "pLblF_HIMON");
            this.pLblF_HIMON.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 320, 64);
            this.pLblF_HIMON.Name = "pLblF_HIMON";
            this.pLblF_HIMON.TabIndex = 8;
            this.pLblF_HIMON.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            this.pLblF_HIMON.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // uiGridPanel7
            // 
            this.uiGridPanel7.Columns.Add(new Renvaren.UIElements.GridLinePosition(110D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Font = null;
            this.uiGridPanel7.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 0, 0);
            this.uiGridPanel7.Name = "uiGridPanel7";
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel7.TabIndex = 14;
            // 
            // pSwitchF_HIMON
            // 
            this.pSwitchF_HIMON.Font = null;
            this.pSwitchF_HIMON.IsFocusable = false;
            this.pSwitchF_HIMON.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Center, 5, 0, -1, 0, 75, 24);
            this.pSwitchF_HIMON.Name = "pSwitchF_HIMON";
            this.pSwitchF_HIMON.TabIndex = 15;
            resources.ApplyResources(this.pSwitchF_HIMON, "pSwitchF_HIMON");
            // 
            // pLblFilt_som
            // 
            this.pLblFilt_som.AutoSize = false;
            resources.ApplyResources(this.pLblFilt_som, "pLblFilt_som");
            this.pLblFilt_som.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 320, 64);
            this.pLblFilt_som.Name = "pLblFilt_som";
            this.pLblFilt_som.TabIndex = 8;
            this.pLblFilt_som.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            this.pLblFilt_som.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pTxtFilt_Som
            // 
            this.pTxtFilt_Som.BackColor = System.Drawing.Color.Transparent;
            this.pTxtFilt_Som.BorderColor = System.Drawing.Color.Black;
            this.pTxtFilt_Som.Buttons.Add(this.uiTextBoxButton1);
            this.pTxtFilt_Som.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "PARAM_FILT_SOM", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pTxtFilt_Som.DataType = AdvUIControls.AdvUITextBox.DataTypeEnum.NonnegativeInteger;
            this.pTxtFilt_Som.DefaultText = "0";
            resources.ApplyResources(this.pTxtFilt_Som, "pTxtFilt_Som");
            this.pTxtFilt_Som.ForeColor = System.Drawing.Color.Black;
            this.pTxtFilt_Som.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 5, 5, 5, 5, 310, 54);
            this.pTxtFilt_Som.MaxLength = 3;
            this.pTxtFilt_Som.MaxValue = 128;
            this.pTxtFilt_Som.MinValue = 0;
            this.pTxtFilt_Som.Name = "pTxtFilt_Som";
            this.pTxtFilt_Som.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.pTxtFilt_Som.RoundedCornerRadius = 10;
            this.pTxtFilt_Som.TabIndex = 16;
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Renvaren.UIElements.TextBoxAction.ToggleKeyboard;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.Font = null;
            this.uiTextBoxButton1.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton1.StateIcon = Renvaren.UIElements.StateIcon.KeyboardOn;
            resources.ApplyResources(this.uiTextBoxButton1, "uiTextBoxButton1");
            this.uiTextBoxButton1.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.Focusable;
            // 
            // pLblFilt_Mon
            // 
            this.pLblFilt_Mon.AutoSize = false;
            resources.ApplyResources(this.pLblFilt_Mon, "pLblFilt_Mon");
            this.pLblFilt_Mon.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 320, 64);
            this.pLblFilt_Mon.Name = "pLblFilt_Mon";
            this.pLblFilt_Mon.TabIndex = 8;
            this.pLblFilt_Mon.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            this.pLblFilt_Mon.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pTxtFilt_Mon
            // 
            this.pTxtFilt_Mon.BackColor = System.Drawing.Color.Transparent;
            this.pTxtFilt_Mon.BorderColor = System.Drawing.Color.Black;
            this.pTxtFilt_Mon.Buttons.Add(this.uiTextBoxButton2);
            this.pTxtFilt_Mon.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "PARAM_FILT_MON", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pTxtFilt_Mon.DataType = AdvUIControls.AdvUITextBox.DataTypeEnum.NonnegativeInteger;
            this.pTxtFilt_Mon.DefaultText = "0";
            resources.ApplyResources(this.pTxtFilt_Mon, "pTxtFilt_Mon");
            this.pTxtFilt_Mon.ForeColor = System.Drawing.Color.Black;
            this.pTxtFilt_Mon.KeyboardPosition = AdvUIControls.AdvUITextBox.KeyboardPositionEnum.UseDefault;
            this.pTxtFilt_Mon.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 5, 5, 5, 5, 310, 54);
            this.pTxtFilt_Mon.MaxLength = 3;
            this.pTxtFilt_Mon.MaxValue = 128;
            this.pTxtFilt_Mon.MinValue = 0;
            this.pTxtFilt_Mon.Name = "pTxtFilt_Mon";
            this.pTxtFilt_Mon.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.pTxtFilt_Mon.RoundedCornerRadius = 10;
            this.pTxtFilt_Mon.TabIndex = 17;
            // 
            // uiTextBoxButton2
            // 
            this.uiTextBoxButton2.Action = Renvaren.UIElements.TextBoxAction.ToggleKeyboard;
            this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.BorderThickness = 0;
            this.uiTextBoxButton2.Font = null;
            this.uiTextBoxButton2.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton2.Name = "uiTextBoxButton2";
            this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton2.StateIcon = Renvaren.UIElements.StateIcon.KeyboardOn;
            resources.ApplyResources(this.uiTextBoxButton2, "uiTextBoxButton2");
            this.uiTextBoxButton2.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.Focusable;
            // 
            // pLblFilter_FIR
            // 
            this.pLblFilter_FIR.AutoSize = false;
            resources.ApplyResources(this.pLblFilter_FIR, "pLblFilter_FIR");
            this.pLblFilter_FIR.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 0, 0, 0, 0, 320, 62);
            this.pLblFilter_FIR.Name = "pLblFilter_FIR";
            this.pLblFilter_FIR.TabIndex = 8;
            this.pLblFilter_FIR.TextAlignment = Renvaren.Drawing.Alignment.CenterRight;
            this.pLblFilter_FIR.TextPadding = new Renvaren.UIElements.Thickness(0, 0, 5, 0);
            // 
            // pComboFilt_FIR
            // 
            this.pComboFilt_FIR.BackColor = System.Drawing.Color.Transparent;
            this.pComboFilt_FIR.BorderColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pComboFilt_FIR, "pComboFilt_FIR");
            this.pComboFilt_FIR.ForeColor = System.Drawing.Color.Black;
            this.pComboFilt_FIR.IsFocusable = false;
            this.pComboFilt_FIR.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 5, 5, 5, 5, 310, 54);
            this.pComboFilt_FIR.Name = "pComboFilt_FIR";
            this.pComboFilt_FIR.RoundedCornerRadius = 10;
            this.pComboFilt_FIR.TabIndex = 3;
            // 
            // pComboFiltrd
            // 
            this.pComboFiltrd.BackColor = System.Drawing.Color.Transparent;
            this.pComboFiltrd.BorderColor = System.Drawing.Color.Black;
            this.pComboFiltrd.DisplayMember = "Translated";
            this.pComboFiltrd.DropDownHeight = 400;
            this.pComboFiltrd.DropDownPosition = Renvaren.UIElements.DropDownPosition.DropDown;
            resources.ApplyResources(this.pComboFiltrd, "pComboFiltrd");
            this.pComboFiltrd.ForeColor = System.Drawing.Color.Black;
            this.pComboFiltrd.IsFocusable = false;
            this.pComboFiltrd.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Fill, 5, 5, 5, 5, 310, 54);
            this.pComboFiltrd.Name = "pComboFiltrd";
            this.pComboFiltrd.RoundedCornerRadius = 10;
            this.pComboFiltrd.TabIndex = 3;
            this.pComboFiltrd.ValueMember = "Value";
            this.pComboFiltrd.SelectedItemChanged += new System.EventHandler(this.pComboFiltrd_SelectedItemChanged);
            // 
            // pLblTitle
            // 
            this.pLblTitle.AutoSize = false;
            this.pLblTitle.BackColor = System.Drawing.Color.Aqua;
            resources.ApplyResources(this.pLblTitle, "pLblTitle");
            this.pLblTitle.ForeColor = System.Drawing.Color.Black;
            this.pLblTitle.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Fill, Renvaren.UIElements.VAlignment.Top, 5, 5, 5, 5, 630, 30);
            this.pLblTitle.Name = "pLblTitle";
            this.pLblTitle.RoundedCornerRadius = 10;
            this.pLblTitle.TabIndex = 1;
            this.pLblTitle.TextAlignment = Renvaren.Drawing.Alignment.TopLeft;

            // 
            // Init
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.pGridStability);
            this.Children.Add(this.pLblTitle);
            this.Font = null;
            this.Size = new System.Drawing.Size(640, 480);

            this.ResumeLayout();

        }
        #endregion

        /// <summary>
        /// Constructor
        /// Init combo
        /// </summary>
        public StabilityPanel()
        {

            // The list fonts are set after InitializeComponent because the combo boxes only exist
            // once it has run; the filter list uses 16 pt against 18 pt for the others.
            this.InitializeComponent();
            this.pComboDDStab.ListView.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.pComboDDStab.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.pComboFiltrd.ListView.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pComboFiltrd.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pComboNCSTAB.ListView.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.pComboNCSTAB.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.pComboFilt_FIR.ListView.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.pComboFilt_FIR.ListView.SelectedFont = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);

            // Each entry pairs a stored value with a translated label. The binding uses
            // SelectedValue with ValueMember "Value", so picking the translated "Quick" label
            // writes "10" to PARAM_NCSTAB.
            pComboNCSTAB.DataSource = new ComboResource[] {
                new ComboResource("5",Resource.Resource.val_NCSTAB_VeryQuick),
                new ComboResource("10",Resource.Resource.val_NCSTAB_Quick),
                new ComboResource("20",Resource.Resource.val_NCSTAB_Slow),
                new ComboResource("40",Resource.Resource.val_NCSTAB_VerySlow)
            };
            // Plain strings bound on SelectedItem, so the chosen string itself, for example "2",
            // is what reaches the scale property.
            this.pComboDDStab.DataSource = new string[] { "0", "1", "2", "4" };
            this.pComboFilt_FIR.DataSource = new string[] { "NO","2Hz/60db","5Hz/60db","2Hz/100db" };
        }



        /// <summary>
        /// Initialize the current Scale
        /// </summary>
        /// <param name="scale"></param>
        public void Init(Scale scale)
        {
            // Setting DataContext makes the designer bindings, such as PARAM_DDSTAB and
            // PARAM_FILT_SOM, resolve against this scale.
            this.pScale = scale;
            this.DataContext = scale;
            bool isForeign = MPP.MPP.IsLegalInstrument;

            // Digital scales get only the seven averaging choices, the FIR and F_HIMON controls
            // stay hidden, and their bindings are never added.
            if (pScale.IsDigital)
            {
                pLblF_HIMON.Visible = false;
                pLblFilter_FIR.Visible = false;
                pComboFilt_FIR.Visible = false;
                pSwitchF_HIMON.Visible = false;
                pComboFiltrd.DataSource = new ComboResource[] {
                    new ComboResource("NO"),
                    new ComboResource("4"),
                    new ComboResource("8"),
                    new ComboResource("16"),
                    new ComboResource("32"),
                    new ComboResource("64"),
                    new ComboResource("128")
               };

            }
            else
            {
                // Analog scales get the same seven choices plus four FIR modes and ADVANCED, each
                // with a translated label.
                pComboFiltrd.DataSource = new ComboResource[] {
                    new ComboResource("NO"),
                    new ComboResource("4"),
                    new ComboResource("8"),
                    new ComboResource("16"),
                    new ComboResource("32"),
                    new ComboResource("64"),
                    new ComboResource("128"),
                    new ComboResource("FIRHISI",Resource.Resource.val_FIRHISI),
                    new ComboResource("FIRHINO",Resource.Resource.val_FIRHINO),
                    new ComboResource("FIRLOSI",Resource.Resource.val_FIRLOSI),
                    new ComboResource("FIRLONO",Resource.Resource.val_FIRLONO),
                    new ComboResource("ADVANCED",Resource.Resource.val_FIRAdvanced)
               };

                // This sets only the starting visibility of the FIR and F_HIMON controls; the som
                // and mon fields are shown or hidden later by the selection handler.
                if (pScale.PARAM_FILTRD == "ADVANCED")
                {
                    pLblF_HIMON.Visible = true;
                    pLblFilter_FIR.Visible = true;
                    pComboFilt_FIR.Visible = true;
                    pSwitchF_HIMON.Visible = true;
                }
                else
                {
                    pLblF_HIMON.Visible = false;
                    pLblFilter_FIR.Visible = false;
                    pComboFilt_FIR.Visible = false;
                    pSwitchF_HIMON.Visible = false;
                }

                // This is true unless the instrument is legal and NTEP law applies, because !a ||
                // !b equals !(a && b). Both values are read from MPP each time.
                pSwitchF_HIMON.Enabled = (!isForeign || !MPP.MPP.IsLawNTEP);
                pComboFilt_FIR.Enabled = (!isForeign || !MPP.MPP.IsLawNTEP);
                // These bindings are added here, not in the designer code, so that only analog
                // scales bind PARAM_FILT_FIR and PARAM_F_HIMON_BOOL.
                pComboFilt_FIR.DataBindings.Add(new ElementBinding("SelectedItem", "PARAM_FILT_FIR", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
                pSwitchF_HIMON.DataBindings.Add(new ElementBinding("Checked", "PARAM_F_HIMON_BOOL", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

            }

            // This binding is added for both scale types, after the branch has chosen the list.
            // With ValueMember "Value", codes such as "ADVANCED" or "16" are stored in
            // PARAM_FILTRD.
            pComboFiltrd.DataBindings.Add(new ElementBinding("SelectedValue", "PARAM_FILTRD", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
             
            pTxtFilt_Som.Enabled = (!isForeign || !MPP.MPP.IsLawNTEP);
            pTxtFilt_Mon.Enabled = (!isForeign || !MPP.MPP.IsLawNTEP);
            pComboNCSTAB.Enabled = (!isForeign || !MPP.MPP.IsLawNTEP);
            // The stability divisor combo is locked for any legal instrument, whatever the NTEP
            // setting.
            pComboDDStab.Enabled = !isForeign; 
        
        }
        /// <summary>
        /// The handler tests the scale's PARAM_FILTRD rather than the selected item, so the
        /// displayed fields follow the bound property.
        /// </summary>
        private void pComboFiltrd_SelectedItemChanged(object sender, EventArgs e)
        {
            // A cleared selection, or an item that is not a ComboResource, leaves visibility
            // unchanged.
            if (pComboFiltrd.SelectedItem == null || !(pComboFiltrd.SelectedItem is ComboResource))
                return;

            if (pScale.PARAM_FILTRD != "ADVANCED")
            {
                // Any mode other than ADVANCED hides all eight filter detail controls, on digital
                // and analog scales alike.
                pLblFilt_som.Visible = false;
                pTxtFilt_Som.Visible = false;
                pLblFilt_Mon.Visible = false;
                pTxtFilt_Mon.Visible = false;

                this.pLblF_HIMON.Visible = false;
                this.pLblFilter_FIR.Visible = false;
                this.pComboFilt_FIR.Visible = false;
                this.pSwitchF_HIMON.Visible = false;

            }
            else
            {
                // ADVANCED always shows the som and mon fields. The FIR combo and F_HIMON switch
                // appear only on non-digital scales, which matches the bindings Init added.
                pLblFilt_Mon.Visible = true; 
                pLblFilt_som.Visible = true;
                pTxtFilt_Som.Visible = true;
                pTxtFilt_Mon.Visible = true;
                if (!pScale.IsDigital)
                {
                    this.pLblF_HIMON.Visible = true;
                    this.pLblFilter_FIR.Visible = true;
                    this.pComboFilt_FIR.Visible = true;
                    this.pSwitchF_HIMON.Visible = true;
                }


            }
        
        }
        /// <summary>
        /// This is use to set the virtual keyboard on the only Translatable controls displayed
        /// </summary>
        /// <param name="pKey"></param>
        public void InitKeyboard(AdvUIControls.AdvKeyboard pKey)
        {
            // Only these two numeric fields take keyboard input; each has a ToggleKeyboard button
            // that is set in the designer code.
            pTxtFilt_Mon.SetVirtualKeyboard(pKey);
            pTxtFilt_Som.SetVirtualKeyboard(pKey);
        }


    }
}
