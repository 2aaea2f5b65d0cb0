/*
 * Full-screen dialog that collects a user name and password, each with its own virtual keyboard.
 * Confirm checks the pair with Cryptography.CheckPassword; on success it sets DialogResult to OK
 * and records the name exposed through User. Every confirm attempt closes the form, whether the
 * check passed, failed or threw, so a retry needs a new dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.UIElements;
using Renvaren.UIElements.Controls;
using AdvUIControls;
using AdvUIControls.Messagebox;
using Log;
using PluginCbMpp.LanguageResources;

namespace PluginCbMpp.Graphic
{
    internal class YearPwdForm : Form
    {
        public YearPwdForm()
        {
            InitializeComponent();
            this.DialogResult = DialogResult.Cancel;           
            InitKeyboard();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginCbMpp.Graphic.YearPwdForm));
            this.uiElementPanelControl1 = new Renvaren.UIElements.Controls.UIElementPanelControl();
            this.uiUniformGrid1 = new Renvaren.UIElements.UIUniformGrid();
            this.pBtnCancel = new Renvaren.UIElements.UIButton();
            this.pBtnConfirm = new Renvaren.UIElements.UIButton();
            this.uiGridPanel1 = new Renvaren.UIElements.UIGridPanel();
            this.pLblTitle = new Renvaren.UIElements.UILabel();
            this.pGridParams = new Renvaren.UIElements.UIUniformGrid();
            this.pLblUser = new Renvaren.UIElements.UILabel();
            this.pTxtUser = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton2 = new Renvaren.UIElements.UITextBoxButton();
            this.pLblPwd = new Renvaren.UIElements.UILabel();
            this.pTxtPwd = new AdvUIControls.AdvUITextBox();
            this.uiTextBoxButton3 = new Renvaren.UIElements.UITextBoxButton();
            this.uiTextBoxButton1 = new Renvaren.UIElements.UITextBoxButton();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.BackColor = System.Drawing.Color.Transparent;
            this.uiElementPanelControl1.BackgroundGradient = new Renvaren.Drawing.GradientColor(System.Drawing.Color.WhiteSmoke, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, 50, 50, Renvaren.Drawing.FillDirection.Vertical);
            this.uiElementPanelControl1.Children.Add(this.uiUniformGrid1);
            this.uiElementPanelControl1.Children.Add(this.uiGridPanel1);
            resources.ApplyResources(this.uiElementPanelControl1, "uiElementPanelControl1");
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            // 
            // uiUniformGrid1
            // 
            this.uiUniformGrid1.Children.Add(this.pBtnCancel);
            this.uiUniformGrid1.Children.Add(this.pBtnConfirm);
            this.uiUniformGrid1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Bottom, 0, 379, 0, 0, 640, 85);
            this.uiUniformGrid1.Name = "uiUniformGrid1";
            this.uiUniformGrid1.Rows = 1;
            this.uiUniformGrid1.TabIndex = 1;
            // 
            // pBtnCancel
            // 
            this.pBtnCancel.BackgroundGradient = new Renvaren.Drawing.GradientColor(System.Drawing.Color.LemonChiffon, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Snow, 50, 50, Renvaren.Drawing.FillDirection.Vertical);
            this.pBtnCancel.BorderThickness = 0;
            resources.ApplyResources(this.pBtnCancel, "pBtnCancel");
            this.pBtnCancel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pBtnCancel.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 5, 5, 5, 5, 310, 75);
            this.pBtnCancel.Name = "pBtnCancel";
            this.pBtnCancel.RoundedCornerRadius = 10;
            this.pBtnCancel.Click += new Renvaren.UIElements.UIMouseEventHandler(this.pBtnCancel_Click);
            // 
            // pBtnConfirm
            // 
            this.pBtnConfirm.BackgroundGradient = new Renvaren.Drawing.GradientColor(System.Drawing.Color.Aqua, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Snow, 50, 50, Renvaren.Drawing.FillDirection.Vertical);
            this.pBtnConfirm.BorderThickness = 0;
            resources.ApplyResources(this.pBtnConfirm, "pBtnConfirm");
            this.pBtnConfirm.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pBtnConfirm.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 5, 5, 5, 5, 310, 75);
            this.pBtnConfirm.Name = "pBtnConfirm";
            this.pBtnConfirm.RoundedCornerRadius = 10;
            this.pBtnConfirm.TabIndex = 1;
            this.pBtnConfirm.Click += new Renvaren.UIElements.UIMouseEventHandler(this.pBtnConfirm_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.BorderColor = System.Drawing.Color.Black;
            this.uiGridPanel1.BorderThickness = 1;
            this.uiGridPanel1.Children.Add(this.pLblTitle, 0, 0);
            this.uiGridPanel1.Children.Add(this.pGridParams, 0, 1);
            this.uiGridPanel1.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 5, 5, 5, 85, 630, 390);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Padding = new Renvaren.UIElements.Thickness(3, 3, 3, 3);
            this.uiGridPanel1.RoundedCornerRadius = 10;
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(45D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.TabIndex = 2;
            // 
            // pLblTitle
            // 
            this.pLblTitle.AutoSize = false;
            this.pLblTitle.BackColor = System.Drawing.Color.Aqua;
            resources.ApplyResources(this.pLblTitle, "pLblTitle");
            this.pLblTitle.ForeColor = System.Drawing.Color.Black;
            this.pLblTitle.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 5, 5, 5, 5, 612, 35);
            this.pLblTitle.Name = "pLblTitle";
            this.pLblTitle.RoundedCornerRadius = 10;
            this.pLblTitle.TabIndex = 3;
            this.pLblTitle.TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
            // 
            // pGridParams
            // 
            this.pGridParams.Children.Add(this.pLblUser);
            this.pGridParams.Children.Add(this.pTxtUser);
            this.pGridParams.Children.Add(this.pLblPwd);
            this.pGridParams.Children.Add(this.pTxtPwd);
            resources.ApplyResources(this.pGridParams, "pGridParams");
            this.pGridParams.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 622, 322);
            this.pGridParams.Name = "pGridParams";
            this.pGridParams.Rows = 4;
            this.pGridParams.TabIndex = 2;
            // 
            // pLblUser
            // 
            this.pLblUser.AutoSize = false;
            resources.ApplyResources(this.pLblUser, "pLblUser");            
            this.pLblUser.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 311, 80);
            this.pLblUser.Name = "pLblUser";
            this.pLblUser.TextAlignment = Renvaren.Drawing.Alignment.MiddleRight;
            this.pLblUser.TextPadding = new Renvaren.UIElements.Thickness(5, 0, 0, 0);
            // 
            // pTxtUser
            // 
            this.pTxtUser.BackColor = System.Drawing.Color.Transparent;
            this.pTxtUser.BorderColor = System.Drawing.Color.Black;
            this.pTxtUser.Buttons.Add(this.uiTextBoxButton2);
            this.pTxtUser.DataType = AdvUIControls.AdvUITextBox.DataTypeEnum.Text;
            this.pTxtUser.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pTxtUser.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 5, 5, 5, 5, 301, 70);
            this.pTxtUser.Name = "pTxtUser";
            this.pTxtUser.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.pTxtUser.RoundedCornerRadius = 10;
            this.pTxtUser.ShowKeyboardOnFocus = true;
            this.pTxtUser.TabIndex = 1;
            // 
            // uiTextBoxButton2
            // 
            this.uiTextBoxButton2.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.BorderThickness = 0;
            this.uiTextBoxButton2.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton2.Name = "uiTextBoxButton2";
            this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton2.StateIcon = Renvaren.UIElements.StateIcon.Gray;
            this.uiTextBoxButton2.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.WhenFocused;
            // 
            // pLblPwd
            // 
            this.pLblPwd.AutoSize = false;
            resources.ApplyResources(this.pLblPwd, "pLblPwd");
            this.pLblPwd.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 311, 80);
            this.pLblPwd.Name = "pLblPwd";
            this.pLblPwd.TabIndex = 2;
            this.pLblPwd.TextAlignment = Renvaren.Drawing.Alignment.MiddleRight;
            this.pLblPwd.TextPadding = new Renvaren.UIElements.Thickness(5, 0, 0, 0);
            // 
            // pTxtPwd
            // 
            this.pTxtPwd.BackColor = System.Drawing.Color.Transparent;
            this.pTxtPwd.BorderColor = System.Drawing.Color.Black;
            this.pTxtPwd.Buttons.Add(this.uiTextBoxButton3);
            this.pTxtPwd.DataType = AdvUIControls.AdvUITextBox.DataTypeEnum.Text;
            this.pTxtPwd.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pTxtPwd.KeyboardPosition = AdvUIControls.AdvUITextBox.KeyboardPositionEnum.Left;
            this.pTxtPwd.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 5, 5, 5, 5, 301, 70);
            this.pTxtPwd.Name = "pTxtPwd";
            this.pTxtPwd.Padding = new Renvaren.UIElements.Thickness(5, 3, 5, 3);
            this.pTxtPwd.PasswordChar = '*';
            this.pTxtPwd.RoundedCornerRadius = 10;
            this.pTxtPwd.ShowKeyboardOnFocus = true;
            this.pTxtPwd.TabIndex = 1;
            // 
            // uiTextBoxButton3
            // 
            this.uiTextBoxButton3.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton3.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton3.BorderThickness = 0;
            this.uiTextBoxButton3.HorizontalAlignment = Renvaren.UIElements.HAlignment.Right;
            this.uiTextBoxButton3.Name = "uiTextBoxButton3";
            this.uiTextBoxButton3.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton3.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton3.StateIcon = Renvaren.UIElements.StateIcon.Gray;
            this.uiTextBoxButton3.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.WhenFocused;
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Renvaren.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Right, Renvaren.UIElements.VAlignment.Top, 0, 0, 0, 0, 18, 18);
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.StateIcon = Renvaren.UIElements.StateIcon.Gray;
            this.uiTextBoxButton1.VisibleMode = Renvaren.UIElements.UITextBoxButtonVisibleMode.WhenFocused;
            // 
            // YearPwdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ControlBox = false;
            this.Controls.Add(this.uiElementPanelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "YearPwdForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Renvaren.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton1;
        private Renvaren.UIElements.UIUniformGrid uiUniformGrid1;
        private Renvaren.UIElements.UIButton pBtnCancel;
        private Renvaren.UIElements.UIButton pBtnConfirm;
        private Renvaren.UIElements.UIGridPanel uiGridPanel1;
        private Renvaren.UIElements.UILabel pLblTitle;
        private Renvaren.UIElements.UIUniformGrid pGridParams;
        private Renvaren.UIElements.UILabel pLblUser;
        private AdvUIControls.AdvUITextBox pTxtUser;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton2;
        private Renvaren.UIElements.UILabel pLblPwd;
        private AdvUIControls.AdvUITextBox pTxtPwd;
        private Renvaren.UIElements.UITextBoxButton uiTextBoxButton3;

        private void pBtnCancel_Click(object sender, UIMouseEventArgs e)
        {
            this.Close();
        }

        private void pBtnConfirm_Click(object sender, UIMouseEventArgs e)
        {
            try
            {
                // Both texts are passed exactly as typed, with no trimming, so surrounding spaces
                // take part in the check.
                if (Cryptography.CheckPassword(pTxtUser.Text, pTxtPwd.Text))
                {
                    this.DialogResult = DialogResult.OK;
                    // The only place pUser is set, so User is non-empty only after a passed check.
                    pUser = pTxtUser.Text;
                }
                else
                {
                    // On a wrong password DialogResult is left unchanged, and the finally block
                    // still closes the form after the message.
                    OkMessage.ShowDialog(Resource.str_PwdWrong);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check or the message box goes to LogFile.ShowError
                // instead of escaping the click handler.
                LogFile.ShowError(ex);
            }
            finally
            {
                // Runs on every path, including success and exceptions, so each confirm press ends
                // the dialog.
                this.Close();
            }
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, because it needs pTxtUser and
        /// pTxtPwd to exist; each text box gets its own AdvKeyboard created with this form.
        /// </summary>
        public void InitKeyboard()
        {
            pTxtUser.SetVirtualKeyboard(new AdvKeyboard(this));
            pTxtPwd.SetVirtualKeyboard(new AdvKeyboard(this));
        }

        /// <summary>
        /// Backing field for User; it starts empty and changes only on a passed confirm.
        /// </summary>
        string pUser = string.Empty;
        public string User
        {
            get
            {
                return pUser;
            }
        }
    }
}
