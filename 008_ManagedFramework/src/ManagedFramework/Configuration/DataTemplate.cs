/*
 * Builds a rounded, black-bordered panel with 10 pixels of left padding that holds one 16-point
 * Tahoma label, stretched to fill it, whose Text is bound with an empty data member. The shared
 * data colors are then applied to both the panel and the label.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.OutlookControls;
using Renvaren.UIElements;
using ManagedFramework.Device;
using ManagedFramework.Communication;
using ManagedFramework.Protocol;
using ManagedFramework.ConfigurationSystem;
using Log;
using ManagedFramework.Localization;
using ManagedFramework.Sys;
using Renvaren.DetailView;
using ManagedFramework.ErrorSystem;
using ManagedFramework.Store;
using ManagedFramework.Messages.Events;
using ManagedFramework.Sys.DataTypes;
using ManagedFramework.Td;
using AdvUIControls.Drawing;

namespace ManagedFramework.Configuration
{
	public class DataTemplate : UIUserPanel
	{
        public DataTemplate()
		{
			InitializeComponent();
            // These assignments must follow InitializeComponent, because pLbl is only created
            // inside it and is null before that call.
            this.BackColor = ColorsSet.DataBackColor;
            this.ForeColor = ColorsSet.DataForeColor;
            pLbl.BackColor = ColorsSet.DataBackColor;
            pLbl.ForeColor = ColorsSet.DataForeColor;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pLbl = new Renvaren.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // pLbl
            // 
            this.pLbl.AutoSize = false;
            this.pLbl.DataBindings.Add(new Renvaren.UIElements.ElementBinding("Text", "", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.pLbl.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.pLbl.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 604, 57);
            this.pLbl.Name = "pLbl";
            this.pLbl.TextAlignment = Renvaren.Drawing.Alignment.MiddleLeft;
            // 
            // DataTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderColor = System.Drawing.Color.Black;
            this.BorderThickness = 1;
            this.Children.Add(this.pLbl);
            this.Padding = new Renvaren.UIElements.Thickness(10, 0, 0, 0);
            this.RoundedCornerRadius = 10;
            this.Size = new System.Drawing.Size(616, 59);
            this.ResumeLayout();  
        }

        private System.ComponentModel.IContainer components;
		private Renvaren.UIElements.UILabel pLbl;
	}
}
