/*
 * A 294x294 grid panel shows an image above a label; the proportional rows of 100 and 50 give them
 * 196 and 98 pixels. The label's Text is bound to the data context's Name, and each change loads
 * the matching picture through Environment.GetCustomImage. Mouse-up on the grid is raised again as
 * the panel's own MouseUp.
 */
using System;
using System.Drawing;
using Renvaren.UIElements;
using AdvUIControls;
using System.Windows.Forms;
using AdvUIDataManager;
using AdvUIDataManager.Resources;
using Log;

namespace AdvUIDataManager.Items.Image
{
    class ImageTemplate : UIUserPanel
    {
        #region Generated code

        private System.ComponentModel.IContainer components;
        private Renvaren.UIElements.UIGridPanel uiGridPanelData;
        private AdvUIControls.AdvUILabel advUILabel;
        private Renvaren.UIElements.UIImage uiImage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uiGridPanelData = new Renvaren.UIElements.UIGridPanel();
            this.uiImage = new Renvaren.UIElements.UIImage();
            this.advUILabel = new AdvUIControls.AdvUILabel();
            this.SuspendLayout();
            // 
            // uiGridPanelData
            // 
            this.uiGridPanelData.Children.Add(this.uiImage, 0, 0);
            this.uiGridPanelData.Children.Add(this.advUILabel, 0, 1);
            this.uiGridPanelData.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanelData.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Top, 0, 0, 0, 0, 294, 294);
            this.uiGridPanelData.Name = "uiGridPanelData";
            this.uiGridPanelData.Rows.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanelData.Rows.Add(new Renvaren.UIElements.GridLinePosition(50D, Renvaren.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanelData.MouseUp += new Renvaren.UIElements.UIMouseEventHandler(this.uiGridPanelData_MouseUp);
            // 
            // uiImage
            // 
            this.uiImage.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Top, 0, 0, 0, 0, 294, 196);
            this.uiImage.Name = "uiImage";
            this.uiImage.ImageSizeMode = Renvaren.UIElements.ImageSizeMode.AutoFit;
            this.uiImage.TabIndex = 1;
            // 
            // advUILabel
            // 
            this.advUILabel.AutoSize = false;
            this.advUILabel.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "Name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.advUILabel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.advUILabel.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Top, 0, 0, 0, 0, 294, 98);
            this.advUILabel.Name = "advUILabel";
            this.advUILabel.TabIndex = 2;
            this.advUILabel.TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
            this.advUILabel.TextChanged += new System.EventHandler(this.advUILabel_TextChanged);
            // 
            // ImageTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiGridPanelData);
            this.EnableScroll = false;
            this.Padding = new Renvaren.UIElements.Thickness(3, 3, 3, 3);
            this.RoundedCornerRadius = 10;

            if (pSize == null)
                this.Size = new System.Drawing.Size(250, 250);
            else
                this.Size = pSize.Value;
            
            this.ResumeLayout();
        }
        
        #endregion

        /// <summary>
        /// Static, so a size passed to one constructor is also used by every later instance made
        /// with the parameterless constructor.
        /// </summary>
        private static Size? pSize;
        public ImageTemplate()
        {
            InitializeComponent();    
        }

        public ImageTemplate(Size size)
        {
            pSize = size;
            InitializeComponent();
        }

        private void advUILabel_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.uiImage.Image = Environment.GetCustomImage(((AdvUILabel)sender).Text);            
            }
            catch (Exception ex)
            {
                LogFile.ShowError(ex);
            }
        }

         private void uiGridPanelData_MouseUp(object sender, UIMouseEventArgs e)
        {
            OnMouseUp(e);
        }
    }
}
