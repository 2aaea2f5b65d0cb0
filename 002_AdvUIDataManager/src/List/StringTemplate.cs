/*
 * A rounded 305x39 panel shows one string item in a centred label, and DataContext reads and
 * writes that label's text.
 */
using System.Collections.Generic;
using System.Drawing;
using Renvaren.UIElements;
using AdvUIControls;
using System.Windows.Forms;
using AdvUIDataManager;
using AdvUIDataManager.Resources;


namespace AdvUIDataManager.List
{
    class StringTemplate : UIUserPanel
    {
        #region Generated code

        private System.ComponentModel.IContainer components;
        private AdvUIControls.AdvUILabel uiLabel;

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
            uiLabel = new AdvUIControls.AdvUILabel();
            this.SuspendLayout();
            // 
            // uiLabel
            // 
            this.uiLabel.AutoColors = true;
            this.uiLabel.AutoSize = false;
            this.uiLabel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.uiLabel.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Left, Renvaren.UIElements.VAlignment.Top, 0, 0, 0, 0, 299, 33);
            this.uiLabel.Name = "uiLabel";
            this.uiLabel.Padding = new Renvaren.UIElements.Thickness(3, 3, 3, 3);
            this.uiLabel.RoundedCornerRadius = 10;
            this.uiLabel.TextAlignment = Renvaren.Drawing.Alignment.MiddleCenter;

            // 
            // StringTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiLabel);
            this.EnableScroll = false;
            this.Padding = new Renvaren.UIElements.Thickness(3, 3, 3, 3);
            this.RoundedCornerRadius = 10;
            this.Size = new System.Drawing.Size(305, 39);

            this.ResumeLayout();
        }

        #endregion

        public StringTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter stores value.ToString() and ignores null, which leaves the previous text in
        /// place. The getter returns the label's string, not the object that was assigned.
        /// </summary>
        public override object DataContext
        {
            get
            {
                return this.uiLabel.Text;
            }
            set
            {
                if (value != null)
                    this.uiLabel.Text = value.ToString();
            }
        }        
    }
}
