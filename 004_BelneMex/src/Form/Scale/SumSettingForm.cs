/*
 * Shows the summable scale names from the scale manager as a checkable list and turns the checked
 * names into one '+'-joined sum setting. The parameterless constructor starts with nothing
 * checked. The other constructor pre-checks the names already in a scale's SumSetting and can lock
 * the list. On confirm, the joined string is written back to that scale, if one was given, and can
 * still be read through Setting after the form closes.
 */
namespace BelneMex.Form.Scale
{
    using CbScaleCommunication;
    using BelneMex.Panel;
    using Log;
    using PluginCbMpp;
    using Renvaren.UIElements;
    using Renvaren.UIElements.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    internal class SumSettingForm : System.Windows.Forms.Form
    {
        private IContainer components;
        private CheckScalePanel checkScalePanel1;
        private UIElementPanelControl uiElementPanelControl1;
        private UIUniformGrid uiUniformGrid1;
        private UIButton pBtnCancel;
        private UIButton pBtnConfirm;
        private Scale pScale;
        /// <summary>
        /// Holds one entry per summable scale name, in manager order. It is bound to the panel's
        /// list, so the check states edited there are read back from here on confirm.
        /// </summary>
        private List<ScaleCheck> pList = new List<ScaleCheck>();
        private string pSetting = string.Empty;

        public SumSettingForm()
        {
            InitializeComponent();
            List<string> summableScaleNameList = PluginCbMpp.ScaleManager.Instance.SummableScaleNameList;
            foreach (string scaleName in summableScaleNameList)
            {
                ScaleCheck item = new ScaleCheck(scaleName);
                this.pList.Add(item);
            }
            this.checkScalePanel1.ScaleList.DataSource = this.pList;
            this.checkScalePanel1.TitleLabel = Resource.Resource.SumSettings;
        }

        public SumSettingForm(Scale scale, bool enabled)
        {
            InitializeComponent();
            this.pScale = scale;
            List<string> summableScaleNameList = PluginCbMpp.ScaleManager.Instance.SummableScaleNameList;
            string sumSetting = scale.SumSetting;
            char[] separator = new char[] {
                '+'
            };
            // Matching is exact and case-sensitive. A name in SumSetting that is not in the
            // summable list gets no entry, so it drops out of the setting the next time it is
            // confirmed.
            string[] settingNames = sumSetting.Split(separator);
            foreach (string scaleName in summableScaleNameList)
            {
                ScaleCheck item = new ScaleCheck(scaleName);
                foreach (string settingName in settingNames)
                {
                    if (scaleName == settingName)
                    {
                        item.Checked = true;
                    }
                }
                this.pList.Add(item);
            }
            // When false, the user can see the current sum but cannot change the checks.
            this.checkScalePanel1.ScaleList.Enabled = enabled;
            this.checkScalePanel1.ScaleList.DataSource = this.pList;
            this.checkScalePanel1.TitleLabel = Resource.Resource.SumSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(SumSettingForm));
            this.checkScalePanel1 = new CheckScalePanel();
            this.uiElementPanelControl1 = new UIElementPanelControl();
            this.uiUniformGrid1 = new UIUniformGrid();
            this.pBtnCancel = new UIButton();
            this.pBtnConfirm = new UIButton();
            this.checkScalePanel1.SuspendLayout();
            this.uiElementPanelControl1.SuspendElementLayout();
            base.SuspendLayout();
            this.checkScalePanel1.AllowedScrollDirection = ScrollDirection.None;
            this.checkScalePanel1.BorderColor = Color.Black;
            this.checkScalePanel1.BorderThickness = 1;
            this.checkScalePanel1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 5, 5, 5, 100, 630, 0x177);
            this.checkScalePanel1.Name = "checkScalePanel1";
            this.checkScalePanel1.Padding = new Thickness(3);
            this.checkScalePanel1.RoundedCornerRadius = 10;
            this.checkScalePanel1.TitleLabel = "Sum settings";
            this.uiElementPanelControl1.BackgroundGradient = new Renvaren.Drawing.GradientColor(Color.WhiteSmoke, Color.Transparent, Color.Transparent, Color.LightGray, 50, 50, Renvaren.Drawing.FillDirection.LeftRight);
            this.uiElementPanelControl1.Children.Add(this.checkScalePanel1);
            this.uiElementPanelControl1.Children.Add(this.uiUniformGrid1);
            manager.ApplyResources(this.uiElementPanelControl1, "uiElementPanelControl1");
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiUniformGrid1.Children.Add(this.pBtnCancel);
            this.uiUniformGrid1.Children.Add(this.pBtnConfirm);
            this.uiUniformGrid1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 0, 0, 0, 0, 640, 0x60);
            this.uiUniformGrid1.Name = "uiUniformGrid1";
            this.uiUniformGrid1.Rows = 1;
            this.uiUniformGrid1.TabIndex = 1;
            this.pBtnCancel.BackgroundGradient = new Renvaren.Drawing.GradientColor(Color.LemonChiffon, Color.Transparent, Color.Transparent, Color.Snow, 50, 50, Renvaren.Drawing.FillDirection.LeftRight);
            this.pBtnCancel.BorderColor = Color.LemonChiffon;
            manager.ApplyResources(this.pBtnCancel, "pBtnCancel");
            this.pBtnCancel.ForeColor = Color.FromArgb(0, 0, 0);
            this.pBtnCancel.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 5, 5, 5, 5, 310, 0x56);
            this.pBtnCancel.Name = "pBtnCancel";
            this.pBtnCancel.RoundedCornerRadius = 10;
            this.pBtnCancel.Click +=new UIMouseEventHandler(this.pBtnCancel_Click);
            this.pBtnConfirm.BackgroundGradient = new Renvaren.Drawing.GradientColor(Color.Turquoise, Color.Transparent, Color.Transparent, Color.Snow, 50, 50, Renvaren.Drawing.FillDirection.LeftRight);
            this.pBtnConfirm.BorderColor = Color.Turquoise;
            manager.ApplyResources(this.pBtnConfirm, "pBtnConfirm");
            this.pBtnConfirm.ForeColor = Color.FromArgb(0, 0, 0);
            this.pBtnConfirm.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 5, 5, 5, 5, 310, 0x56);
            this.pBtnConfirm.Name = "pBtnConfirm";
            this.pBtnConfirm.RoundedCornerRadius = 10;
            this.pBtnConfirm.TabIndex = 1;
            this.pBtnConfirm.Click +=new UIMouseEventHandler(this.pBtnConfirm_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            manager.ApplyResources(this, "$this");
            base.ControlBox = false;
            base.Controls.Add(this.uiElementPanelControl1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SumSettingForm";
            base.WindowState = FormWindowState.Maximized;
            this.checkScalePanel1.ResumeLayout();
            this.uiElementPanelControl1.ResumeElementLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Sets Cancel so that a caller using ShowDialog can tell the form was dismissed; the scale
        /// is left untouched.
        /// </summary>
        private void pBtnCancel_Click(object sender, UIMouseEventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            base.Close();
        }

        private void pBtnConfirm_Click(object sender, UIMouseEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                foreach (ScaleCheck check in this.pList)
                {
                    if (check.Checked)
                    {
                        this.pSetting = this.pSetting + check.Name + "+";
                    }
                }
                // With nothing checked, the form stays open and no setting is written.
                if (string.IsNullOrEmpty(this.pSetting))
                {
                    return;
                }
                char[] trimChars = new char[] {
                    '+'
                };
                // The loop leaves a trailing separator: checking "A" and "C" gives "A+C+", which
                // is trimmed to "A+C".
                this.pSetting = this.pSetting.TrimEnd(trimChars);
                if (this.pScale != null)
                {
                    this.pScale.SumSetting = this.pSetting;
                }
                base.Close();
            }
            catch (Exception exception)
            {
                // Any error is reported through the log and the form stays open.
                LogFile.ShowError(exception);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Empty until a confirm with at least one checked name.
        /// </summary>
        public string Setting
        {
            get
            {
                return this.pSetting;
            }
        }
    }
}
