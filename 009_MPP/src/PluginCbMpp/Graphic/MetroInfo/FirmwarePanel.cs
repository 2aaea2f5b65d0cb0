/*
 * Panel with a header label above a disabled, vertically scrolling list whose items are drawn from
 * a ScaleFirmwareTemplate. The list stays empty until Init binds it to the scale manager's
 * internal scales, so Init must be called after construction.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.UIElements;

namespace PluginCbMpp.Graphic.MetroInfo
{
    internal class FirmwarePanel : UIUserPanel
    {
        public FirmwarePanel()
        {
            InitializeComponent();
        }

        public void Init()
        {
            // Binds to the collection held by the ScaleManager singleton; pTemplateScale, set as
            // the list's DataTemplate, renders each item at 190 by 80.
            pListFirmware.DataSource = ScaleManager.Instance.InternalScales;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginCbMpp.Graphic.MetroInfo.FirmwarePanel));
            this.uiGridPanel1 = new Renvaren.UIElements.UIGridPanel();
            this.uiLabel1 = new Renvaren.UIElements.UILabel();
            this.pListFirmware = new Renvaren.UIElements.UIListView();
            this.pTemplateScale = new PluginCbMpp.Graphic.MetroInfo.ScaleFirmwareTemplate();
            this.pTemplateScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.Children.Add(this.uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add(this.pListFirmware, 0, 1);
            this.uiGridPanel1.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 640, 480);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(45D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel1.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Percentage, true));
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.BackColor = System.Drawing.Color.Aqua;
            resources.ApplyResources(this.uiLabel1, "uiLabel1");
            this.uiLabel1.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 5, 5, 5, 5, 630, 35);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.RoundedCornerRadius = 10;
            this.uiLabel1.TabIndex = 4;
            this.uiLabel1.TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
            this.uiLabel1.TextPadding = new Renvaren.UIElements.Thickness(5, 0, 0, 0);
            // 
            // pListFirmware
            // 
            this.pListFirmware.AllowedScrollDirection = Renvaren.UIElements.ScrollDirection.Vertical;
            this.pListFirmware.BackColor = System.Drawing.Color.Transparent;
            this.pListFirmware.BorderThickness = 0;
            this.pListFirmware.DataTemplate = this.pTemplateScale;
            this.pListFirmware.DisabledText.ForeColor = System.Drawing.Color.Black;
            this.pListFirmware.Enabled = false;
            this.pListFirmware.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Center, 0, 0, 0, 0, 640, 435);
            this.pListFirmware.Name = "pListFirmware";
            this.pListFirmware.TabIndex = 3;
            // 
            // pTemplateScale
            // 
            this.pTemplateScale.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Center, Renvaren.UIElements.VAlignment.Near, 5, 0, 5, 0, 190, 80);
            this.pTemplateScale.Name = "pTemplateScale";
            // 
            // FirmwarePanel
            // 
            this.AllowedScrollDirection = Renvaren.UIElements.ScrollDirection.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiGridPanel1);
            this.EnableScroll = false;
            this.Size = new System.Drawing.Size(640, 480);
            this.pTemplateScale.ResumeLayout();
            this.ResumeLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private Renvaren.UIElements.UIGridPanel uiGridPanel1;
        private Renvaren.UIElements.UILabel uiLabel1;
        private Renvaren.UIElements.UIListView pListFirmware;
        private ScaleFirmwareTemplate pTemplateScale;
    }
}
